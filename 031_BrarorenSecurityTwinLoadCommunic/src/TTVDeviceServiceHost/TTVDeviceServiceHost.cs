/*
 * Calls the remote-management SOAP service through typed methods, each of which hands its
 * arguments in order to SoapHttpClientProtocol.Invoke and casts the first result. A session starts
 * with Authenticate, whose AuthenticationInfoDataContract carries the session identifier that the
 * other operations take as their first argument, and Disconnect ends it. The data-contract classes
 * and enums below share SERVICE_NAMESPACE, which the XmlSerializer uses for their elements, so
 * they must match the service contract. A fault raised by the service leaves Invoke as a
 * SoapException, and no method here catches it.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Braroren.Security.TwinLoad.Communication.Concrete.WebService.TTVDeviceServiceHost
{
    /// <summary>
    /// Client proxy ("Add Web Reference") of the remote-management SOAP 1.1 service
    /// (document/literal, wrapped). The value-type parameters carry the xxxSpecified flags of the
    /// optional elements of the service contract.
    /// </summary>
    [WebServiceBinding(Name = "BasicHttpBinding_ITTVDeviceService", Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    [DesignerCategory("code")]
    public class TTVDeviceServiceHost : SoapHttpClientProtocol
    {
        /// <summary>
        /// Namespace of the service contract, its operations and its data contracts.
        /// </summary>
        public const string SERVICE_NAMESPACE = "http://tempuri.org/";

        /// <summary>
        /// Prefix of the SOAP actions: the action of an operation is this prefix and its name.
        /// </summary>
        public const string ACTION_PREFIX = SERVICE_NAMESPACE + "ITTVDeviceService/";

        /// <summary>
        /// Url is the endpoint that each call posts to, read at the time of the call, so a later
        /// change applies to the calls after it.
        /// </summary>
        public TTVDeviceServiceHost()
        {
            // WebServiceManager replaces it with the "TTVDeviceServiceHost" app setting.
            this.Url = "http://127.0.0.1:8731/TTVDeviceServiceHost";
        }

        /// <summary>
        /// The action, the namespaces and the wrapped literal style set the envelope the service
        /// expects; a change to any of them makes the service refuse or misread the call.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "Authenticate", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public AuthenticationInfoDataContract Authenticate([XmlElement(IsNullable = true)] TTVCredentialDataContract credential)
        {
            // Invoke finds the method's metadata by this name, so the string must equal the C#
            // method name; renaming one without the other fails at run time.
            object[] results = this.Invoke("Authenticate", new object[] { credential });
            // A wrapped response yields one result holding the return value; a nil element gives
            // null, since the return is nullable.
            return (AuthenticationInfoDataContract)results[0];
        }

        /// <summary>
        /// Returns nothing, but Invoke still waits for the response, so a fault still reaches the
        /// caller as an exception.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "Disconnect", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Disconnect([XmlElement(IsNullable = true)] string sessionId)
        {
            this.Invoke("Disconnect", new object[] { sessionId });
        }

        /// <summary>
        /// With no return value, an exception is the only sign that the session or the link has
        /// failed.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "Ping", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Ping([XmlElement(IsNullable = true)] string sessionId)
        {
            this.Invoke("Ping", new object[] { sessionId });
        }

        [SoapDocumentMethod(ACTION_PREFIX + "GetInfos", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public TTVInfosDataContract GetInfos([XmlElement(IsNullable = true)] string sessionId)
        {
            object[] results = this.Invoke("GetInfos", new object[] { sessionId });
            // A nil TTVInfosDataContract in the response comes back as null, so callers must check
            // it before reading TtvDateTime.
            return (TTVInfosDataContract)results[0];
        }

        /// <summary>
        /// zoneTypeSpecified and addressSpecified are not sent themselves (XmlIgnore); when one is
        /// false the serializer leaves out its value element. Example: GetBlock(id, 2, true, 0,
        /// false) sends zoneType 2 and no address, so the service sees the address as absent rather
        /// than as 0.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "GetBlock", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string GetBlock([XmlElement(IsNullable = true)] string sessionId, int zoneType, [XmlIgnore] bool zoneTypeSpecified, int address, [XmlIgnore] bool addressSpecified)
        {
            // Each flag must stay right after its value in this array, in the order of the
            // method's parameters.
            object[] results = this.Invoke("GetBlock", new object[] { sessionId, zoneType, zoneTypeSpecified, address, addressSpecified });
            return (string)results[0];
        }

        /// <summary>
        /// Same value and flag pairs as GetBlock, plus data, which is sent as a nil element when
        /// null.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "SetBlock", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public string SetBlock([XmlElement(IsNullable = true)] string sessionId, int zoneType, [XmlIgnore] bool zoneTypeSpecified, int address, [XmlIgnore] bool addressSpecified, [XmlElement(IsNullable = true)] string data)
        {
            object[] results = this.Invoke("SetBlock", new object[] { sessionId, zoneType, zoneTypeSpecified, address, addressSpecified, data });
            return (string)results[0];
        }

        /// <summary>
        /// The answer holds a TransactionStatus and, per its Data comment, the block in base 64
        /// once the status is Success.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "GetPendingRequest", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(IsNullable = true)]
        public TransactionInfosDataContract GetPendingRequest([XmlElement(IsNullable = true)] string sessionId, [XmlElement(IsNullable = true)] string operationId)
        {
            object[] results = this.Invoke("GetPendingRequest", new object[] { sessionId, operationId });
            return (TransactionInfosDataContract)results[0];
        }

        /// <summary>
        /// With dateSpecified false no date element is sent, whatever date holds.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "SetDate", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetDate([XmlElement(IsNullable = true)] string sessionId, DateTime date, [XmlIgnore] bool dateSpecified)
        {
            this.Invoke("SetDate", new object[] { sessionId, date, dateSpecified });
        }

        /// <summary>
        /// Each item of the returned array is an element named string; a nil array gives null
        /// rather than an empty array.
        /// </summary>
        [SoapDocumentMethod(ACTION_PREFIX + "SendCommand", RequestNamespace = SERVICE_NAMESPACE, ResponseNamespace = SERVICE_NAMESPACE, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlArray(IsNullable = true)]
        [return: XmlArrayItem("string")]
        public string[] SendCommand([XmlElement(IsNullable = true)] string sessionId, [XmlElement(IsNullable = true)] string command)
        {
            object[] results = this.Invoke("SendCommand", new object[] { sessionId, command });
            return (string[])results[0];
        }
    }

    /// <summary>
    /// Element names come from the property names, so renaming a property changes the XML and
    /// breaks the exchange with the service.
    /// </summary>
    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public class TTVCredentialDataContract
    {
        [XmlElement(IsNullable = true)]
        public string PinCode { get; set; }

        [XmlElement(IsNullable = true)]
        public string SerialNumber { get; set; }
    }

    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public class AuthenticationInfoDataContract
    {
        [XmlElement(IsNullable = true)]
        public string SessionId { get; set; }

        /// <summary>
        /// Not nullable and without a Specified flag: if the element is missing, the property keeps
        /// its default, Master.
        /// </summary>
        public EUserTypeDataContract UserType { get; set; }
    }

    /// <summary>
    /// The XmlSerializer writes and reads these by member name, so the names must match the
    /// service's values; an unknown name in a response makes deserialization throw.
    /// </summary>
    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public enum EUserTypeDataContract
    {
        Master,
        Installer,
        MonitoringOperator
    }

    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public class TTVInfosDataContract
    {
        [XmlElement(IsNullable = true)]
        public TTVDateTimeDataContract TtvDateTime { get; set; }
    }

    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public class TTVDateTimeDataContract
    {
        /// <summary>
        /// Sent as an xs:dateTime; a missing element leaves DateTime.MinValue.
        /// </summary>
        public DateTime StdDateTime { get; set; }
    }

    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public class TransactionInfosDataContract
    {
        /// <summary>
        /// Listed first in TransactionStatus, Pending is the value a Status absent from a response
        /// reads as.
        /// </summary>
        public TransactionStatus Status { get; set; }

        /// <summary>
        /// The block read, in base 64, once the transaction succeeded.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Data { get; set; }
    }

    /// <summary>
    /// Member order sets the numeric values and the default, but the XML carries the names.
    /// </summary>
    [XmlType(Namespace = TTVDeviceServiceHost.SERVICE_NAMESPACE)]
    public enum TransactionStatus
    {
        Pending,
        Success,
        Failed,
        FailedDisconnection,
        FailedTimeOut
    }
}
