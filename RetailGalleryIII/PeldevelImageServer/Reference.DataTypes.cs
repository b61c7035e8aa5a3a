/*
 * Data-transfer types for the image server contract, serialized as XML under a single namespace.
 * Every class is a bag of public fields with no behaviour, so the serializer reads and writes the
 * fields directly, and renaming a field changes its XML element name. ImageInfo_G3 holds one
 * image's record, and CustomImage pairs one with user identifiers. The List subclasses exist so
 * each collection gets its own XML type name.
 */
namespace RetailGalleryIII.PeldevelImageServer {
    using System;
    using System.Collections.Generic;
    
    
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class User {
        
        /// <remarks/>
        public int _userID;
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class AuthenticationResult {
        
        /// <remarks/>
        public AuthenticationResultCode Code;
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class PeldevelServerResponse {
        
        /// <remarks/>
        public bool _success;
        
        /// <remarks/>
        public string _message;
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class ImageInfo_G3 {
        
        public int ImageID;
        
        /// <summary>
        /// These identifiers are plain ints, so a missing element deserializes as 0, not null.
        /// </summary>
        public int Instrument_ID;
        
        public int Pickup_ID;
        
        public int Mic_ID;
        
        public string MicDistance;
        
        /// <summary>
        /// A missing element leaves DateTime.MinValue here.
        /// </summary>
        public DateTime Rec_Date;
        
        public int ImageTypeID;
        
        public string Notes;
        
        public int SecurityLevelID;
        
        public DateTime DateLastModified;
        
        /// <remarks>The image data, base64.</remarks>
        public string ImageData64;
        
        public string ImageName;
        
        /// <summary>
        /// Unsigned 64-bit, so values run from 0 to 18446744073709551615 and can't be negative.
        /// </summary>
        public ulong TagId;
        
        public string Preamp;
    }
    
    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class CustomImage {
        
        public int UserImage_ID;
        
        public int userID;
        
        /// <summary>
        /// A reference field, so it stays null when the element is absent and callers must check
        /// before reading ImageInfo's fields.
        /// </summary>
        public ImageInfo_G3 ImageInfo;
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class ImageList : List<ImageInfo_G3> {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class CustomImageList : List<CustomImage> {
    }
    
    /// <remarks>Profile names.</remarks>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class ProfileList : List<string> {
    }
    
    /// <remarks>News items, as text.</remarks>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class NewsItemList : List<string> {
    }
    
    /// <remarks>The lookup tables images refer to, one DataTable each.</remarks>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer")]
    public class RelatedImageData {
        
        /// <summary>
        /// The DataSet writes its own schema into the XML, so its tables and columns travel with
        /// the data.
        /// </summary>
        public System.Data.DataSet Tables;
    }
}
