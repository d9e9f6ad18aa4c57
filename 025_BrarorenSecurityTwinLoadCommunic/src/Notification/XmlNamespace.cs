namespace Braroren.Security.TwinLoad.Communication.Concrete.Onvif.Notification
{
    /// <summary>
    /// The XML namespaces of the WS-Security headers.
    /// </summary>
    public static class XmlNamespace
    {
        /// <summary>
        /// The OASIS WS-Security 1.0 secext namespace (wsse).
        /// </summary>
        public const string WSSE_LATEST = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";

        /// <summary>
        /// The OASIS WS-Security 1.0 utility namespace (wsu).
        /// </summary>
        public const string WSU_LATEST = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd";
    }
}
