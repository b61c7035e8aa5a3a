namespace RetailGalleryIII.PeldevelNewsFeed {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="Peldevel.Gallery.ImageServer", ConfigurationName="PeldevelNewsFeed.PeldevelNewsFeed")]
    public interface PeldevelNewsFeed {
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/DoWork", ReplyAction="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/DoWorkResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DoWork();
        
        [System.ServiceModel.OperationContractAttribute(Action="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/PeldevelRSS", ReplyAction="Peldevel.Gallery.ImageServer/PeldevelNewsFeed/PeldevelRSSResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RetailGalleryIII.PeldevelNewsFeed.PeldevelRSSResponse PeldevelRSS(RetailGalleryIII.PeldevelNewsFeed.PeldevelRSSRequest request);
    }
}
