using log4net;

using Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Onvif;
using Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Upnp;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    /// <summary>
    /// The factory of IDiscoverer.
    /// </summary>
    public static class DiscovererFactory
    {
        /// <summary>
        /// The instance of the logger.
        /// </summary>
        private static readonly ILog m_Logger =
            LogManager.GetLogger("Security.TwinLoad.Communication.Generic.Discoverer");

        /// <summary>
        /// Create a IDiscoverer in according with specifed type.
        /// </summary>
        /// <param name="discovererType">The type of the discoverer to be create.</param>
        /// <returns>A new instance of <see cref="IDiscoverer"/>.</returns>
        public static IDiscoverer CreateDiscoverer(DiscovererType discovererType)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info("DiscovererFactory - Create a IDiscoverer.");
            }

            IDiscoverer result;

            // The case for each protocol returns a new instance on every call, and each instance
            // keeps its own state and worker thread.
            switch (discovererType)
            {
                case DiscovererType.ONVIF:
                    result = new OnvifDiscoverer();
                    break;
                    case DiscovererType.UPnP:
                    result = new UpnpDiscoverer();
                    break;
                default:
                                                                // Any other enum value gives null rather than an
                                                                // exception, so callers must check the result before
                                                                // using it.
                                                                result = null;
                    break;
            }

            return result;
        }
    }
}
