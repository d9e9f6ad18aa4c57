/*
 * Extends the transmittor view model for the installation summary report by attaching a child view
 * model with plug information for the current transmittor. The base initialization runs first, and
 * then the child is resolved from the Unity container and handed m_CurrentTransmittor. Cleanup
 * tears down the base and then the child.
 */
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary
{
    public class TransmittorSummaryViewModel : TransmittorViewModel
    {
        #region Properties

        private PlugTransmittorSummaryViewModel m_PlugInformations;
        public PlugTransmittorSummaryViewModel PlugInformations
        {
            get
            {
                return m_PlugInformations;
            }
            set
            {
                // Change notification is raised only when the reference actually changes, so
                // assigning the same instance again stays silent.
                if (m_PlugInformations != value)
                {
                    m_PlugInformations = value;
                    RaisePropertyChanged(() => PlugInformations);
                }
            }
        }
        #endregion

        #region C'Tor
        public TransmittorSummaryViewModel(ILoadingService loadingService, IConfigurationService configurationService) : base(loadingService, configurationService)
        {
        }
        #endregion

        #region protected

        protected override void Initialize(bool isPrinting)
        {
            base.Initialize(isPrinting);
            // Each Initialize call resolves a new instance from Container and replaces any earlier
            // one.
            PlugInformations = Container.Resolve<PlugTransmittorSummaryViewModel>();
            PlugInformations.Initialize(m_CurrentTransmittor);
        }

        #endregion

        #region public
        public override void Cleanup()
        {
            base.Cleanup();

            // This null check covers Cleanup running before Initialize or running twice. Setting
            // the property to null afterwards raises PropertyChanged once if a child was attached.
            if (PlugInformations != null)
            {
                PlugInformations.Cleanup();
            }

            PlugInformations = null;
        }
        #endregion
    }
}
