using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Transmittor;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject.MemoryArea.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels
{
    /// <summary>
    /// View model for Transmittor codes
    /// </summary>
    public class TransmittorCodesViewModel : CommonDeviceViewModel
    {
        #region Private Attributes

        /// <summary>
        /// This service provide the ability to launch
        /// the process of transfer of access codes
        /// </summary>
        private ILaunchingTransferAccessCodesService m_LaunchingTransferAccessCodesService;

        /// <summary>
        /// The view model of the popup for the transferAccessCodes
        /// </summary>
        private TransferAccessCodesSelectionViewModel m_TransferAccessCodesSelectionViewModel;

        /// <summary>
        /// The transmittor business object
        /// </summary>
        protected ITransmittorDeviceBo m_Transmittor;

        /// <summary>
        /// The view model of the numeric up and down for the code length
        /// </summary>
        private NumericUpDownViewModel m_CodeLengthViewModel;

        /// <summary>
        /// A boolean to indicate with the lengh parameter for the Transmittor must be visible
        /// </summary>
        private bool m_AccessCodesLengthIsVisible;

        /// <summary>
        /// save the number of characters by code
        /// </summary>
        private int m_CodeLength;

        /// <summary>
        /// Contains the already used password
        /// </summary>
        private IList<string> m_AlreadyUsedPasswords;

        /// <summary>
        /// A boolean to indicate if the value changes are comme from the business object or not
        /// </summary>
        private bool m_IsReloading;

        /// <summary>
        /// The list of the codes
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_Codes;

        /// <summary>
        /// Command to launch the transfer access code view
        /// </summary>
        private DelegateCommand m_TransferAccessCodesCommand;

        /// <summary>
        /// Boolean to know if we're in connected mode
        /// </summary>
        private bool m_IsConnectedMode;

        /// <summary>
        /// Token of the DeviceUpdatedEvent CompositePresentationEvent
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_DeviceUpdatedToken;

        /// <summary>
        /// Token of the InstallationActionEvent CompositePresentationEvent
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_InstallationActionToken;

        /// <summary>
        /// Boolean to know if we're in modification state
        /// </summary>
        private bool m_IsEdited;

        /// <summary>
        /// A private copy of the list of codes in connection mode
        /// </summary>
        private IDictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel> m_ConnectionCodes;
        #endregion

        #region Public Attributes

        /// <summary>
        /// Get a boolean if the lemgth parameter for the Transmittor must be visible or not
        /// </summary>
        public bool AccessCodesLengthIsVisible
        {
            get
            {
                return m_AccessCodesLengthIsVisible;
            }
            set
            {
                if(m_AccessCodesLengthIsVisible != value)
                {
                    m_AccessCodesLengthIsVisible = value;
                    RaisePropertyChanged(() => AccessCodesLengthIsVisible);
                }
            }
        }

        ///<summary>
        /// A collection of all the parameters
        /// and their respective details for this transmitter device's configuration
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Parameters { get; private set; }
        
        /// <summary>
        /// A collection of all the codes
        /// </summary>
        public IList<BaseConfigurationParameterViewModel> Codes { get; private set; }

        /// <summary>
        /// Method called whenever the Value has changed for any property
        /// </summary>
        public ValueChangedDelegate ValueChanged { get; set; }

        /// <summary>
        /// Boolean to know if we're in connected mode
        /// </summary>
        public bool IsConnectedMode
        {
            get
            {
                return m_IsConnectedMode;
            }

            set
            {
                if (m_IsConnectedMode != value)
                {
                    m_IsConnectedMode = value;
                    RaisePropertyChanged(() => IsConnectedMode);
                }
            }
        }

        /// <summary>
        /// Command used to launch the transfer access code
        /// </summary>
        public DelegateCommand TransferAccessCodesCommand
        {
            get
            {
                if (m_TransferAccessCodesCommand == null)
                {
                    m_TransferAccessCodesCommand = new DelegateCommand(OnLaunchTransferAccessCodes);
                }

                return m_TransferAccessCodesCommand;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="launchingTransferAccessCodesService">A service to launch the module with a specific configuration requested</param>
        public TransmittorCodesViewModel(ILaunchingTransferAccessCodesService launchingTransferAccessCodesService)
        {
            if (launchingTransferAccessCodesService == null)
            {
                var msg = GetType().Name + " - Constructor TransmittorCodesViewModel - The parameter 'launchingTransferAccessCodesService' is null.";
                Logger.Log(msg, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.Medium);
                throw new ArgumentNullException("launchingTransferAccessCodesService",
                    "The parameter 'launchingTransferAccessCodesService' is null");
            }

            m_LaunchingTransferAccessCodesService = launchingTransferAccessCodesService;

            Parameters = new ObservableCollection<BaseConfigurationParameterViewModel>();
            Codes = new ObservableCollection<BaseConfigurationParameterViewModel>();
            m_ConnectionCodes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            m_Codes = new Dictionary<AccessCodeTypes, AlarmSystemAccessCodeParameterViewModel>();
            m_AlreadyUsedPasswords = new List<string>();

            m_DeviceUpdatedToken = EventAggregator.GetEvent<DeviceUpdatedEvent>().Subscribe(OnDeviceUpdatedEvent);
            m_InstallationActionToken =
                EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionEvent);
            
        }
        #endregion

        #region TransmittorViewModel implementation

        /// <summary>
        /// Initialize the view model with the business object of the Transmittor device
        /// </summary>
        /// <param name="transmittor">The relative business object</param>
        public void Initialize(ITransmittorDeviceBo transmittor)
        {
            m_Transmittor = transmittor;

            var isConnected = CheckIfIsConnectedMode();

            if (m_Transmittor != null)
            {
                // The length field is shown only when the device reports a nonzero visibility for
                // AccessCodesLength; when it is hidden, m_CodeLengthViewModel stays null, and
                // every later use of it checks for null.
                AccessCodesLengthIsVisible = m_Transmittor.GetParameterVisibility<byte>(x => x.AccessCodesLength) != 0;

                if (AccessCodesLengthIsVisible)
                {
                    m_CodeLengthViewModel = new NumericUpDownViewModel(LocalizationStrings.CodeLength,
                                                                  LocalizationStrings.CodeLengthDescription,
                                                                  m_Transmittor.AccessCodesLength,
                                                                  decimal.One,
                                                                  m_Transmittor.AccessCodesLengthMin(),
                                                                  m_Transmittor.AccessCodesLengthMax(),
                                                                  0);

                    // The length editor can be changed only in connected mode; SetConnectionMode
                    // further down may also disable it when the device is not loaded.
                    m_CodeLengthViewModel.IsEnabled = isConnected;

                    m_CodeLengthViewModel.AccessCodeValueChanged += AccessCodeLengthChanged;

                    Parameters.Add(m_CodeLengthViewModel);
                }

                // The code length must be stored before the code view models are created, because
                // each one is built with m_CodeLength as its character count.
                m_CodeLength = m_Transmittor.AccessCodesLength;

                // The order of these calls fixes the display order in Codes. Each access code type
                // may be added only once, since m_Codes and m_ConnectionCodes throw on a duplicate
                // key.
                CreateAccessCodeParameterViewModel(AccessCodeTypes.Master, isConnected, LocalizationStrings.MasterCode, LocalizationStrings.MasterCodeDescription);
                CreateAccessCodeParameterViewModel(AccessCodeTypes.Installer, isConnected, LocalizationStrings.InstallerCode, LocalizationStrings.InstallerCodeDescription);
                CreateAccessCodeParameterViewModel(AccessCodeTypes.MonitoringOperator, isConnected, LocalizationStrings.MonitoringOperatorCode, LocalizationStrings.MonitoringOperatorCodeDescription);
                CreateAccessCodeParameterViewModel(AccessCodeTypes.Video, isConnected, LocalizationStrings.VideoCode, LocalizationStrings.VideoCodeDescription);

                // Runs after all four codes exist, so that every code receives the values of all
                // the others as forbidden passwords, including its own current value.
                SetInvalidPasswords();

                // Must follow the creation of the codes: the length editor stays enabled only
                // while every code still equals its device default for the current length.
                CheckIsDefaultAccessCodes();

            }
            
            // Runs after the editors are built, so that in offline mode, or when the device is not
            // loaded, it can disable them all in one pass.
            SetConnectionMode();

            // BeginEdit snapshots the current values so that Cancel can restore them; the handlers
            // are attached afterwards, so building the screen does not report a change to the
            // parent.
            Parameters.ToList().ForEach(x =>
                {
                    x.BeginEdit();
                    x.ValueChanged += OnValueChanged;
                });

            Codes.ToList().ForEach(x =>
            {
                x.BeginEdit();
                x.ValueChanged += OnValueChanged;
            });
        }

        /// <summary>
        /// Method to set the connection mode
        /// </summary>
        private void SetConnectionMode()
        {
            // Editing needs three things: a live connection, a transmitter business object and a
            // device whose data has been loaded. If any is missing, everything is read-only.
            IsConnectedMode = CheckIfIsConnectedMode() && m_Transmittor != null && m_Transmittor.Loaded;

            if (!IsConnectedMode)
            {
                // In connected mode the enabled state set per control at creation is kept; this
                // loop only ever disables.
                Parameters.ToList().ForEach(x => { x.IsEnabled = IsConnectedMode; });

                Codes.ToList().ForEach(x => { x.IsEnabled = IsConnectedMode; });
            }
        }


        /// <summary>
        /// Set the invalid passwords of each code in function of this one
        /// </summary>
        private void SetInvalidPasswords()
        {
            //define the password already used by other attribute to each code
            foreach (var code in m_ConnectionCodes)
            {
                //add in each code the password of the others
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.Value.AddInvalidPassword(x); });
            }
        }

        /// <summary>
        /// Method to create AccessCodeParameterViewModel
        /// </summary>
        /// <param name="accessCodeType">The type of access code</param>
        /// <param name="isConnectedMode">Boolean to know if we're in connected mode</param>
        /// <param name="title">The title of the access code</param>
        /// <param name="description">The description of the access code</param>
        private void CreateAccessCodeParameterViewModel(AccessCodeTypes accessCodeType, bool isConnectedMode, 
                                                        string title, string description)
        {
            // The device's current value is also recorded in m_AlreadyUsedPasswords, so no other
            // code can be set to the same value.
            var codeDevice = m_Transmittor.GetAccessCode(accessCodeType); //get the access code of the device
            var accessCode = new AlarmSystemAccessCodeParameterViewModel(title,
                                                                         description,
                                                                         codeDevice,
                                                                         m_CodeLength,
                                                                         !CheckUserTypeConnection(accessCodeType),
                                                                         isConnectedMode,
                                                                         m_Transmittor.AccessCodesLengthMax());
            Codes.Add(accessCode);
            m_Codes.Add(accessCodeType, accessCode);//we only need to the listen the access code in connection mode
            m_AlreadyUsedPasswords.Add(codeDevice); //add the password in the already used password list
            accessCode.OnCodeChanged += CodeChangedHandler; //register to be listened by the code changed to update the other access code

            m_ConnectionCodes.Add(accessCodeType, accessCode); //add the accesscode to the connection code list
        }

        /// <summary>
        /// Check the the connection type is enough to modify the specific access code
        /// </summary>
        /// <param name="accessCodeTypes">The access code type to check</param>
        /// <returns>TRUE if the connection type is enough to modify the access code</returns>
        private bool CheckUserTypeConnection(AccessCodeTypes accessCodeTypes)
        {
            var userTypeConnection = false;

            // Offline there is no connected user, so no code counts as editable by the user type.
            // The Video code is never matched by any case.
            if (CheckIfIsConnectedMode())
            {
                switch (m_CommunicationService.UserTypeConnected)
                {
                        case CommunicationUserType.Master:
                            if(accessCodeTypes == AccessCodeTypes.Master)
                        {
                            userTypeConnection = true;
                        }
                            break;
                        case CommunicationUserType.Installer:
                            if(accessCodeTypes == AccessCodeTypes.Installer)
                        {
                            userTypeConnection = true;
                        }
                            break;
                        case CommunicationUserType.MonitoringOperator:
                        if (accessCodeTypes == AccessCodeTypes.MonitoringOperator)
                        {
                            userTypeConnection = true;
                        }
                            break;
                }
            }

            return userTypeConnection;
        }

        /// <summary>
        /// Check if the code has all around the same code, if it is this others may be change depending on the code length
        /// </summary>
        private void CheckIsDefaultAccessCodes()
        {
            // Enabled first, then disabled on the first code that differs from its default; with
            // no codes, the editor stays enabled.
            if (m_CodeLengthViewModel != null)
            {
                m_CodeLengthViewModel.Enable();
            }
            
            foreach (var code in m_ConnectionCodes)
            {
                // The default depends on both the code type and the length. Changing the length is
                // allowed only while no code has been customised, because a length change
                // overwrites every code with its default.
                var defaultLength = m_Transmittor.GetAccessCodeDefault(code.Key, m_CodeLength);

                if (!code.Value.CodeEditor.CurrentValue.Equals(defaultLength))
                {
                    if (m_CodeLengthViewModel != null)
                    {
                        m_CodeLengthViewModel.Disable();    
                    }
                    break;
                }
            }
            
        }

        /// <summary>
        /// Change the passwords already used in the codes
        /// </summary>
        private void ChangeAlreadyUsedPasswords()
        {
            //remove the invalid password in each list
            foreach (var code in m_ConnectionCodes)
            {
                // All of the old forbidden values are removed before the list is rebuilt. The list
                // itself is not cleared here, so earlier values stay in it and are added back in
                // SetInvalidPasswords.
                m_AlreadyUsedPasswords.ToList().ForEach(x => { code.Value.RemoveInvalidPassword(x); });
            }

            //the current password must now be in the list of the invalid password list
            foreach (var code in m_ConnectionCodes)
            {
                // The current values, which after a length change are the new defaults, become
                // forbidden for the other codes.
                m_AlreadyUsedPasswords.Add(code.Value.CodeEditor.CurrentValue);
            }

            SetInvalidPasswords();
        }

        /// <summary>
        /// Change all the different access code with lenght specifed in the value
        /// </summary>
        /// <param name="newValue">The new value of code length</param>
        private void UpdateLenghtOfAllAccessCodes(string newValue)
        {
            //parse the value
            var intValue = Int32.Parse(newValue, CultureInfo.InvariantCulture);

            //change the length effectivly depending on the configuration of the device's limits
            if (intValue <= m_Transmittor.AccessCodesLengthMax() &&
                intValue >= m_Transmittor.AccessCodesLengthMin())
            {
                //save the new code length
                m_CodeLength = intValue;

                //put the good lenght for every code and old value to new one
                foreach (var code in m_ConnectionCodes)
                {
                    // The character count is set first so that the editor accepts a default of the
                    // new length. The verification value is set to the same default so the
                    // confirmation field matches.
                    code.Value.CodeEditor.CharacterNumber = intValue;
                    code.Value.CodeEditor.CurrentValue = m_Transmittor.GetAccessCodeDefault(code.Key, intValue);
                    code.Value.CodeEditor.VerificationValue = m_Transmittor.GetAccessCodeDefault(code.Key, intValue);
                }
            }
        }

        /// <summary>
        /// Set the informations to the business object
        /// </summary>
        private void SetCodes()
        {
            foreach (var code in m_Codes)
            {
                // Only the business object is written here; when this reaches the device depends
                // on code outside this class.
                m_Transmittor.SetAccessCode(code.Key, code.Value.CodeEditor.CurrentValue);
            }
        }

        /// <summary>
        /// Method called when the access code transfer is being started
        /// </summary>
        private void OnLaunchTransferAccessCodes()
        {
            if (m_LaunchingTransferAccessCodesService != null)
            {
                // Any earlier selection popup's view model is cleaned up before a new one may be
                // resolved, even when the transfer is then refused.
                if (m_TransferAccessCodesSelectionViewModel != null)
                {
                    m_TransferAccessCodesSelectionViewModel.Cleanup();
                }

                // Transfer is refused while the device is marked as edited, because it would copy
                // codes that are not yet saved. Saving or restoring the installation clears this
                // flag through OnInstallationActionEvent.
                if (m_IsEdited)
                {
                    DialogService.ShowWarning(LocalizationStrings.TransferAccessCodesSelectionPopupTitle,
                                      LocalizationStrings.TransferAccessCodesSelectionPopupIsEdited, null);
                }
                else
                {
                    // The "type" and "addressInova" overrides must match the constructor parameter
                    // names of TransferAccessCodesSelectionViewModel, or Unity will not apply
                    // them.
                    m_TransferAccessCodesSelectionViewModel = Container.Resolve<TransferAccessCodesSelectionViewModel>(
                        new ParameterOverride("type", TypeDevice.TT),
                        new ParameterOverride("addressInova",
                                              m_LaunchingTransferAccessCodesService.
                                                  GetCorrespondingAddressInovaDevice(m_Transmittor.DeviceIndex,
                                                                                     TypeDevice.TT)));

                    DialogService.ShowModuleDialog(LocalizationStrings.TransferAccessCodesSelectionPopupTitle,
                                                   "TransferAccessCodesSelectionView",
                                                   OnTransferAccessCodesSelectionPopupClosed,
                                                   m_TransferAccessCodesSelectionViewModel);
                }
            }
        }

        /// <summary>
        /// Method called when transferAccessCodes's popup is closed
        /// </summary>
        /// <param name="result">The done action buttonn in the expander popup</param>
        private void OnTransferAccessCodesSelectionPopupClosed(CustomDialogResult result)
        {
            // Cancel, a missing view model or an empty device list all end silently, without any
            // transfer.
            if (result == CustomDialogResult.Ok &&
                m_TransferAccessCodesSelectionViewModel != null &&
                m_TransferAccessCodesSelectionViewModel.DevicesFound != null)
            {
                //at minimum one device must be chosen
                if (m_TransferAccessCodesSelectionViewModel.DevicesFound.Any(x => x.IsChecked))
                {
                    DialogService.ShowYesNo(LocalizationStrings.TransferAccessCodesSelectionPopupTitle,
                                        LocalizationStrings.TransferAccessCodesWarningContentPopup,
                                        (customDialogButton) =>
                                        {
                                            if (customDialogButton == CustomDialogResult.Yes)
                                            {
                                                //start the transfer
                                                var selectedDevices = m_TransferAccessCodesSelectionViewModel.DevicesFound.Where(x => x.IsChecked && x.DevicePresented != null).Select(x => x.DevicePresented).ToList();
                                                    
                                                // When badges are needed, the transfer starts after
                                                // the information dialog closes, whatever button
                                                // closes it.
                                                if (CheckWarningAboutHandBadgesRequired(selectedDevices))
                                                {
                                                    DialogService.ShowInformation(LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesTitlePopup, 
                                                        LocalizationStrings.TransferAccessCodesWarningAboutHandBadgesPopup, 
                                                        (customDialogButton2) =>
                                                        {
                                                            OnTransferAccessCodesLaunching(selectedDevices);
                                                        });
                                                    
                                                }
                                                else
                                                {
                                                    OnTransferAccessCodesLaunching(selectedDevices);
                                                }
                                            }
                                        });
                }
            }
        }

        /// <summary>
        /// Launch the transfer access code
        /// </summary>
        /// <param name="selectedDevices">The device selected</param>
        private void OnTransferAccessCodesLaunching(IList<DeviceBo> selectedDevices)
        {
            if (selectedDevices != null && selectedDevices.Any())
            {
                // Each destination is the device's address paired with its own type, because the
                // address lookup depends on both the index and the type.
                IList<Tuple<string, TypeDevice>> destinations = new List<Tuple<string, TypeDevice>>();

                foreach (var deviceBo in selectedDevices)
                {
                    destinations.Add(new Tuple<string, TypeDevice>(
                                         m_LaunchingTransferAccessCodesService.
                                             GetCorrespondingAddressInovaDevice(deviceBo.DeviceIndex,
                                                                                deviceBo.Type),
                                         deviceBo.Type));
                }

                // The source of the transfer is always this transmitter, identified by its own
                // address and the Transmitter type.
                m_LaunchingTransferAccessCodesService.LaunchTransferAccessCodes(
                    m_LaunchingTransferAccessCodesService.GetCorrespondingAddressInovaDevice(
                        m_Transmittor.DeviceIndex,
                        TypeDevice.TT),
                    TypeDevice.TT,
                    destinations);
            }
        }

        /// <summary>
        /// Check if a warning has to be show when the transfer of access code is finished
        /// </summary>
        /// <param name="selectedDevices">The target devices</param>
        /// <returns>True if a warning has to be show</returns>
        private bool CheckWarningAboutHandBadgesRequired(IList<DeviceBo> selectedDevices)
        {
            bool result = false;

            if (selectedDevices != null && selectedDevices.Any())
            {
                
                foreach (var deviceBo in selectedDevices)
                {
                    
                    // Only devices that expose service codes can require badges; other devices
                    // never trigger the warning.
                    var deviceWithServiceCode = deviceBo as IDeviceWithServiceCodes;

                    if(deviceWithServiceCode != null)
                    {
                        // An empty or null service code is ignored, even if HandBadge is set on
                        // it.
                        if (deviceWithServiceCode.GetServiceCodes().Any(x => x.HandBadge && !string.IsNullOrEmpty(x.Code))) //one service code with a code must have its property HandBadge set to TRUE
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Called when the DeviceUpdatedEvent is raised
        /// </summary>
        /// <param name="deviceChanged">Tuple with the corresponding type device and address Inova</param>
        protected void OnDeviceUpdatedEvent(Tuple<int, string> deviceChanged)
        {
            // The event carries the device type as an int and its address; both must match this
            // transmitter.
            if (m_Transmittor != null &&
                (int)m_Transmittor.Type == deviceChanged.Item1 && // Transmittor 207 or others
                m_Transmittor.AddressInova == deviceChanged.Item2)
            {
                m_IsEdited = true;
            }
        }

        /// <summary>
        /// Called when the InstallationActionEvent is raised
        /// </summary>
        /// <param name="installationAction">The InstallationAction raised</param>
        protected void OnInstallationActionEvent(InstallationAction installationAction)
        {
            if(m_Transmittor != null && (installationAction == InstallationAction.Save || installationAction == InstallationAction.Restore))
            {
                //Take the management of modified devices in the archive
                m_IsEdited = m_Transmittor.IsEdited;
            }
        }

        /// <summary>
        /// Method to validate if the control is the correct state
        /// </summary>
        public override void Validate()
        {
            // Both collections must be valid; the second test is skipped once the first fails.
            m_ValidationSucceed = TestIsValid(Parameters) && TestIsValid(Codes);
        }

        /// <summary>
        /// Method called before the delete of the object
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            Parameters.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // The length editor's AccessCodeValueChanged handler is removed and the reference
            // dropped.
            if (m_CodeLengthViewModel != null)
            {
                //unregister the event
                m_CodeLengthViewModel.AccessCodeValueChanged -= AccessCodeLengthChanged;
                m_CodeLengthViewModel = null;
            }

            // The OnCodeChanged handlers are removed for all codes. m_ConnectionCodes holds the
            // same objects as Codes, so each code is visited once here and once below.
            m_ConnectionCodes.ToList().ForEach(x =>
            {
                var accessCode = x.Value;
                accessCode.OnCodeChanged -= CodeChangedHandler; //unregister to the code changed function
            });

            Codes.ToList().ForEach(x =>
            {
                x.ValueChanged -= OnValueChanged;
                x.Cleanup();
            });

            // Unsubscribing from the aggregator events stops calls from reaching a view model that
            // has been cleaned up.
            if (m_DeviceUpdatedToken != null)
            {
                EventAggregator.GetEvent<DeviceUpdatedEvent>().Unsubscribe(m_DeviceUpdatedToken);
            }

            if (m_InstallationActionToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionToken);
            }
        }

        /// <summary>
        /// Set the control to use the print view
        /// </summary>
        /// <param name="parameters">Additions parameters for the print</param>
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // Runs only once; a second call while already printing changes nothing.
            if (!IsPrinting)
            {
                if (Parameters != null)
                {
                    Parameters.ToList().ForEach(x =>
                        {
                            if (x != null)
                            {
                                x.IsEnabled = false;
                                x.SetAsPrintableViewModel(parameters);
                            }
                        });
                }

                if (Codes != null)
                {
                    Codes.ToList().ForEach(x =>
                    {
                        if (x != null)
                        {
                            x.IsEnabled = false;
                            x.SetAsPrintableViewModel(parameters);
                        }
                    });
                }

                IsPrinting = true;
            }
        }

        /// <summary>
        /// Called when the Culture changed in the UICultureChangedEvent
        /// </summary>
        /// <param name="cultureInfo">Culture information</param>
        protected override void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // UpdateDefaultsLabels also receives m_CodeLengthViewModel when it is null, that is,
            // when the length field is hidden.
            UpdateDefaultsLabels(m_CodeLengthViewModel, LocalizationStrings.CodeLength,
                                 LocalizationStrings.CodeLengthDescription);

            AlarmSystemAccessCodeParameterViewModel accessCode;

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Master, out accessCode))
            {
                UpdateDefaultsLabels(accessCode, LocalizationStrings.MasterCode,
                                     LocalizationStrings.MasterCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Installer, out accessCode))
            {
                UpdateDefaultsLabels(accessCode, LocalizationStrings.InstallerCode,
                                     LocalizationStrings.InstallerCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.MonitoringOperator, out accessCode))
            {
                UpdateDefaultsLabels(accessCode, LocalizationStrings.MonitoringOperatorCode,
                                     LocalizationStrings.MonitoringOperatorCodeDescription);
            }

            if (m_ConnectionCodes.TryGetValue(AccessCodeTypes.Video, out accessCode))
            {
                UpdateDefaultsLabels(accessCode, LocalizationStrings.VideoCode,
                                     LocalizationStrings.VideoCodeDescription);
            }
        }

        /// <summary>
        /// Method called when an access code has been modified (and not reloading the business object)
        /// </summary>
        /// <param name="source">The control who has been changed</param>
        /// <param name="lastValue">The last value</param>
        /// <param name="newValue">The new value</param>
        private void CodeChangedHandler(object source, string lastValue, string newValue)
        {
            // m_IsReloading is set during Apply and Cancel, so a value pushed back by EndEdit or
            // CancelEdit does not rework the forbidden lists or the length lock.
            if (!m_IsReloading)
            {
                //check if the change makes all the codes at the same value or not
                CheckIsDefaultAccessCodes();

                m_ConnectionCodes.ToList().ForEach(x =>
                    {
                        // The old value is freed and the new value forbidden in every code,
                        // including the one that changed.
                        x.Value.RemoveInvalidPassword(lastValue);
                        x.Value.AddInvalidPassword(newValue);
                    });
            }
        }

        /// <summary>
        /// Method called when an access code length has been modified (and not reloading the business object)
        /// </summary>
        /// <param name="lastValue">The last value</param>
        /// <param name="newValue">The new value</param>
        private void AccessCodeLengthChanged(string lastValue, string newValue)
        {
            // The codes must be reset to their defaults before the forbidden lists are rebuilt
            // from their current values.
            UpdateLenghtOfAllAccessCodes(newValue);

            ChangeAlreadyUsedPasswords();
        }

        /// <summary>
        /// Called when the Apply button is pressed in the parent user control
        /// </summary>
        protected override void OnApplyEvent()
        {
            // The reload flag suppresses CodeChangedHandler while the editors commit their values.
            m_IsReloading = true;

            Parameters.ToList().ForEach(x => x.EndEdit());

            Codes.ToList().ForEach(x => x.EndEdit());

            // An out-of-range length is not written; the codes are still written below.
            if (m_CodeLengthViewModel != null)
            {
                if (m_CodeLengthViewModel.IsOutOfBoundsError == false)
                {
                    // The decimal is formatted in the invariant culture and parsed as a byte; a
                    // value with a fractional part, or above 255, would throw here.
                    m_Transmittor.AccessCodesLength = Byte.Parse(m_CodeLengthViewModel.Value.ToString(CultureInfo.InvariantCulture));
                }
            }

            SetCodes();

            m_IsReloading = false;
        }

        /// <summary>
        /// Called when the Cancel button is pressed in the parent user control
        /// </summary>
        protected override void OnCancelEvent()
        {
            // The reload flag suppresses CodeChangedHandler while CancelEdit restores the values.
            m_IsReloading = true;

            Parameters.ToList().ForEach(x => { x.CancelEdit(); });

            Codes.ToList().ForEach(x => { x.CancelEdit(); });

            m_IsReloading = false;
        }

        /// <summary>
        /// Method registered to receive that a code has been modified
        /// </summary>
        /// <param name="source">The control which has launch the event</param>
        /// <param name="lastValue">The last value of the control</param>
        /// <param name="newValue">The new value of the control</param>
        private void OnValueChanged(object source, object lastValue, object newValue)
        {
            if (ValueChanged != null)
            {
                // The parent is only told that something changed; the source and the values are
                // not passed on.
                ValueChanged(this, null, null);
            }
        }
        #endregion
    }
}
