/*
 * Shows one hand badge service code of an alarm device, either as an interactive page reached by
 * navigation or as a printable view. Both entry points read the same keys (address, device ref
 * code, index, type, installation id, service code index) into fields. They then call Initialize,
 * which looks up the parent device, picks the matching service code and builds the information,
 * status and, when the device allows it, general child view models from a copy of it. Edits in the
 * general tab publish a device-updated event, and cleanup detaches that handler and cleans the
 * children.
 */
#region Using directives

using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels
{
    public class HandBadgeViewModel : CommonDeviceGenericViewModel
    {
        #region Fields

        /// <summary>
        /// Alarm system taken from the configuration service when parameters are read; if it is not
        /// an IAlarmSystemDeviceBo the cast yields null and Initialize builds no children.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        protected TypeDevice m_DeviceTypeSelected;
        protected Guid m_InstallationId;
        /// <summary>
        /// Zero-based index of the service code to show; it is matched against ServiceCodeIndex in
        /// Initialize and shown one-based in DeviceNumber.
        /// </summary>
        protected int m_ServiceCodeIndexSelected;
        private ILoadingService m_LoadingService;
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Entry found in the parent device's service code list; children never get this instance,
        /// only the copy made by CopyHandBadge.
        /// </summary>
        private AlarmSystemServiceCode m_CurrentHandBadge;
        /// <summary>
        /// Device at the selected address and type, cast to IDeviceWithServiceCodes; it is null
        /// when the device is missing or has no service codes.
        /// </summary>
        private IDeviceWithServiceCodes m_MotherDevice;
        private HandBadgeInformationsViewModel m_HandBadgeInformations;
        private HandBadgeStatusViewModel m_HandBadgeStatus;
        private HandBadgeGeneralViewModel m_HandBadgeGeneral;
        /// <summary>
        /// Only set on the printing path, as the one-based service code number.
        /// </summary>
        private string m_DeviceNumber;

        #endregion

        public HandBadgeInformationsViewModel HandBadgeInformations
        {
            get { return m_HandBadgeInformations; }
            set
            {
                // Unlike the other child properties, this compares with Equals, so an instance
                // that counts as equal to the current one is not stored and raises no
                // notification.
                if (!Equals(value, m_HandBadgeInformations))
                {
                    m_HandBadgeInformations = value;
                    RaisePropertyChanged(() => HandBadgeInformations);
                }
            }
        }

        public HandBadgeStatusViewModel HandBadgeStatus
        {
            get { return m_HandBadgeStatus; }
            set
            {
                if (m_HandBadgeStatus != value)
                {
                    m_HandBadgeStatus = value;
                    RaisePropertyChanged(() => HandBadgeStatus);
                }
            }
        }

        public HandBadgeGeneralViewModel HandBadgeGeneral
        {
            get { return m_HandBadgeGeneral; }
            set
            {
                if (m_HandBadgeGeneral != value)
                {
                    m_HandBadgeGeneral = value;
                    RaisePropertyChanged(() => HandBadgeGeneral);
                }
            }
        }

        public string DeviceNumber
        {
            get { return m_DeviceNumber; }
            set
            {
                if (m_DeviceNumber != value)
                {
                    m_DeviceNumber = value;
                    RaisePropertyChanged(() => DeviceNumber);
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Both services are required; a null one is logged as an exception and then rejected with
        /// ArgumentNullException.
        /// </summary>
        public HandBadgeViewModel(ILoadingService loadingService, IConfigurationService configurationService)
        {
            #region LoadingService

            if (loadingService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'loadingService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("loadingService", "The parameter 'loadingService' is null");
            }
            m_LoadingService = loadingService;

            #endregion

            #region ConfigurationService

            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            m_ConfigurationService = configurationService;
            #endregion
        }
        

        #endregion

        /// <summary>
        /// Reads every navigation parameter before loading, because the LoadDevice callback and
        /// ReloadInformationDevice both depend on these fields. Guid.Parse throws FormatException
        /// on a malformed installation id. Convert.ToInt32 gives 0 for a null string and throws on
        /// non-numeric text.
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                m_AddressInovaSelected = navigationContext.Parameters["addressinova"];
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);
                string deviceRefCode = navigationContext.Parameters["devicerefcode"];
                string deviceIndex = navigationContext.Parameters["deviceindex"];
                string deviceType = navigationContext.Parameters["devicetype"];
                m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);
                m_DeviceTypeSelected = MemoryAreaUtils.ConvertValueAsEnum<TypeDevice>(deviceType);
                string serviceCodeIndex = navigationContext.Parameters["servicecodeindex"];
                m_ServiceCodeIndexSelected = Convert.ToInt32(serviceCodeIndex);

                // Initialize runs from the callback so the device lookup happens only once
                // LoadDevice has done its work, and isPrinting is false for the interactive page.
                if (m_LoadingService != null)
                {
                    m_LoadingService.LoadDevice(m_DeviceTypeSelected, m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, () =>
                    {
                        Initialize(false);
                    });
                }
            }
        }

        /// <summary>
        /// Children are created only when every check passes: a service code with the selected
        /// index exists, it is flagged HandBadge, its Code is non-empty, and an alarm system is
        /// set. Otherwise the child properties keep whatever they held before. Each Initialize call
        /// resolves new children from the container.
        /// </summary>
        private void Initialize(bool isPrinting)
        {
            m_MotherDevice = m_ConfigurationService.GetDevice(m_AddressInovaSelected, m_DeviceTypeSelected) as IDeviceWithServiceCodes;
            if (m_MotherDevice != null)
            {
                m_CurrentHandBadge = m_MotherDevice.GetServiceCodes().FirstOrDefault(x => x.ServiceCodeIndex == m_ServiceCodeIndexSelected);
                if (m_CurrentHandBadge != null && m_CurrentHandBadge.HandBadge && !string.IsNullOrEmpty(m_CurrentHandBadge.Code) && m_MotherDevice != null && m_CurrentAlarmSystem != null)
                {
                    AlarmSystemServiceCode tmpHandBadge = this.CopyHandBadge();
                    // The title is the localized hand badge label, a space and the identification
                    // number in invariant culture, so an identification number of 12 gives the
                    // label followed by " 12".
                    DeviceName = LocalizationStrings.ServiceCodesHandbadge + " " + tmpHandBadge.IdentificationNumber.ToString(CultureInfo.InvariantCulture);
                    HandBadgeInformations = Container.Resolve<HandBadgeInformationsViewModel>();
                    HandBadgeInformations.Initialize(m_MotherDevice, tmpHandBadge,isPrinting);
                    HandBadgeStatus = Container.Resolve<HandBadgeStatusViewModel>();
                    HandBadgeStatus.Initialize(m_MotherDevice, tmpHandBadge, isPrinting);
                    // The general tab exists only for devices with extended hand badge display; it
                    // is the only child that gets the alarm system and the only one whose edits
                    // are tracked through ValueChanged.
                    if (m_MotherDevice.IsHandbadgeExtendedDisplay)
                    {
                        HandBadgeGeneral = Container.Resolve<HandBadgeGeneralViewModel>();
                        HandBadgeGeneral.Initialize(m_CurrentAlarmSystem, m_MotherDevice, tmpHandBadge);
                        HandBadgeGeneral.ValueChanged += OnValueChanged;
                        Tabs.Add(HandBadgeGeneral);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new AlarmSystemServiceCode from every property of the selected entry, so the
        /// children work on a separate object rather than the one from GetServiceCodes; it returns
        /// null when no entry was selected.
        /// </summary>
        private AlarmSystemServiceCode CopyHandBadge()
        {
            AlarmSystemServiceCode tmpRetVal = null;
            if (m_CurrentHandBadge != null)
            {
                tmpRetVal = new AlarmSystemServiceCode(m_CurrentHandBadge.ServiceCodeIndex,
                                                m_CurrentHandBadge.Code,
                                                m_CurrentHandBadge.AccessibleGroups,
                                                m_CurrentHandBadge.FirstFunctionKeys,
                                                m_CurrentHandBadge.SecondFunctionKeys,
                                                m_CurrentHandBadge.Activated,
                                                m_CurrentHandBadge.ProxyBadge,
                                                m_CurrentHandBadge.ServiceCode,
                                                m_CurrentHandBadge.HandBadge,
                                                m_CurrentHandBadge.HandBadgeTensionThreshold,
                                                m_CurrentHandBadge.UninitiatedTurningCode,
                                                m_CurrentHandBadge.DesynchronizedCode,
                                                m_CurrentHandBadge.IdentificationNumber,
                                                m_CurrentHandBadge.TurningCode,
                                                m_CurrentHandBadge.CryptedKey,
                                                m_CurrentHandBadge.FirstKeyGenericCode,
                                                m_CurrentHandBadge.SecondKeyGenericCode);
                m_CurrentHandBadge.Equals(tmpRetVal);
            }
            return tmpRetVal;
        }

        /// <summary>
        /// Called when the general tab reports a change; it announces the parent device as a tuple
        /// of its numeric type and its address, then marks this page as edited.
        /// </summary>
        void OnValueChanged(object source, object lastValue, object newValue)
        {
            EventAggregator.GetEvent<Braroren.Security.TwinLoad.Infrastructure.Events.DeviceUpdatedEvent>().Publish(Tuple.Create<int, string>((int)m_MotherDevice.Type, m_MotherDevice.AddressInova));
            IsEdited = true;
        }

        /// <summary>
        /// Rebuilds the page by navigating again to HandBadgeView with the same six keys
        /// OnNavigatedTo reads, so the new instance reselects the same device and service code.
        /// </summary>
        protected override void ReloadInformationDevice()
        {
            string tmpUri = string.Format(CultureInfo.CurrentCulture, "HandBadgeView?addressinova={0}&devicerefcode={1}&deviceindex={2}&devicetype={3}&installationid={4}&servicecodeindex={5}", m_AddressInovaSelected, m_DeviceRefCodeSelected, m_DeviceIndexSelected, m_DeviceTypeSelected, m_InstallationId,
                                          m_ServiceCodeIndexSelected);
            SendRelativeNavigationRequest("MainConfigurationRegion", tmpUri);
        }

        #region Cleanup

        /// <summary>
        /// The base cleanup runs first, then the children, before the services are dropped. After
        /// this the instance cannot be initialized again, since Initialize needs the configuration
        /// service.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            CleanupViewModelChilds();
            m_LoadingService = null;
            m_ConfigurationService = null;
            HandBadgeInformations = null;
            HandBadgeGeneral = null;
        }

        /// <summary>
        /// Cleans the children when leaving the page and unhooks the general tab's ValueChanged, so
        /// later changes there no longer publish updates; the child references themselves are kept.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            CleanupViewModelChilds();
        }

        private void CleanupViewModelChilds()
        {
            if (HandBadgeInformations != null)
            {
                HandBadgeInformations.Cleanup();
            }
            if (HandBadgeStatus != null)
            {
                HandBadgeStatus.Cleanup();
            }
            if (HandBadgeGeneral != null)
            {
                HandBadgeGeneral.ValueChanged -= OnValueChanged;
                HandBadgeGeneral.Cleanup();
            }
            
        }
        #endregion

        /// <summary>
        /// The IsPrinting guard makes this run only once per instance. Unlike OnNavigatedTo, it
        /// initializes synchronously and passes isPrinting true to the children.
        /// </summary>
        public override void SetAsPrintableViewModel(System.Collections.Generic.IDictionary<string, string> parameters)
        {
            if (!IsPrinting)
            {
                m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
                m_AddressInovaSelected = parameters["addressinova"];
                m_InstallationId = Guid.Parse(parameters["installationid"]);
                string deviceRefCode = parameters["devicerefcode"];
                string deviceIndex = parameters["deviceindex"];
                string deviceType = parameters["devicetype"];
                m_DeviceRefCodeSelected = Convert.ToInt32(deviceRefCode);
                m_DeviceIndexSelected = Convert.ToInt32(deviceIndex);
                m_DeviceTypeSelected = MemoryAreaUtils.ConvertValueAsEnum<TypeDevice>(deviceType);
                string serviceCodeIndex = parameters["servicecodeindex"];
                m_ServiceCodeIndexSelected = Convert.ToInt32(serviceCodeIndex);

                // If the device is not yet in the configuration, ConsultDevice is asked for it
                // first so that GetDevice inside Initialize can find it.
                if(m_ConfigurationService?.GetDevice(m_AddressInovaSelected, m_DeviceTypeSelected) == null)
                {
                    m_ConfigurationService?.ConsultDevice(m_AddressInovaSelected, m_DeviceRefCodeSelected,
                        m_DeviceIndexSelected, m_DeviceTypeSelected);
                    
                }
                Initialize(true);
                // The zero-based index is shown one-based, so servicecodeindex 0 displays as "1".
                DeviceNumber = (m_ServiceCodeIndexSelected + 1).ToString(CultureInfo.InvariantCulture);
                IsPrinting = true;
            }
        }
    }
}
