/*
 * Declares the request messages that a WCF client sends to an image service. Each class is a
 * wrapped message contract: its public fields become child elements of one wrapper element named
 * after the operation, inside the service's XML namespace. An instance is filled either field by
 * field after the parameterless constructor or all at once through the full constructor, and WCF
 * then writes it into the SOAP body. The body member Order values fix the element sequence, so the
 * Order numbers, not the field positions, decide the layout on the wire. The classes hold no
 * shared state and do no validation of their values.
 */
namespace RetailGalleryIII.PeldevelImageServer {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_CheckExistingUser", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_CheckExistingUserRequest {
        
        /// <summary>
        /// Order=0 places this element first inside the wrapper, and WCF writes body members in
        /// ascending Order, so renumbering changes the message the service receives. Under
        /// XmlSerializer formatting, IsNullable=true makes a null value appear as an element marked
        /// xsi:nil rather than being left out.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        /// <summary>
        /// This is the second element of the wrapper, and with pUserName it forms the whole request
        /// body; neither value is checked here before sending.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pSerialNum;
        
        /// <summary>
        /// The serializer needs a public parameterless constructor to create instances, and the
        /// fields stay null until they are assigned.
        /// </summary>
        public G3_CheckExistingUserRequest() {
        }
        
        /// <summary>
        /// Copies both arguments as given, nulls included, into the fields that become the
        /// wrapper's two child elements.
        /// </summary>
        public G3_CheckExistingUserRequest(string pUserName, string pSerialNum) {
            this.pUserName = pUserName;
            this.pSerialNum = pSerialNum;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_Authenticate", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_AuthenticateRequest {
        
        /// <summary>
        /// The field names become the XML element names because no explicit name is set, so
        /// renaming a field changes the contract.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userName;
        
        /// <summary>
        /// This is the second child element, and it is carried as an ordinary string value with no
        /// transformation in this class.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string password;
        
        public G3_AuthenticateRequest() {
        }
        
        /// <summary>
        /// Stores the credentials exactly as passed: empty strings serialize as empty elements,
        /// while nulls become nil elements.
        /// </summary>
        public G3_AuthenticateRequest(string userName, string password) {
            this.userName = userName;
            this.password = password;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_UploadImageCreationFiles", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_UploadImageCreationFilesRequest {
        
        /// <summary>
        /// DataType base64Binary makes the array travel as base64 text, so n bytes grow to 4 *
        /// ceil(n/3) characters; for example, 300 bytes become 400 characters. A null array is sent
        /// as a nil element.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] rec_Bin;
        
        /// <summary>
        /// This array is encoded the same way as rec_Bin and is written right after it because its
        /// Order is 1. The two arrays are independent and may differ in length or be null
        /// separately.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
        public byte[] tune_Bin;
        
        /// <summary>
        /// Order=2 puts this string after both binary elements, so in the message it follows their
        /// base64 content.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string _userName;
        
        public G3_UploadImageCreationFilesRequest() {
        }
        
        /// <summary>
        /// Keeps references to the caller's arrays rather than copying them, so changing an array
        /// after construction but before the call alters what gets sent.
        /// </summary>
        public G3_UploadImageCreationFilesRequest(byte[] rec_Bin, byte[] tune_Bin, string _userName) {
            this.rec_Bin = rec_Bin;
            this.tune_Bin = tune_Bin;
            this._userName = _userName;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_CreateSimulationFile", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_CreateSimulationFileRequest {
        
        /// <summary>
        /// This is the first element of the wrapper, and the class imposes no format on its
        /// content.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string profile;
        
        /// <summary>
        /// This element comes second, after profile, and the leading underscore is part of the
        /// element name on the wire.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string _userName;
        
        public G3_CreateSimulationFileRequest() {
        }
        
        public G3_CreateSimulationFileRequest(string profile, string _userName) {
            this.profile = profile;
            this._userName = _userName;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_IsCustomImageStored", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_IsCustomImageStoredRequest {
        
        /// <summary>
        /// This field has no IsNullable setting because an int cannot be null. An unassigned userID
        /// is sent as 0, which is the value the parameterless constructor leaves in place.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        public int userID;
        
        /// <summary>
        /// This element follows userID in the body, and unlike userID it is sent as a nil element
        /// when null.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string userName;
        
        public G3_IsCustomImageStoredRequest() {
        }
        
        /// <summary>
        /// Sets both identifiers, and nothing here checks that the ID and the name belong together.
        /// </summary>
        public G3_IsCustomImageStoredRequest(int userID, string userName) {
            this.userID = userID;
            this.userName = userName;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_IsCodeValid", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_IsCodeValidRequest {
        
        /// <summary>
        /// This is the first of three string elements, written in the order pCode, pSerial,
        /// pClient; all three are nullable and unvalidated.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pCode;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pSerial;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        public G3_IsCodeValidRequest() {
        }
        
        /// <summary>
        /// The argument order matches the Order numbers 0, 1, 2, so the constructor call reads in
        /// the same sequence as the XML body.
        /// </summary>
        public G3_IsCodeValidRequest(string pCode, string pSerial, string pClient) {
            this.pCode = pCode;
            this.pSerial = pSerial;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_GetRelatedTableData", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_GetRelatedTableDataRequest {
        
        /// <summary>
        /// The layout of name, password and client uses the same Order numbers 0 to 2 as the first
        /// three fields of the error-log request below.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        public G3_GetRelatedTableDataRequest() {
        }
        
        public G3_GetRelatedTableDataRequest(string pUserName, string pPassword, string pClient) {
            this.pUserName = pUserName;
            this.pPassword = pPassword;
            this.pClient = pClient;
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName="G3_LogClientError", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class G3_LogClientErrorRequest {
        
        /// <summary>
        /// The first three elements repeat the identity fields of the table-data request, and
        /// pError is appended as the fourth.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pUserName;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=1)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pPassword;
        
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=2)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pClient;
        
        /// <summary>
        /// Order=3 makes this the last element, and any error text is sent as a single string with
        /// no truncation in this class.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=3)]
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string pError;
        
        public G3_LogClientErrorRequest() {
        }
        
        /// <summary>
        /// Copies all four arguments into the fields in Order sequence, and a caller may pass null
        /// for any of them.
        /// </summary>
        public G3_LogClientErrorRequest(string pUserName, string pPassword, string pClient, string pError) {
            this.pUserName = pUserName;
            this.pPassword = pPassword;
            this.pClient = pClient;
            this.pError = pError;
        }
    }
}
