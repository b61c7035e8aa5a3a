namespace RetailGalleryIII.PeldevelNewsFeed {
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="PeldevelRSS", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class PeldevelRSSRequest {
        
        /// <remarks/>
        public PeldevelRSSRequest() {
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="PeldevelRSSResponse", WrapperNamespace="Peldevel.Gallery.ImageServer", IsWrapped=true)]
    public class PeldevelRSSResponse {
        
        /// <remarks>The feed, as RSS text.</remarks>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="Peldevel.Gallery.ImageServer", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PeldevelRSSResult;
        
        /// <remarks/>
        public PeldevelRSSResponse() {
        }
        
        /// <remarks/>
        public PeldevelRSSResponse(string PeldevelRSSResult) {
            this.PeldevelRSSResult = PeldevelRSSResult;
        }
    }
}
