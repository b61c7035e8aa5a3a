namespace RetailGalleryIII.PeldevelImageServer {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetImagesByDateByUser", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetImagesByDateByUserRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pLastImageUpdateTime;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        /// <remarks/>
        public G3_GetImagesByDateByUserRequest() {
        }
        
        /// <remarks/>
        public G3_GetImagesByDateByUserRequest(string pUserName, string pPassword, string pLastImageUpdateTime, string pClient) {
            this.pUserName = pUserName;
            this.pPassword = pPassword;
            this.pLastImageUpdateTime = pLastImageUpdateTime;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_GetCustomImagesByDateByUser", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetCustomImagesByDateByUserRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pLastImageUpdateTime;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        /// <remarks/>
        public G3_GetCustomImagesByDateByUserRequest() {
        }
        
        /// <remarks/>
        public G3_GetCustomImagesByDateByUserRequest(string pUserName, string pPassword, string pLastImageUpdateTime, string pClient) {
            this.pUserName = pUserName;
            this.pPassword = pPassword;
            this.pLastImageUpdateTime = pLastImageUpdateTime;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="getUserID", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class getUserIDRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        public getUserIDRequest() {
        }
        
        /// <remarks/>
        public getUserIDRequest(string pUserName, string pPassword) {
            this.pUserName = pUserName;
            this.pPassword = pPassword;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_AuthGetUserInfo", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_AuthGetUserInfoRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUsername;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        /// <remarks/>
        public G3_AuthGetUserInfoRequest() {
        }
        
        /// <remarks/>
        public G3_AuthGetUserInfoRequest(string pUsername, string pPassword, string pClient) {
            this.pUsername = pUsername;
            this.pPassword = pPassword;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_RegisterNewAuraUser", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_RegisterNewAuraUserRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pFirstName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pLastName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pEmail;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pAddress1;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pAddress2;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pCity;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pState;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pProvince;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pCountry;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=9)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pZip;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=10)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPurchasePlace;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=11)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pWhatHelped;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=12)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pWhichFactors;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=13)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pInstruments;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=14)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pHowOftenPerform;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=15)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pHowOftenRecord;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=16)]
        public bool pOptin_Peldevel;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=17)]
        public bool pOptin_3rdparty;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=18)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pSerialNum;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=19)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUsername;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=20)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=21)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        /// <remarks/>
        public G3_RegisterNewAuraUserRequest() {
        }
        
        /// <remarks/>
        public G3_RegisterNewAuraUserRequest(string pFirstName, string pLastName, string pEmail, string pAddress1, string pAddress2, string pCity, string pState, string pProvince, string pCountry, string pZip, string pPurchasePlace, string pWhatHelped, string pWhichFactors, string pInstruments, string pHowOftenPerform, string pHowOftenRecord, bool pOptin_Peldevel, bool pOptin_3rdparty, string pSerialNum, string pUsername, string pPassword, string pClient) {
            this.pFirstName = pFirstName;
            this.pLastName = pLastName;
            this.pEmail = pEmail;
            this.pAddress1 = pAddress1;
            this.pAddress2 = pAddress2;
            this.pCity = pCity;
            this.pState = pState;
            this.pProvince = pProvince;
            this.pCountry = pCountry;
            this.pZip = pZip;
            this.pPurchasePlace = pPurchasePlace;
            this.pWhatHelped = pWhatHelped;
            this.pWhichFactors = pWhichFactors;
            this.pInstruments = pInstruments;
            this.pHowOftenPerform = pHowOftenPerform;
            this.pHowOftenRecord = pHowOftenRecord;
            this.pOptin_Peldevel = pOptin_Peldevel;
            this.pOptin_3rdparty = pOptin_3rdparty;
            this.pSerialNum = pSerialNum;
            this.pUsername = pUsername;
            this.pPassword = pPassword;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="G3_ResetPassword", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_ResetPasswordRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        public int pUserID;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)
        , System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        /// <remarks/>
        public G3_ResetPasswordRequest() {
        }
        
        /// <remarks/>
        public G3_ResetPasswordRequest(int pUserID, string pPassword) {
            this.pUserID = pUserID;
            this.pPassword = pPassword;
        }
    }
}
