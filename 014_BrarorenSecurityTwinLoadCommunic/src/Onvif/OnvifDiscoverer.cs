/*
 * Runs ONVIF device discovery for the base discoverer. CreateDiscoverAction turns the parameter
 * dictionary into an OnvifDiscoverAction, and LaunchDiscoverer takes that action and queries a
 * lazily created OnvifDiscoveryManager once per manufacturer scope. The returned cameras are
 * converted, de-duplicated, stored on the action and handed to SetDiscoveryOver. Failures are
 * logged and also end in SetDiscoveryOver, carrying the exception message instead of devices.
 * Dispose releases the manager only if one was ever created.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Communication.Concrete.Onvif;
using Braroren.Security.TwinLoad.Communication.Generic.Discoverer;

#endregion

namespace Braroren.Security.TwinLoad.Communication.Generic.Discoverer.Onvif
{
    internal class OnvifDiscoverer : ADiscoverer, IDisposable
    {
        #region Constructors and Destructor

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The manager is disposed only on an explicit Dispose call (disposing true), and only
        /// while m_Disposed is still false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                // Reads the field rather than the OnvifDiscoveryManager property, so disposing
                // never creates a manager just to dispose it.
                if (disposing && m_OnvifDiscoveryManager != null)
                {
                    m_OnvifDiscoveryManager.Dispose();
                }
            }

            m_Disposed = true;
        }

        #endregion

        #region Attributes and Properties

        private OnvifDiscoveryManager m_OnvifDiscoveryManager;

        /// <summary>
        /// Creates the manager on first access and reuses it for every later scope and launch.
        /// </summary>
        private OnvifDiscoveryManager OnvifDiscoveryManager
        {
            get { return m_OnvifDiscoveryManager ?? (m_OnvifDiscoveryManager = new OnvifDiscoveryManager()); }
        }

        private bool m_Disposed;

        public override DiscovererType Type
        {
            get { return DiscovererType.ONVIF; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Receives the action as Object and requires an OnvifDiscoverAction; anything else,
        /// including null, is rejected with ArgumentNullException before any discovery runs.
        /// </summary>
        protected override void LaunchDiscoverer(Object discoveryAction)
        {
          
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchDiscoverer called.");
            }

            var action = discoveryAction as OnvifDiscoverAction;

         
            if (action == null)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - The parameter 'discoveryAction' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("discoveryAction", "The parameter 'discoveryAction' is null");
            }

            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchDiscoverer Action.");
                m_Logger.Info("Action [ {Id : " + action.Id + "}, {DiscoveryDuration : " + action.DiscoveryDuration + "}, {MaximumDevices : " + action.MaximumDevices + "}.");
            }

          
            // Exceptions raised during discovery, including the ArgumentNullException for null
            // ManufacturerScopes, are logged and reported through SetDiscoveryOver with their
            // message rather than propagated.
            try
            {
                LaunchesOnvifDeviceDiscovery(action);
            }
            catch (ArgumentNullException e)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An argument null exception occurs: " + e.Message;
                m_Logger.Error(message, e);
                SetDiscoveryOver(action, e.Message);
            }
            catch (OnvifException e)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An ONVIF exception occurs.";
                m_Logger.Error(message, e);
                SetDiscoveryOver(action, e.Message);
            }
            catch (Exception e)
            {
                string message = GetType().Name + " - Method LaunchDiscoverer - An exception occurs.";
                m_Logger.Error(message, e);
                SetDiscoveryOver(action, e.Message);
            }
        }

        protected override DiscoverAction CreateDiscoverAction(Dictionary<string, Object> parameters)
        {
            return new OnvifDiscoverAction(GetDiscoveryDuration(parameters), GetMaximumDevices(parameters), GetContractType(parameters), GetManufacturerScopes(parameters));
        }

        protected override void CloseDiscoverer()
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - CloseDiscoverer called.");
            }
        }

        /// <summary>
        /// Runs one query per manufacturer scope with the same duration, maximum and contract type,
        /// so MaximumDevices limits each query, not the merged result.
        /// </summary>
        private void LaunchesOnvifDeviceDiscovery(OnvifDiscoverAction action)
        {
            if (m_Logger.IsInfoEnabled)
            {
                m_Logger.Info(GetType().Name + " - LaunchesOnvifDeviceDiscovery called.");
            }

            if (action == null)
            {
                string message = GetType().Name + " - Method LaunchesOnvifDeviceDiscovery - The parameter 'action' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("action", "The parameter 'action' is null");
            }

            if (action.ManufacturerScopes == null)
            {
                string message = GetType().Name + " - Method LaunchesOnvifDeviceDiscovery - The parameter 'action.ManufacturerScopes' is null.";
                m_Logger.Error(message);
                throw new ArgumentNullException("action.ManufacturerScopes", "The parameter 'action.ManufacturerScopes' is null");
            }

            // Only OnvifException is handled here; other exceptions reach the catch blocks in
            // LaunchDiscoverer.
            try
            {
                IList<DiscoveredDevice> discoveredDevices = new List<DiscoveredDevice>();

                // An empty scope list performs no query and still reports an empty device list.
                foreach (Uri scope in action.ManufacturerScopes)
                {
                    IList<OnvifCameraDevice> onvifDevices = OnvifDiscoveryManager.LaunchesOnvifDeviceDiscovery(action.DiscoveryDuration,
                                                                                                               action.MaximumDevices,
                                                                                                               action.ContractType,
                                                                                                               scope);
                    if (onvifDevices != null)
                    {
                        foreach (OnvifCameraDevice onvifCameraDevice in onvifDevices)
                        {
                            DiscoveredDevice convertedDevice = ConvertOnvifCameraDeviceToDiscoveredDevice(onvifCameraDevice);
                            if (convertedDevice != null)
                            {
                                // True when an equal device is already collected, so a camera
                                // answering for two scopes is added once.
                                var cameraIsNotFind = discoveredDevices.Any(x => camerasAreEquals(x, convertedDevice));
                                if (!cameraIsNotFind)
                                {
                                    discoveredDevices.Add(convertedDevice);
                                }
                            }
                        }
                    }
                }

                // Devices are attached before SetDiscoveryOver is called with a null message on
                // success.
                action.DiscoveredDevices = discoveredDevices;
                SetDiscoveryOver(action, null);
            }
            catch (OnvifException e)
            {
                string message = GetType().Name + " - Method LaunchesOnvifDeviceDiscovery - An ONVIF exception occurs.";
                m_Logger.Error(message, e);
                SetDiscoveryOver(action, e.Message);
            }
        }

        /// <summary>
        /// Devices match only when both Uuid and SerialNumber are equal: the same Uuid with serials
        /// "A" and "B" counts as two devices. String.Equals treats two null serials as equal.
        /// </summary>
        bool camerasAreEquals(DiscoveredDevice x, DiscoveredDevice convertedDevice)
        {
            var test1 = x.Uuid.Equals(convertedDevice.Uuid);
            var test2 = String.Equals(x.SerialNumber, convertedDevice.SerialNumber);
            return (test1 && test2);
        }

        /// <summary>
        /// Copies the camera fields into a DiscoveredDevice tagged ONVIF; a null camera yields
        /// null, which the caller skips.
        /// </summary>
        private static DiscoveredDevice ConvertOnvifCameraDeviceToDiscoveredDevice(OnvifCameraDevice onvifCameraDevice)
        {
            DiscoveredDevice discoveredDevice = null;

            if (onvifCameraDevice != null)
            {
                discoveredDevice = new DiscoveredDevice(onvifCameraDevice.Uuid,
                                               onvifCameraDevice.IpAddress,
                                               onvifCameraDevice.Port,
                                               onvifCameraDevice.Manufacturer,
                                               onvifCameraDevice.Reference,
                                               onvifCameraDevice.SerialNumber,
                                               DiscovererType.ONVIF);
            }

            return discoveredDevice;
        }

        #endregion
    }
}
