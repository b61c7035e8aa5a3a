namespace RetailGalleryIII.PeldevelImageServer {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Peldevel.Gallery.ImageServer", ConfigurationName="PeldevelImageServer.ApplicationSync_AJAX")]
    public interface ApplicationSync_AJAX {
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetImagesByDateByUser", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetImagesByDateByUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserResponse G3_GetImagesByDateByUser(RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetCustomImagesByDateByUser", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetCustomImagesByDateByUserRespon" +
            "se")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserResponse G3_GetCustomImagesByDateByUser(RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/getUserID", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/getUserIDResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.getUserIDResponse getUserID(RetailGalleryIII.PeldevelImageServer.getUserIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_AuthGetUserInfo", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_AuthGetUserInfoResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoResponse G3_AuthGetUserInfo(RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_isDuplicateEmail", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_isDuplicateEmailResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailResponse G3_isDuplicateEmail(RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_RegisterNewAuraUser", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_RegisterNewAuraUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserResponse G3_RegisterNewAuraUser(RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_ResetPassword", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_ResetPasswordResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordResponse G3_ResetPassword(RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_CheckExistingUser", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_CheckExistingUserResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserResponse G3_CheckExistingUser(RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_SendAuraPasswordViaEmail", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_SendAuraPasswordViaEmailResponse" +
            "")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailResponse G3_SendAuraPasswordViaEmail(RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_Authenticate", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_AuthenticateResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_AuthenticateResponse G3_Authenticate(RetailGalleryIII.PeldevelImageServer.G3_AuthenticateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_UploadImageCreationFiles", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_UploadImageCreationFilesRespo" +
            "nse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesResponse G3_UploadImageCreationFiles(RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_CreateSimulationFile", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_CreateSimulationFileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileResponse G3_CreateSimulationFile(RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetSimulationFile", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetSimulationFileResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileResponse G3_GetSimulationFile(RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetAllProfilesFromServer", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetAllProfilesFromServerR" +
            "esponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerResponse G3_GetAllProfilesFromServer(RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_IsCustomImageStored", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_IsCustomImageStoredResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredResponse G3_IsCustomImageStored(RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/GetHash", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/GetHashResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.GetHashResponse GetHash(RetailGalleryIII.PeldevelImageServer.GetHashRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_IsCodeValid", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_IsCodeValidResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidResponse G3_IsCodeValid(RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetGalleryNews", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetGalleryNewsResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsResponse G3_GetGalleryNews(RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetRelatedTableData", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_GetRelatedTableDataResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataResponse G3_GetRelatedTableData(RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_RetrievePasswordRecoveryPage", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_RetrievePasswordRecoveryPa" +
            "geResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageResponse G3_RetrievePasswordRecoveryPage(RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_LogClientError", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/G3_LogClientErrorResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorResponse G3_LogClientError(RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/PeldevelNewsFeed", ReplyAction="Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/PeldevelNewsFeedResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]		 
        RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedResponse PeldevelNewsFeed(RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedRequest request);
        
    }
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2556.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public enum AuthenticationResultCode {
        
        Success,
        
        FailBadPassword,
        
        FailBadUserName,
        
        FailBadUserNamePasswordCombination,
        
        FailCouldNotRetrieveCredentials,
        
        FailTooManyConnections,
        
        FailUnknownError,
    }
}
