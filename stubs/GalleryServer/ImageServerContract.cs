// Stands in for the image server's side of the WCF contract ApplicationSync_AJAX (basicHttpBinding,
// XML serializer, wrapped messages): the operations the program calls, with the message and data
// types written from the program's own proxy so both ends put the same elements on the wire.
// Actions the contract leaves out are answered with a fault.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;

namespace GalleryServer.ImageServer
{
    [ServiceContract(Namespace = Ns.Service, Name = "ApplicationSync_AJAX")]
    public interface IApplicationSync_AJAX
    {
        [OperationContract(Action = Ns.Action + "G3_Authenticate", ReplyAction = Ns.Action + "G3_AuthenticateResponse")]
        [XmlSerializerFormat]
        G3_AuthenticateResponse G3_Authenticate(G3_AuthenticateRequest request);

        [OperationContract(Action = Ns.Action + "getUserID", ReplyAction = Ns.Action + "getUserIDResponse")]
        [XmlSerializerFormat]
        getUserIDResponse getUserID(getUserIDRequest request);

        [OperationContract(Action = Ns.Action + "G3_GetImagesByDateByUser", ReplyAction = Ns.Action + "G3_GetImagesByDateByUserResponse")]
        [XmlSerializerFormat]
        G3_GetImagesByDateByUserResponse G3_GetImagesByDateByUser(G3_GetImagesByDateByUserRequest request);

        [OperationContract(Action = Ns.Action + "G3_GetCustomImagesByDateByUser", ReplyAction = Ns.Action + "G3_GetCustomImagesByDateByUserResponse")]
        [XmlSerializerFormat]
        G3_GetCustomImagesByDateByUserResponse G3_GetCustomImagesByDateByUser(G3_GetCustomImagesByDateByUserRequest request);

        [OperationContract(Action = Ns.Action + "G3_RetrievePasswordRecoveryPage", ReplyAction = Ns.Action + "G3_RetrievePasswordRecoveryPageResponse")]
        [XmlSerializerFormat]
        G3_RetrievePasswordRecoveryPageResponse G3_RetrievePasswordRecoveryPage(G3_RetrievePasswordRecoveryPageRequest request);

        [OperationContract(Action = Ns.Action + "G3_LogClientError", ReplyAction = Ns.Action + "G3_LogClientErrorResponse")]
        [XmlSerializerFormat]
        G3_LogClientErrorResponse G3_LogClientError(G3_LogClientErrorRequest request);
    }

    public static class Ns
    {
        public const string Service = "Peldevel.Gallery.ImageServer";
        public const string Action = "Peldevel.Gallery.ImageServer/ApplicationSync_AJAX/";
        public const string Data = "http://schemas.datacontract.org/2004/07/Peldevel.Gallery.ImageServer";
    }

    // Requests

    [MessageContract(WrapperName = "G3_Authenticate", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_AuthenticateRequest
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string userName;
        [MessageBodyMember(Namespace = Ns.Service, Order = 1)] [XmlElement(IsNullable = true)] public string password;
    }

    [MessageContract(WrapperName = "getUserID", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class getUserIDRequest
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string pUserName;
        [MessageBodyMember(Namespace = Ns.Service, Order = 1)] [XmlElement(IsNullable = true)] public string pPassword;
    }

    [MessageContract(WrapperName = "G3_GetImagesByDateByUser", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_GetImagesByDateByUserRequest
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string pUserName;
        [MessageBodyMember(Namespace = Ns.Service, Order = 1)] [XmlElement(IsNullable = true)] public string pPassword;
        [MessageBodyMember(Namespace = Ns.Service, Order = 2)] [XmlElement(IsNullable = true)] public string pLastImageUpdateTime;
        [MessageBodyMember(Namespace = Ns.Service, Order = 3)] [XmlElement(IsNullable = true)] public string pClient;
    }

    [MessageContract(WrapperName = "G3_GetCustomImagesByDateByUser", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_GetCustomImagesByDateByUserRequest
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string pUserName;
        [MessageBodyMember(Namespace = Ns.Service, Order = 1)] [XmlElement(IsNullable = true)] public string pPassword;
        [MessageBodyMember(Namespace = Ns.Service, Order = 2)] [XmlElement(IsNullable = true)] public string pLastImageUpdateTime;
        [MessageBodyMember(Namespace = Ns.Service, Order = 3)] [XmlElement(IsNullable = true)] public string pClient;
    }

    [MessageContract(WrapperName = "G3_RetrievePasswordRecoveryPage", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_RetrievePasswordRecoveryPageRequest
    {
    }

    [MessageContract(WrapperName = "G3_LogClientError", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_LogClientErrorRequest
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string pUserName;
        [MessageBodyMember(Namespace = Ns.Service, Order = 1)] [XmlElement(IsNullable = true)] public string pPassword;
        [MessageBodyMember(Namespace = Ns.Service, Order = 2)] [XmlElement(IsNullable = true)] public string pClient;
        [MessageBodyMember(Namespace = Ns.Service, Order = 3)] [XmlElement(IsNullable = true)] public string pError;
    }

    // Responses

    [MessageContract(WrapperName = "G3_AuthenticateResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_AuthenticateResponse
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public AuthenticationResult G3_AuthenticateResult;
    }

    [MessageContract(WrapperName = "getUserIDResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class getUserIDResponse
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public User getUserIDResult;
    }

    [MessageContract(WrapperName = "G3_GetImagesByDateByUserResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_GetImagesByDateByUserResponse
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public ImageList G3_GetImagesByDateByUserResult;
    }

    [MessageContract(WrapperName = "G3_GetCustomImagesByDateByUserResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_GetCustomImagesByDateByUserResponse
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public CustomImageList G3_GetCustomImagesByDateByUserResult;
    }

    [MessageContract(WrapperName = "G3_RetrievePasswordRecoveryPageResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_RetrievePasswordRecoveryPageResponse
    {
        [MessageBodyMember(Namespace = Ns.Service, Order = 0)] [XmlElement(IsNullable = true)] public string G3_RetrievePasswordRecoveryPageResult;
    }

    [MessageContract(WrapperName = "G3_LogClientErrorResponse", WrapperNamespace = Ns.Service, IsWrapped = true)]
    public class G3_LogClientErrorResponse
    {
    }

    // Data

    [XmlType(Namespace = Ns.Data)]
    public enum AuthenticationResultCode
    {
        Success,
        FailBadPassword,
        FailBadUserName,
        FailBadUserNamePasswordCombination,
        FailCouldNotRetrieveCredentials,
        FailTooManyConnections,
        FailUnknownError,
    }

    [XmlType(Namespace = Ns.Data)]
    public class AuthenticationResult
    {
        public AuthenticationResultCode Code;
    }

    [XmlType(Namespace = Ns.Data)]
    public class User
    {
        public int _userID;
    }

    [XmlType(Namespace = Ns.Data)]
    public class ImageInfo_G3
    {
        public int ImageID;
        public int Instrument_ID;
        public int Pickup_ID;
        public int Mic_ID;
        public string MicDistance;
        public DateTime Rec_Date;
        public int ImageTypeID;
        public string Notes;
        public int SecurityLevelID;
        public DateTime DateLastModified;
        public string ImageData64;
        public string ImageName;
        public ulong TagId;
        public string Preamp;
    }

    [XmlType(Namespace = Ns.Data)]
    public class CustomImage
    {
        public int UserImage_ID;
        public int userID;
        public ImageInfo_G3 ImageInfo;
    }

    [XmlType(Namespace = Ns.Data)]
    public class ImageList : List<ImageInfo_G3>
    {
    }

    [XmlType(Namespace = Ns.Data)]
    public class CustomImageList : List<CustomImage>
    {
    }
}
