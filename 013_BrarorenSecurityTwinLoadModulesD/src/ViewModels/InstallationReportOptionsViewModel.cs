/*
 * Backs a dialog in which the user picks which parts of an installation report to generate. Two
 * check properties hold the choices. Each change to either of them raises property-changed and
 * re-evaluates the Ok command, which is enabled while at least one part is checked. Ok closes the
 * dialog with an Ok result and then asks the report service to generate the report from both
 * choices. Cancel only closes the dialog with a Cancel result. Both commands close the dialog that
 * the dialog service associates with this view model's UniqueId.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services.Contract;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views;
using Braroren.Security.TwinLoad.Helpers.Framework;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    /// <summary>
    /// InstallationReportOptionsViewModel
    /// </summary>
    public class InstallationReportOptionsViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Field IsInstallationSummaryChecked
        /// </summary>
        private bool m_IsInstallationSummaryChecked;

        /// <summary>
        /// Field IsDetailedConfigurationChecked
        /// </summary>
        private bool m_IsDetailedConfigurationChecked;

        /// <summary>
        /// Field IsDetailedConfigurationEnabled
        /// </summary>
        private bool m_IsDetailedConfigurationEnabled;

        /// <summary>
        /// Field m_CancelCommand
        /// </summary>
        private DelegateCommand m_CancelCommand;

        /// <summary>
        /// Field m_OkCommand
        /// </summary>
        private DelegateCommand m_OkCommand;

        /// <summary>
        /// Field m_ReportService
        /// </summary>
        private IReportService m_ReportService;

        #endregion

        #region Properties

        /// <summary>
        /// To know if we generate the installation summary for the report
        /// </summary>
        public bool IsInstallationSummaryChecked
        {
            get
            {
                return m_IsInstallationSummaryChecked;
            }
            set
            {
                // The equality check keeps events from firing for an unchanged value; reading
                // OkCommand here creates the command on first use if no view has asked for it yet.
                if(m_IsInstallationSummaryChecked != value)
                {
                    m_IsInstallationSummaryChecked = value;
                    RaisePropertyChanged(() => IsInstallationSummaryChecked);
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// To know if we generate the detailed configuration for the report
        /// </summary>
        public bool IsDetailedConfigurationChecked
        {
            get
            {
                return m_IsDetailedConfigurationChecked;
            }
            set
            {
                if (m_IsDetailedConfigurationChecked != value)
                {
                    m_IsDetailedConfigurationChecked = value;
                    RaisePropertyChanged(() => IsDetailedConfigurationChecked);
                    OkCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        ///  To know if the detailed configuration could be enabled
        /// </summary>
        public bool IsDetailedConfigurationEnabled
        {
            get
            {
                return m_IsDetailedConfigurationEnabled;
            }
            set
            {
                // Changing this flag does not re-evaluate OkCommand: CanOkCommand looks only at
                // the two checked flags, so a detailed configuration left checked still enables Ok
                // while disabled.
                if (m_IsDetailedConfigurationEnabled != value)
                {
                    m_IsDetailedConfigurationEnabled = value;
                    RaisePropertyChanged(() => IsDetailedConfigurationEnabled);
                }
            }
        }

        /// <summary>
        /// Command Ok
        /// </summary>
        public DelegateCommand OkCommand
        {
            get
            {
                // Created once and then reused, so RaiseCanExecuteChanged from the setters reaches
                // the same instance the view is bound to.
                if (m_OkCommand == null)
                {
                    m_OkCommand = new DelegateCommand(OnOkCommand, CanOkCommand);
                }
                return m_OkCommand;
            }
        }

        /// <summary>
        /// Command Cancel
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(OnCancelCommand);
                }
                return m_CancelCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationReportOptionsViewModel"/> class.
        /// </summary>
        /// <param name="printService">The IReport Service.</param>
        public InstallationReportOptionsViewModel(IReportService printService)
        {
            // Checked first, so a null service fails construction before any property is set.
            if (printService == null)
            {
                string message = this.GetType().Name + " - Constructor 'InstallationReportOptionsViewModel' - The parameter 'printService' is null.";
                Logger.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("printService", "The parameter 'printService' is null");
            }

            m_ReportService = printService;
            // Setting the summary flag to true changes it from the default false, which raises its
            // events and builds OkCommand; setting the detailed flag to false matches the default
            // and raises nothing.
            IsInstallationSummaryChecked = true;
            IsDetailedConfigurationChecked = false;
            // Read once here from FrameworkHelper.GetIs45DotVersion() and not refreshed later in
            // this class.
            IsDetailedConfigurationEnabled = FrameworkHelper.GetIs45DotVersion();
        }

        #endregion

        #region Command methods

        /// <summary>
        /// Method OnCancel
        /// </summary>
        private void OnCancelCommand()
        {
            DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Cancel);
        }

        /// <summary>
        /// Method CanOk
        /// </summary>
        /// <returns>True if the print can be made</returns>
        private bool CanOkCommand()
        {
            // For example, summary false and detailed false give false and disable Ok; any single
            // true enables it.
            return IsInstallationSummaryChecked || IsDetailedConfigurationChecked;
        }

        /// <summary>
        /// Method OnOk
        /// </summary>
        private void OnOkCommand()
        {
            if(m_ReportService != null)
            {
                // The dialog is closed before the report is generated, and the two current choices
                // are then passed to the report service in that order.
                DialogService.CloseDialogByModuleViewModelId(this.UniqueId, CustomDialogResult.Ok);

                m_ReportService.GenerateInstallationReport(IsInstallationSummaryChecked, IsDetailedConfigurationChecked);
            }
        }

        #endregion
    }
}
