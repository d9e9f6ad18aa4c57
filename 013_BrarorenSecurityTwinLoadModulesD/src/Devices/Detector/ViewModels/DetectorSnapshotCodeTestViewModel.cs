/*
 * Backs a dialog that asks for an access code: ValidationCommand compares the typed AccessCode
 * with the ValidateTestMode code obtained from a web-service transmitter when one is connected, or
 * else from the current alarm system. A match clears InformationMessage and closes the dialog with
 * Ok; a mismatch sets the localized invalid-code message, which makes HasError true, and leaves
 * the dialog open. CancelAddCommand closes it with Cancel, and navigating to the view clears the
 * typed code.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.AlarmSystem;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;
using System;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels
{
    public class DetectorSnapshotCodeTestViewModel : BrarorenViewModelBase
    {
        #region Attributes
        /// <summary>
        /// Both commands are created on first read of their properties and reused afterwards, so
        /// bindings always get the same instance.
        /// </summary>
        private DelegateCommand m_CancelAddCommand;
        private DelegateCommand m_ValidationCommand;
        private string m_AccessCode;
        private string m_InformationMessage;
        private IConfigurationService m_ConfigurationService;
        /// <summary>
        /// Taken once in the constructor; the as-cast leaves it null when the configured alarm
        /// system is not an IAlarmSystemDeviceBo, and CheckAccessCode then skips it.
        /// </summary>
        private IAlarmSystemDeviceBo m_CurrentAlarmSystem;
        #endregion

        
        #region Properties

        /// <summary>
        /// Gets the command which cancels the operation.
        /// </summary>
        /// <value>The cancel command.</value>
        public DelegateCommand CancelAddCommand
        {
            get
            {
                if (m_CancelAddCommand == null)
                {
                    m_CancelAddCommand = new DelegateCommand(CancelAddInstallation);
                }

                return m_CancelAddCommand;
            }
        }
        /// <summary>
        /// Gets the command which validates the access code.
        /// </summary>
        /// <value>The validate command.</value>
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(ValidateInstallation);
                }

                return m_ValidationCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [has error].
        /// </summary>
        /// <value><c>true</c> if [has error]; otherwise, <c>false</c>.</value>
        public bool HasError
        {
            get
            {
                // False when InformationMessage is null or empty, so clearing the message after a
                // good code also clears the error state.
                if (string.IsNullOrEmpty(InformationMessage) || InformationMessage.Length == 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Gets or sets the access code.
        /// </summary>
        /// <value>The access code.</value>
        public string AccessCode
        {
            get { return m_AccessCode; }
            set
            {
                // Change notification is raised only on a real change; setting the same code again
                // raises nothing.
                if (m_AccessCode != value)
                {
                    m_AccessCode = value;
                    RaisePropertyChanged(() => AccessCode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the information message.
        /// </summary>
        /// <value>The information message.</value>
        public string InformationMessage
        {
            get { return m_InformationMessage; }
            set
            {
                if (m_InformationMessage != value)
                {
                    m_InformationMessage = value;
                    RaisePropertyChanged(() => InformationMessage);
                    // HasError is computed from InformationMessage and has no setter of its own,
                    // so its change must be announced here for bindings to refresh.
                    RaisePropertyChanged(() => HasError);
                }
            }
        }
        #endregion

        #region Constructor
        public DetectorSnapshotCodeTestViewModel(IConfigurationService configurationService)
        {
             #region Contract
            // The error is written to the log before the exception is thrown, so it is recorded as
            // well as reported to the caller.
            if (configurationService == null)
            {
                string error = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(error, Microsoft.Practices.Prism.Logging.Category.Exception, Microsoft.Practices.Prism.Logging.Priority.None);
                throw new ArgumentNullException("configurationService", "The parameter 'configurationService' is null");
            }
            #endregion

            m_ConfigurationService = configurationService;
            m_CurrentAlarmSystem = m_ConfigurationService.CurrentAlarmSystem as IAlarmSystemDeviceBo;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Cancels the add installation.
        /// </summary>
        private void CancelAddInstallation()
        {
            //We close the popup
            this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Validates the installation adding.
        /// </summary>
        private void ValidateInstallation()
        {
            // A wrong code keeps the dialog open; CheckAccessCode has already set the message
            // shown to the user.
            if (CheckAccessCode())
            {
                this.DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);                
            }
        }
        private bool CheckAccessCode()
        {
            // Stays empty when no source is available, and since an empty typed code never
            // matches, the check then always fails.
            string accessCode = string.Empty;
            // A connected web-service transmitter takes precedence; the alarm system is consulted
            // only when this returns null.
            var webService = m_ConfigurationService.GetConnectedByWebServiceTransmittor();

            if (webService != null)
            {
                accessCode = webService.GetAccessCode(AccessCodeTypes.ValidateTestMode);
            }
            else if (m_CurrentAlarmSystem != null)
            {
                accessCode = m_CurrentAlarmSystem.GetAccessCode(AccessCodeTypes.ValidateTestMode);
            }

            // string.Equals compares ordinally and case-sensitively; with an expected code "1234",
            // typing "1234" passes and "1235" or "" fails, and an empty typed code fails even if
            // the expected code is empty.
            if (!string.IsNullOrEmpty(AccessCode) && string.Equals(AccessCode, accessCode))
            {
                InformationMessage = string.Empty;
                return true;
            }

             InformationMessage = LocalizationStrings.InvalidAccessCode;
             return false;
        }
        /// <summary>
        /// Called when the view is navigated to.
        /// 
        /// Reset the local var for the access code. 
        /// </summary>
        /// <param name="navigationContext">Describes the context of the navigation request.</param>
        public override void OnNavigatedTo(Microsoft.Practices.Prism.Regions.NavigationContext navigationContext)
        {
            // A null context leaves the typed code as it was; otherwise a previous entry does not
            // carry over into the next visit.
            if (!(navigationContext == null))
            {
                AccessCode = string.Empty;
            }
        }
        #endregion

    }
}
