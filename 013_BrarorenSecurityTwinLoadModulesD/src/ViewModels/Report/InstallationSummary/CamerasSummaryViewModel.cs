/*
 * Builds the camera-count label for the installation summary report. The constructor stores the
 * configuration service. SetAsPrintableViewModel runs the private Initialize once, guarded by
 * IsPrinting. Initialize reads the current installation configuration's Id, fetches the device
 * with video user parameters and sets DisplayName from its camera list count. Cleanup drops the
 * service reference, after which Initialize does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.DeviceServices.DeviceServicesContract.BusinessObject.Device.Plug;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    /// <summary>
    /// The view model to display the count of cameras.
    /// </summary>
    public class CamerasSummaryViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// The configuration service.
        /// </summary>
        private IConfigurationService m_ConfigurationService;

        /// <summary>
        /// The display of the count.
        /// </summary>
        private string m_DisplayName;
        /// <summary>
        /// Gets or sets the display of the count.
        /// </summary>
        /// <value>The display of the count.</value>
        public string DisplayName
        {
            get { return m_DisplayName; }
            set
            {
                // The equality check skips the change notification when the same string is
                // assigned again.
                if (m_DisplayName != value)
                {
                    m_DisplayName = value;
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CamerasSummaryViewModel"/> class.
        /// </summary>
        /// <param name="configurationService">The configuration service.</param>
        public CamerasSummaryViewModel(IConfigurationService configurationService)
        {
            // A null service is logged and rejected here, so the other methods only have to handle
            // the reference that Cleanup clears.
            if (configurationService == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'configurationService' is null.";
                this.Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("configurationService", @"The parameter 'configurationService' is null");
            }

            this.m_ConfigurationService = configurationService;
        }

        #endregion //Constructor

        #region Methods
        /// <summary>
        /// Initializes the display of the count of cameras.
        /// </summary>
        private void Initialize()
        {
            // Both the service and its installation configuration must be present; otherwise
            // DisplayName keeps its previous value, which is null on a fresh instance.
            if (m_ConfigurationService != null && m_ConfigurationService.InstallationConfiguration != null)
            {
                Guid selectedInstallationConfigurationGuid = m_ConfigurationService.InstallationConfiguration.Id;
                IPluggableDevice003Bo device = m_ConfigurationService.GetInstallationDeviceWithUserParametersVideo(selectedInstallationConfigurationGuid);

                if (device != null)
                {
                    var plugCameras =  device.GetPlugCameras();
                    // A null or empty camera list leaves DisplayName unset rather than showing a
                    // zero count.
                    if (plugCameras != null && plugCameras.Any())
                    {
                        // For example, with three cameras the label is the localized Cameras text
                        // followed by " (3)".
                        this.DisplayName = LocalizationStrings.Cameras + " (" + plugCameras.Count + ")";
                    }
                }
            }
        }
        public override void Cleanup()
        {
            base.Cleanup();
            // Clearing the reference turns any later Initialize call into a no-op through its null
            // check.
            this.m_ConfigurationService = null;
        }
        public override void SetAsPrintableViewModel(IDictionary<string, string> parameters)
        {
            // IsPrinting is set only after Initialize returns, so repeated print requests do not
            // rebuild the label; if Initialize throws, the flag stays false and the next request
            // tries again.
            if (!this.IsPrinting)
            {
                this.Initialize();

                this.IsPrinting = true;
            }
        }

        #endregion //Methods
    }
}
