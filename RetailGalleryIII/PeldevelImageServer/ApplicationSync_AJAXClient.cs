namespace RetailGalleryIII.PeldevelImageServer {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ApplicationSync_AJAXClient : System.ServiceModel.ClientBase<RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX>, RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX {
        
        public ApplicationSync_AJAXClient() {
        }
        
        public ApplicationSync_AJAXClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ApplicationSync_AJAXClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationSync_AJAXClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ApplicationSync_AJAXClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetImagesByDateByUser(RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserRequest request) {
            return base.Channel.G3_GetImagesByDateByUser(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.ImageList G3_GetImagesByDateByUser(string pUserName, string pPassword, string pLastImageUpdateTime, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserRequest();
            inValue.pUserName = pUserName;
            inValue.pPassword = pPassword;
            inValue.pLastImageUpdateTime = pLastImageUpdateTime;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_GetImagesByDateByUserResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetImagesByDateByUser(inValue);
            return retVal.G3_GetImagesByDateByUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetCustomImagesByDateByUser(RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserRequest request) {
            return base.Channel.G3_GetCustomImagesByDateByUser(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.CustomImageList G3_GetCustomImagesByDateByUser(string pUserName, string pPassword, string pLastImageUpdateTime, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserRequest();
            inValue.pUserName = pUserName;
            inValue.pPassword = pPassword;
            inValue.pLastImageUpdateTime = pLastImageUpdateTime;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_GetCustomImagesByDateByUserResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetCustomImagesByDateByUser(inValue);
            return retVal.G3_GetCustomImagesByDateByUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.getUserIDResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.getUserID(RetailGalleryIII.PeldevelImageServer.getUserIDRequest request) {
            return base.Channel.getUserID(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.User getUserID(string pUserName, string pPassword) {
            RetailGalleryIII.PeldevelImageServer.getUserIDRequest inValue = new RetailGalleryIII.PeldevelImageServer.getUserIDRequest();
            inValue.pUserName = pUserName;
            inValue.pPassword = pPassword;
            RetailGalleryIII.PeldevelImageServer.getUserIDResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).getUserID(inValue);
            return retVal.getUserIDResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_AuthGetUserInfo(RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoRequest request) {
            return base.Channel.G3_AuthGetUserInfo(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.User G3_AuthGetUserInfo(string pUsername, string pPassword, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoRequest();
            inValue.pUsername = pUsername;
            inValue.pPassword = pPassword;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_AuthGetUserInfoResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_AuthGetUserInfo(inValue);
            return retVal.G3_AuthGetUserInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_isDuplicateEmail(RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailRequest request) {
            return base.Channel.G3_isDuplicateEmail(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.PeldevelServerResponse G3_isDuplicateEmail(string pEmail) {
            RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailRequest();
            inValue.pEmail = pEmail;
            RetailGalleryIII.PeldevelImageServer.G3_isDuplicateEmailResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_isDuplicateEmail(inValue);
            return retVal.G3_isDuplicateEmailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_RegisterNewAuraUser(RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserRequest request) {
            return base.Channel.G3_RegisterNewAuraUser(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.PeldevelServerResponse G3_RegisterNewAuraUser(string pFirstName, string pLastName, string pEmail, string pAddress1, string pAddress2, string pCity, string pState, string pProvince, string pCountry, string pZip, string pPurchasePlace, string pWhatHelped, string pWhichFactors, string pInstruments, string pHowOftenPerform, string pHowOftenRecord, bool pOptin_Peldevel, bool pOptin_3rdparty, string pSerialNum, string pUsername, string pPassword, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserRequest();
            inValue.pFirstName = pFirstName;
            inValue.pLastName = pLastName;
            inValue.pEmail = pEmail;
            inValue.pAddress1 = pAddress1;
            inValue.pAddress2 = pAddress2;
            inValue.pCity = pCity;
            inValue.pState = pState;
            inValue.pProvince = pProvince;
            inValue.pCountry = pCountry;
            inValue.pZip = pZip;
            inValue.pPurchasePlace = pPurchasePlace;
            inValue.pWhatHelped = pWhatHelped;
            inValue.pWhichFactors = pWhichFactors;
            inValue.pInstruments = pInstruments;
            inValue.pHowOftenPerform = pHowOftenPerform;
            inValue.pHowOftenRecord = pHowOftenRecord;
            inValue.pOptin_Peldevel = pOptin_Peldevel;
            inValue.pOptin_3rdparty = pOptin_3rdparty;
            inValue.pSerialNum = pSerialNum;
            inValue.pUsername = pUsername;
            inValue.pPassword = pPassword;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_RegisterNewAuraUserResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_RegisterNewAuraUser(inValue);
            return retVal.G3_RegisterNewAuraUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_ResetPassword(RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordRequest request) {
            return base.Channel.G3_ResetPassword(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.PeldevelServerResponse G3_ResetPassword(int pUserID, string pPassword) {
            RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordRequest();
            inValue.pUserID = pUserID;
            inValue.pPassword = pPassword;
            RetailGalleryIII.PeldevelImageServer.G3_ResetPasswordResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_ResetPassword(inValue);
            return retVal.G3_ResetPasswordResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_CheckExistingUser(RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserRequest request) {
            return base.Channel.G3_CheckExistingUser(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.User G3_CheckExistingUser(string pUserName, string pSerialNum) {
            RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserRequest();
            inValue.pUserName = pUserName;
            inValue.pSerialNum = pSerialNum;
            RetailGalleryIII.PeldevelImageServer.G3_CheckExistingUserResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_CheckExistingUser(inValue);
            return retVal.G3_CheckExistingUserResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_SendAuraPasswordViaEmail(RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailRequest request) {
            return base.Channel.G3_SendAuraPasswordViaEmail(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.PeldevelServerResponse G3_SendAuraPasswordViaEmail(string username) {
            RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailRequest();
            inValue.username = username;
            RetailGalleryIII.PeldevelImageServer.G3_SendAuraPasswordViaEmailResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_SendAuraPasswordViaEmail(inValue);
            return retVal.G3_SendAuraPasswordViaEmailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_AuthenticateResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_Authenticate(RetailGalleryIII.PeldevelImageServer.G3_AuthenticateRequest request) {
            return base.Channel.G3_Authenticate(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.AuthenticationResult G3_Authenticate(string userName, string password) {
            RetailGalleryIII.PeldevelImageServer.G3_AuthenticateRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_AuthenticateRequest();
            inValue.userName = userName;
            inValue.password = password;
            RetailGalleryIII.PeldevelImageServer.G3_AuthenticateResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_Authenticate(inValue);
            return retVal.G3_AuthenticateResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_UploadImageCreationFiles(RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesRequest request) {
            return base.Channel.G3_UploadImageCreationFiles(request);
        }
        
        public bool G3_UploadImageCreationFiles(byte[] rec_Bin, byte[] tune_Bin, string _userName) {
            RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesRequest();
            inValue.rec_Bin = rec_Bin;
            inValue.tune_Bin = tune_Bin;
            inValue._userName = _userName;
            RetailGalleryIII.PeldevelImageServer.G3_UploadImageCreationFilesResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_UploadImageCreationFiles(inValue);
            return retVal.G3_UploadImageCreationFilesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_CreateSimulationFile(RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileRequest request) {
            return base.Channel.G3_CreateSimulationFile(request);
        }
        
        public byte[] G3_CreateSimulationFile(string profile, string _userName) {
            RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileRequest();
            inValue.profile = profile;
            inValue._userName = _userName;
            RetailGalleryIII.PeldevelImageServer.G3_CreateSimulationFileResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_CreateSimulationFile(inValue);
            return retVal.G3_CreateSimulationFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetSimulationFile(RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileRequest request) {
            return base.Channel.G3_GetSimulationFile(request);
        }
        
        public byte[] G3_GetSimulationFile(string _userName) {
            RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileRequest();
            inValue._userName = _userName;
            RetailGalleryIII.PeldevelImageServer.G3_GetSimulationFileResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetSimulationFile(inValue);
            return retVal.G3_GetSimulationFileResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetAllProfilesFromServer(RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerRequest request) {
            return base.Channel.G3_GetAllProfilesFromServer(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.ProfileList G3_GetAllProfilesFromServer() {
            RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerRequest();
            RetailGalleryIII.PeldevelImageServer.G3_GetAllProfilesFromServerResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetAllProfilesFromServer(inValue);
            return retVal.G3_GetAllProfilesFromServerResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_IsCustomImageStored(RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredRequest request) {
            return base.Channel.G3_IsCustomImageStored(request);
        }
        
        public bool G3_IsCustomImageStored(int userID, string userName) {
            RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredRequest();
            inValue.userID = userID;
            inValue.userName = userName;
            RetailGalleryIII.PeldevelImageServer.G3_IsCustomImageStoredResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_IsCustomImageStored(inValue);
            return retVal.G3_IsCustomImageStoredResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.GetHashResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.GetHash(RetailGalleryIII.PeldevelImageServer.GetHashRequest request) {
            return base.Channel.GetHash(request);
        }
        
        public string GetHash(string s) {
            RetailGalleryIII.PeldevelImageServer.GetHashRequest inValue = new RetailGalleryIII.PeldevelImageServer.GetHashRequest();
            inValue.s = s;
            RetailGalleryIII.PeldevelImageServer.GetHashResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).GetHash(inValue);
            return retVal.GetHashResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_IsCodeValid(RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidRequest request) {
            return base.Channel.G3_IsCodeValid(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.PeldevelServerResponse G3_IsCodeValid(string pCode, string pSerial, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidRequest();
            inValue.pCode = pCode;
            inValue.pSerial = pSerial;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_IsCodeValidResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_IsCodeValid(inValue);
            return retVal.G3_IsCodeValidResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetGalleryNews(RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsRequest request) {
            return base.Channel.G3_GetGalleryNews(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.NewsItemList G3_GetGalleryNews() {
            RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsRequest();
            RetailGalleryIII.PeldevelImageServer.G3_GetGalleryNewsResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetGalleryNews(inValue);
            return retVal.G3_GetGalleryNewsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_GetRelatedTableData(RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataRequest request) {
            return base.Channel.G3_GetRelatedTableData(request);
        }
        
        public RetailGalleryIII.PeldevelImageServer.RelatedImageData G3_GetRelatedTableData(string pUserName, string pPassword, string pClient) {
            RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataRequest();
            inValue.pUserName = pUserName;
            inValue.pPassword = pPassword;
            inValue.pClient = pClient;
            RetailGalleryIII.PeldevelImageServer.G3_GetRelatedTableDataResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_GetRelatedTableData(inValue);
            return retVal.G3_GetRelatedTableDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_RetrievePasswordRecoveryPage(RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageRequest request) {
            return base.Channel.G3_RetrievePasswordRecoveryPage(request);
        }
        
        public string G3_RetrievePasswordRecoveryPage() {
            RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageRequest();
            RetailGalleryIII.PeldevelImageServer.G3_RetrievePasswordRecoveryPageResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_RetrievePasswordRecoveryPage(inValue);
            return retVal.G3_RetrievePasswordRecoveryPageResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.G3_LogClientError(RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorRequest request) {
            return base.Channel.G3_LogClientError(request);
        }
        
        public void G3_LogClientError(string pUserName, string pPassword, string pClient, string pError) {
            RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorRequest inValue = new RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorRequest();
            inValue.pUserName = pUserName;
            inValue.pPassword = pPassword;
            inValue.pClient = pClient;
            inValue.pError = pError;
            RetailGalleryIII.PeldevelImageServer.G3_LogClientErrorResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).G3_LogClientError(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedResponse RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX.PeldevelNewsFeed(RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedRequest request) {
            return base.Channel.PeldevelNewsFeed(request);
        }
        
        public System.Data.DataSet PeldevelNewsFeed() {
            RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedRequest inValue = new RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedRequest();
            RetailGalleryIII.PeldevelImageServer.PeldevelNewsFeedResponse retVal = ((RetailGalleryIII.PeldevelImageServer.ApplicationSync_AJAX)(this)).PeldevelNewsFeed(inValue);
            return retVal.PeldevelNewsFeedResult;
        }
    }
}
