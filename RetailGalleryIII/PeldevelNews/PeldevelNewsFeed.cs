namespace RetailGalleryIII.PeldevelNews {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Peldevel.Gallery.ImageServer", ConfigurationName="PeldevelNews.PeldevelNewsFeed")]
    public interface PeldevelNewsFeed {
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/DoWork", ReplyAction="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/DoWorkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DoWork();
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/PeldevelRSS", ReplyAction="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/PeldevelRSSResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelNews.PeldevelRSSResponse PeldevelRSS(RetailGalleryIII.PeldevelNews.PeldevelRSSRequest request);
    }
}
