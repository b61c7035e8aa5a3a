namespace RetailGalleryIII.PeldevelImageServer {
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetImagesByDateByUserResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetImagesByDateByUserResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ImageList G3_GetImagesByDateByUserResult;
        
        /// <remarks/>
        public G3_GetImagesByDateByUserResponse() {
        }
        
        /// <remarks/>
        public G3_GetImagesByDateByUserResponse(ImageList G3_GetImagesByDateByUserResult) {
            this.G3_GetImagesByDateByUserResult = G3_GetImagesByDateByUserResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetCustomImagesByDateByUserResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetCustomImagesByDateByUserResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public CustomImageList G3_GetCustomImagesByDateByUserResult;
        
        /// <remarks/>
        public G3_GetCustomImagesByDateByUserResponse() {
        }
        
        /// <remarks/>
        public G3_GetCustomImagesByDateByUserResponse(CustomImageList G3_GetCustomImagesByDateByUserResult) {
            this.G3_GetCustomImagesByDateByUserResult = G3_GetCustomImagesByDateByUserResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getUserIDResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class getUserIDResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User getUserIDResult;
        
        /// <remarks/>
        public getUserIDResponse() {
        }
        
        /// <remarks/>
        public getUserIDResponse(User getUserIDResult) {
            this.getUserIDResult = getUserIDResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_AuthGetUserInfoResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_AuthGetUserInfoResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User G3_AuthGetUserInfoResult;
        
        /// <remarks/>
        public G3_AuthGetUserInfoResponse() {
        }
        
        /// <remarks/>
        public G3_AuthGetUserInfoResponse(User G3_AuthGetUserInfoResult) {
            this.G3_AuthGetUserInfoResult = G3_AuthGetUserInfoResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_isDuplicateEmail", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_isDuplicateEmailRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pEmail;
        
        /// <remarks/>
        public G3_isDuplicateEmailRequest() {
        }
        
        /// <remarks/>
        public G3_isDuplicateEmailRequest(string pEmail) {
            this.pEmail = pEmail;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_isDuplicateEmailResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_isDuplicateEmailResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PeldevelServerResponse G3_isDuplicateEmailResult;
        
        /// <remarks/>
        public G3_isDuplicateEmailResponse() {
        }
        
        /// <remarks/>
        public G3_isDuplicateEmailResponse(PeldevelServerResponse G3_isDuplicateEmailResult) {
            this.G3_isDuplicateEmailResult = G3_isDuplicateEmailResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_RegisterNewAuraUserResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_RegisterNewAuraUserResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PeldevelServerResponse G3_RegisterNewAuraUserResult;
        
        /// <remarks/>
        public G3_RegisterNewAuraUserResponse() {
        }
        
        /// <remarks/>
        public G3_RegisterNewAuraUserResponse(PeldevelServerResponse G3_RegisterNewAuraUserResult) {
            this.G3_RegisterNewAuraUserResult = G3_RegisterNewAuraUserResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_ResetPasswordResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_ResetPasswordResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PeldevelServerResponse G3_ResetPasswordResult;
        
        /// <remarks/>
        public G3_ResetPasswordResponse() {
        }
        
        /// <remarks/>
        public G3_ResetPasswordResponse(PeldevelServerResponse G3_ResetPasswordResult) {
            this.G3_ResetPasswordResult = G3_ResetPasswordResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_CheckExistingUserResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_CheckExistingUserResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public User G3_CheckExistingUserResult;
        
        /// <remarks/>
        public G3_CheckExistingUserResponse() {
        }
        
        /// <remarks/>
        public G3_CheckExistingUserResponse(User G3_CheckExistingUserResult) {
            this.G3_CheckExistingUserResult = G3_CheckExistingUserResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_SendAuraPasswordViaEmail", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_SendAuraPasswordViaEmailRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string username;
        
        /// <remarks/>
        public G3_SendAuraPasswordViaEmailRequest() {
        }
        
        /// <remarks/>
        public G3_SendAuraPasswordViaEmailRequest(string username) {
            this.username = username;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_SendAuraPasswordViaEmailResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_SendAuraPasswordViaEmailResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PeldevelServerResponse G3_SendAuraPasswordViaEmailResult;
        
        /// <remarks/>
        public G3_SendAuraPasswordViaEmailResponse() {
        }
        
        /// <remarks/>
        public G3_SendAuraPasswordViaEmailResponse(PeldevelServerResponse G3_SendAuraPasswordViaEmailResult) {
            this.G3_SendAuraPasswordViaEmailResult = G3_SendAuraPasswordViaEmailResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_AuthenticateResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_AuthenticateResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public AuthenticationResult G3_AuthenticateResult;
        
        /// <remarks/>
        public G3_AuthenticateResponse() {
        }
        
        /// <remarks/>
        public G3_AuthenticateResponse(AuthenticationResult G3_AuthenticateResult) {
            this.G3_AuthenticateResult = G3_AuthenticateResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_UploadImageCreationFilesResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_UploadImageCreationFilesResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        public bool G3_UploadImageCreationFilesResult;
        
        /// <remarks/>
        public G3_UploadImageCreationFilesResponse() {
        }
        
        /// <remarks/>
        public G3_UploadImageCreationFilesResponse(bool G3_UploadImageCreationFilesResult) {
            this.G3_UploadImageCreationFilesResult = G3_UploadImageCreationFilesResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_CreateSimulationFileResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_CreateSimulationFileResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] G3_CreateSimulationFileResult;
        
        /// <remarks/>
        public G3_CreateSimulationFileResponse() {
        }
        
        /// <remarks/>
        public G3_CreateSimulationFileResponse(byte[] G3_CreateSimulationFileResult) {
            this.G3_CreateSimulationFileResult = G3_CreateSimulationFileResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetSimulationFile", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetSimulationFileRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string _userName;
        
        /// <remarks/>
        public G3_GetSimulationFileRequest() {
        }
        
        /// <remarks/>
        public G3_GetSimulationFileRequest(string _userName) {
            this._userName = _userName;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetSimulationFileResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetSimulationFileResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public byte[] G3_GetSimulationFileResult;
        
        /// <remarks/>
        public G3_GetSimulationFileResponse() {
        }
        
        /// <remarks/>
        public G3_GetSimulationFileResponse(byte[] G3_GetSimulationFileResult) {
            this.G3_GetSimulationFileResult = G3_GetSimulationFileResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetAllProfilesFromServer", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetAllProfilesFromServerRequest {
        
        /// <remarks/>
        public G3_GetAllProfilesFromServerRequest() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetAllProfilesFromServerResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetAllProfilesFromServerResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ProfileList G3_GetAllProfilesFromServerResult;
        
        /// <remarks/>
        public G3_GetAllProfilesFromServerResponse() {
        }
        
        /// <remarks/>
        public G3_GetAllProfilesFromServerResponse(ProfileList G3_GetAllProfilesFromServerResult) {
            this.G3_GetAllProfilesFromServerResult = G3_GetAllProfilesFromServerResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_IsCustomImageStoredResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_IsCustomImageStoredResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        public bool G3_IsCustomImageStoredResult;
        
        /// <remarks/>
        public G3_IsCustomImageStoredResponse() {
        }
        
        /// <remarks/>
        public G3_IsCustomImageStoredResponse(bool G3_IsCustomImageStoredResult) {
            this.G3_IsCustomImageStoredResult = G3_IsCustomImageStoredResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetHash", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class GetHashRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string s;
        
        /// <remarks/>
        public GetHashRequest() {
        }
        
        /// <remarks/>
        public GetHashRequest(string s) {
            this.s = s;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="GetHashResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class GetHashResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetHashResult;
        
        /// <remarks/>
        public GetHashResponse() {
        }
        
        /// <remarks/>
        public GetHashResponse(string GetHashResult) {
            this.GetHashResult = GetHashResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_IsCodeValidResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_IsCodeValidResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PeldevelServerResponse G3_IsCodeValidResult;
        
        /// <remarks/>
        public G3_IsCodeValidResponse() {
        }
        
        /// <remarks/>
        public G3_IsCodeValidResponse(PeldevelServerResponse G3_IsCodeValidResult) {
            this.G3_IsCodeValidResult = G3_IsCodeValidResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetGalleryNews", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetGalleryNewsRequest {
        
        /// <remarks/>
        public G3_GetGalleryNewsRequest() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetGalleryNewsResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetGalleryNewsResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public NewsItemList G3_GetGalleryNewsResult;
        
        /// <remarks/>
        public G3_GetGalleryNewsResponse() {
        }
        
        /// <remarks/>
        public G3_GetGalleryNewsResponse(NewsItemList G3_GetGalleryNewsResult) {
            this.G3_GetGalleryNewsResult = G3_GetGalleryNewsResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetRelatedTableDataResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetRelatedTableDataResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RelatedImageData G3_GetRelatedTableDataResult;
        
        /// <remarks/>
        public G3_GetRelatedTableDataResponse() {
        }
        
        /// <remarks/>
        public G3_GetRelatedTableDataResponse(RelatedImageData G3_GetRelatedTableDataResult) {
            this.G3_GetRelatedTableDataResult = G3_GetRelatedTableDataResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_RetrievePasswordRecoveryPage", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_RetrievePasswordRecoveryPageRequest {
        
        /// <remarks/>
        public G3_RetrievePasswordRecoveryPageRequest() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_RetrievePasswordRecoveryPageResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_RetrievePasswordRecoveryPageResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string G3_RetrievePasswordRecoveryPageResult;
        
        /// <remarks/>
        public G3_RetrievePasswordRecoveryPageResponse() {
        }
        
        /// <remarks/>
        public G3_RetrievePasswordRecoveryPageResponse(string G3_RetrievePasswordRecoveryPageResult) {
            this.G3_RetrievePasswordRecoveryPageResult = G3_RetrievePasswordRecoveryPageResult;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_LogClientErrorResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_LogClientErrorResponse {
        
        /// <remarks/>
        public G3_LogClientErrorResponse() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="PeldevelNewsFeed", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class PeldevelNewsFeedRequest {
        
        /// <remarks/>
        public PeldevelNewsFeedRequest() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="PeldevelNewsFeedResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class PeldevelNewsFeedResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Data.DataSet PeldevelNewsFeedResult;
        
        /// <remarks/>
        public PeldevelNewsFeedResponse() {
        }
        
        /// <remarks/>
        public PeldevelNewsFeedResponse(System.Data.DataSet PeldevelNewsFeedResult) {
            this.PeldevelNewsFeedResult = PeldevelNewsFeedResult;
        }
    }
}
