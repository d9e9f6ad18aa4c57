/*
 * Runs the dongle firmware upgrade as a launching operation and reports how it ended. The
 * constructor keeps the firmware service, while the base receives configuration and system command
 * services resolved from Container. The overridden messages and thread name feed the base class.
 * OnThreadStart calls the service once, posts the success or failure handler to the application
 * dispatcher and clears IsBusy; Cleanup drops the service.
 */
using System;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Logging;

using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Localization;
using System.Windows;

namespace Braroren.Security.TwinLoad.Modules.DongleFirmware.ViewModels
{
    /// <summary>
    /// DongleFirmwareUpgradingViewModel
    /// </summary>
    public class DongleFirmwareUpgradingViewModel : ALaunchingViewModel
    {
        #region Attributes
        private IDongleFirmwareService m_DongleFirmwareService;
        #endregion

        #region Properties

        #region WaitingMessage
        public override string WaitingMessage
        {
            get { return LocalizationStrings.Waiting; }
        }
        #endregion

        #region BusyMessage
        public override string BusyMessage
        {
            get { return LocalizationStrings.DongleFirmwareVersionUpgradingMessage; }
        }
        #endregion 

        #region LaunchingThreadName
        protected override string LaunchingThreadName
        {
            get { return "Worker Upgrade Dongle Firmware"; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DongleFirmwareUpgradingViewModel(IDongleFirmwareService dongleFirmwareService) : base(Container.Resolve<IConfigurationService>(), Container.Resolve<ISystemCommandService>())
        {
            // The base constructor has already run at this point, so the inherited Logger can
            // report the null argument.
            if (dongleFirmwareService == null)
            {
                string s = this.GetType().Name + " - Constructor - The parameter 'dongleFirmwareService' is null.";
                this.Logger.Log(s, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("dongleFirmwareService", "The parameter 'dongleFirmwareService' is null");
            }
            this.m_DongleFirmwareService = dongleFirmwareService;
        }
        #endregion

        #region Override methods        
        public override void Cleanup()
        {
            base.Cleanup();
            // Dropped after the base cleanup so the view model no longer references the service.
            this.m_DongleFirmwareService = null;
        }

        protected override void OnThreadStart()
        {
            try
            {
                // A false result counts as failure and true as success. Both handlers are queued
                // with BeginInvoke, so neither has run yet when IsBusy is cleared below.
                if (!this.m_DongleFirmwareService.UpgradeDongleFirmwareVersion())
                {
                    // With no current application or dispatcher, no finish handler is posted, but
                    // IsBusy is still reset.
                    if ((Application.Current != null) && (Application.Current.Dispatcher != null))
                    {
                        Application.Current.Dispatcher.BeginInvoke((Action)delegate { this.OnLaunchingFinishedWithErrors(); });                        
                    }
                }
                else if ((Application.Current != null) && (Application.Current.Dispatcher != null))
                {
                    Application.Current.Dispatcher.BeginInvoke((Action)delegate { base.OnLaunchingFinished(); });                    
                }

                // Only reached when nothing threw; the catch path leaves IsBusy as it is.
                this.IsBusy = false;
            }
            catch (Exception ex)
            {
                // A thread abort is passed over here. Any other exception runs the error handler
                // through ExecuteOnUiThread and is then thrown again from inside that delegate.
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    this.ExecuteOnUiThread((Action)delegate { this.OnLaunchingFinishedWithErrors(); throw ex; }, true);                    
                }
            }
        }
        #endregion
    }
}
