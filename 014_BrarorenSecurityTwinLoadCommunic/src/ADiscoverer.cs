using System;
using System.Xml;
using System.Linq;
using System.Threading;
using log4net;
using System.Collections.Generic;

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer
{
    /// <summary>
    /// Runs one discovery at a time on a background thread; subclasses build the action, do the
    /// work in LaunchDiscoverer and must call SetDiscoveryOver to reset the state and raise the
    /// event.
    /// </summary>
    public abstract class ADiscoverer : IDiscoverer
    {
        /// <summary>
        /// Returns the type of the discoverer.
        /// </summary>
        public abstract DiscovererType Type { get; }

        /// <summary>
        /// Discovery over event.
        /// </summary>
        public event Action<DiscoverAction> DiscoveryOver;

        /// <summary>
        /// The instance of the logger.
        /// </summary>
        protected static readonly ILog m_Logger =
            LogManager.GetLogger("Security.TwinLoad.Communication.Generic.Discoverer");

        /// <summary>
        /// Thread worker.
        /// </summary>
        private Thread m_Worker;

        /// <summary>
        /// The function to launch the worker.
        /// </summary>
        /// <param name="discoveryAction">The discovery action.</param>
        protected abstract void LaunchDiscoverer(Object discoveryAction);

        /// <summary>
        /// Returns the current state of the discoverer.
        /// </summary>
        public DiscovererState State { get; protected set; }

        /// <summary>
        /// Initialize the current instce of <see cref="ADiscoverer"/>.
        /// </summary>
        protected ADiscoverer()
        {
            State = DiscovererState.NotDiscovering;
        }

        /// <summary>
        /// Launches the discovery.
        /// </summary>
        /// <param name="parameters">The parameters to configure the discovery.</param>
        public void LaunchDiscovery(Dictionary<String, Object> parameters)
        {
            if (m_Logger.IsInfoEnabled)
            {
                // Logging runs before any null check, so a null parameters dictionary throws here
                // when info logging is on. Each entry prints as its key/value pair.
                m_Logger.Info(GetType().Name
                    + " - Launches the discoverer with "
                    + String.Join(",", parameters.Cast<Object>().Where(n => n != null).Select(n => n.ToString()).ToArray())
                    + ".");
            }

            // A call made while a discovery is running is ignored without error, and
            // CreateDiscoverAction is not called, so bad parameters go unnoticed until the
            // discoverer is idle again.
            if (State == DiscovererState.NotDiscovering)
            {
                // Create the action or just an simple object necessary to discover device(s).
                DiscoverAction action = CreateDiscoverAction(parameters);

                //Start the worker.
                StartThreadWorker(action);
            }
        }

        /// <summary>
        /// Closes the discoverer.
        /// </summary>
        public void Close()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Closes the discoverer.");
            }

            //Stops the thread worker.
            if (State == DiscovererState.Discovering)
            {
                // Blocks the caller until the worker finishes, so Close can take as long as the
                // discovery duration.
                StopThreadWorker();
            }

            // Release the objects hold by the implemented ADiscoverer.
            CloseDiscoverer();
        }

        /// <summary>
        /// Create the discover action container in according with the specified parameters.
        /// </summary>
        /// <param name="parameters">Parameters used to discover device(s)</param>
        protected abstract DiscoverAction CreateDiscoverAction(Dictionary<String, Object> parameters);

        /// <summary>
        /// Release the implemented ADiscoverer.
        /// </summary>
        protected abstract void CloseDiscoverer();

        /// <summary>
        /// Starts the thread worker.
        /// </summary>
        /// <param name="action">The action to launch.</param>
        private void StartThreadWorker(DiscoverAction action)
        {
            // State is checked and set without a lock, so two threads calling LaunchDiscovery at
            // once may both pass this check.
            if (State == DiscovererState.NotDiscovering)
            {
                // Set before the thread starts, so a second launch made right after this one is
                // refused even before the worker runs.
                State = DiscovererState.Discovering;

                // A background thread does not keep the process alive, so closing the application
                // can end a discovery in mid-run.
                this.m_Worker = new Thread(LaunchDiscoverer)
                                     {
                                         Name = "Worker Discoverer",
                                         IsBackground = true
                                     };
                // New threads do not take the caller's culture on this framework, so it is copied
                // to keep formatting and resources the same as on the calling thread.
                m_Worker.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                m_Worker.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

                m_Worker.Start(action);
            }
        }

        /// <summary>
        /// Stops the thread worker.
        /// </summary>
        private void StopThreadWorker()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - Stops the thread m_Worker.");
            }
            // Joins a worker still alive; a background thread never reports exactly Running.
            if (m_Worker != null && m_Worker.IsAlive)
            {
                m_Worker.Join();
            }
        }

        /// <summary>
        /// The key of the parameter DiscoveryDuration.
        /// </summary>
        private const string KEY_PARAMETER_DISCOVERY_DURATION = "DiscoveryDuration";
        /// <summary>
        /// Returns the parameter DiscoveryDuration.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected TimeSpan GetDiscoveryDuration(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetDiscoveryDuration - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_DISCOVERY_DURATION)
                || parameters[KEY_PARAMETER_DISCOVERY_DURATION] == null
                || parameters[KEY_PARAMETER_DISCOVERY_DURATION].ToString() == String.Empty)
            {
                String message = GetType().Name + " - Method GetDiscoveryDuration - The parameter DiscoveryDuration is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_DISCOVERY_DURATION);
            }

            // An unboxing cast, so the value must be stored as a TimeSpan itself; a number or
            // string of seconds throws InvalidCastException.
            return (TimeSpan)parameters[KEY_PARAMETER_DISCOVERY_DURATION];
        }

        /// <summary>
        /// The key of the parameter MaximumDevices,
        /// </summary>
        private const string KEY_PARAMETER_MAXIMUM_DEVICES = "MaximumDevices";
        /// <summary>
        /// Returns the parameter MaximumDevices.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected int GetMaximumDevices(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetMaximumDevices - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_MAXIMUM_DEVICES)
                || parameters[KEY_PARAMETER_MAXIMUM_DEVICES] == null
                || parameters[KEY_PARAMETER_MAXIMUM_DEVICES].ToString() == String.Empty)
            {
                String message = GetType().Name + " - Method GetMaximumDevices - The parameter MaximumDevices is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_MAXIMUM_DEVICES);
            }

            // The value must be a boxed int; a long or a string such as "10" throws
            // InvalidCastException.
            return (int)parameters[KEY_PARAMETER_MAXIMUM_DEVICES];
        }

        /// <summary>
        /// The key of the parameter ContractType.
        /// </summary>
        private const string KEY_PARAMETER_CONTRACT_TYPE = "ContractType";
        /// <summary>
        /// Returns the parameter ContractType.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected XmlQualifiedName GetContractType(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetContractType - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_CONTRACT_TYPE)
                || parameters[KEY_PARAMETER_CONTRACT_TYPE] == null
                || parameters[KEY_PARAMETER_CONTRACT_TYPE].ToString() == String.Empty)
            {
                String message = GetType().Name + " - Method GetContractType - The parameter ContractType is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_CONTRACT_TYPE);
            }

            // A value that is present but holds another type throws InvalidCastException rather
            // than ArgumentException.
            return (XmlQualifiedName)parameters[KEY_PARAMETER_CONTRACT_TYPE];
        }

        /// <summary>
        /// The key of the parameter ManufacturerScopes.
        /// </summary>
        private const string KEY_PARAMETER_MANUFACTURER_SCOPES = "ManufacturerScopes";
        /// <summary>
        /// Returns the parameter ManufacturerScopes.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected IList<Uri> GetManufacturerScopes(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetManufacturerScopes - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_MANUFACTURER_SCOPES)
                || parameters[KEY_PARAMETER_MANUFACTURER_SCOPES] == null
                || parameters[KEY_PARAMETER_MANUFACTURER_SCOPES].ToString() == String.Empty)
            {
                String message = GetType().Name + " - Method GetManufacturerScopes - The parameter ManufacturerScopes is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_MANUFACTURER_SCOPES);
            }

            // The stored object must itself implement IList<Uri>; an array of Uri passes, but a
            // list of strings does not.
            return (IList<Uri>)parameters[KEY_PARAMETER_MANUFACTURER_SCOPES];
        }

        /// <summary>
        /// The key of the parameter UpnpType.
        /// </summary>
        private const string KEY_PARAMETER_UPNP_TYPE = "UpnpType";
        /// <summary>
        /// Returns the parameter UpnpType.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected IList<String> GetUpnpTypes(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetUpnpType - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_UPNP_TYPE)
                || parameters[KEY_PARAMETER_UPNP_TYPE] == null)
            {
                String message = GetType().Name + " - Method GetUpnpType - The parameter UpnpType is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_UPNP_TYPE);
            }

            return (IList<String>)parameters[KEY_PARAMETER_UPNP_TYPE];
        }

        /// <summary>
        /// The key of the parameter SecondaryDeviceType.
        /// </summary>
        private const string KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE = "SecondaryDeviceType";
        /// <summary>
        /// Returns the parameter SecondaryDeviceType.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected String GetUpnpSecondaryDeviceType(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetUpnpSecondaryDeviceType - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE)
                || parameters[KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE] == null)
            {
                String message = GetType().Name + " - Method GetUpnpSecondaryDeviceType - The parameter SecondaryDeviceType is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE);
            }

            return (String)parameters[KEY_PARAMETER_UPNP_SECONDARY_DEVICE_TYPE];
        }

        /// <summary>
        /// The key of the parameter Services.
        /// </summary>
        private const string KEY_PARAMETER_UPNP_SERVICES = "Services";
        /// <summary>
        /// Returns the parameter Services.
        /// </summary>
        /// <param name="parameters">The collection of parameters.</param>
        protected IList<String> GetUpnpServices(Dictionary<String, Object> parameters)
        {
            // Check nuller.
            if (parameters == null)
            {
                String message = GetType().Name + " - Method GetUpnpServices - The parameter 'parameters' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("parameters", "the parameter 'parameters' is null");
            }

            // Check existence the the parameter.
            if (!parameters.ContainsKey(KEY_PARAMETER_UPNP_SERVICES)
                || parameters[KEY_PARAMETER_UPNP_SERVICES] == null)
            {
                String message = GetType().Name + " - Method GetUpnpServices - The parameter Services is not informed.";
                m_Logger.Error(message);
                throw new ArgumentException("The parameter is not informed", KEY_PARAMETER_UPNP_SERVICES);
            }

            return (IList<String>)parameters[KEY_PARAMETER_UPNP_SERVICES];
        }

        /// <summary>
        /// Calls the event delegate DiscoveryOver.
        /// </summary>
        /// <param name="action">The action to assign to the event delegate.</param>
        private void FireDiscoveryOver(DiscoverAction action)
        {
            // Read and invoked without a local copy, so a handler removed on another thread
            // between the test and the call can cause a NullReferenceException. Handlers run on
            // the worker thread.
            if (DiscoveryOver != null)
                DiscoveryOver(action);
        }

        /// <summary>
        /// Calls the event delegate DiscoveryOver.
        /// </summary>
        /// <param name="action">The action corresponding to the event delegate.</param>
        /// <param name="message">The message corresponding to the event delegate (optional).</param>
        protected void SetDiscoveryOver(DiscoverAction action, String message)
        {
            // Check nuller.
            if (action == null)
            {
                String errorMessage = GetType().Name + " - Method SetDiscoveryOver - The parameter 'action' is null.";
                m_Logger.Error(errorMessage);
                throw new ArgumentNullException("action", "the parameter action is null");
            }

            // Reset before the event fires, so a handler can start a new discovery from inside
            // DiscoveryOver.
            this.State = DiscovererState.NotDiscovering;

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - The action {Id : " + action.Id +
                                                "}, {DiscoveredDevices : " + (action.DiscoveredDevices != null ? action.DiscoveredDevices.Count.ToString() : "null") +
                                                (!String.IsNullOrEmpty(message) ? " - " + message : String.Empty) + "} ] is done.");
            }

            FireDiscoveryOver(action);
        }
    }
}
