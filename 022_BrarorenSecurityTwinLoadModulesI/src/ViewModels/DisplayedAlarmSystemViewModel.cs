/*
 * Wraps one discovered alarm system for display in the discovered-systems list and turns a click
 * on it into the next dialog. Its text properties read straight from the wrapped business object,
 * and the action label and name are chosen by whether the system is known and whether it has a
 * name. The command receives the list's view model as its parameter, closes that dialog by its
 * UniqueId, then opens either the add-installation dialog or the connection dialog.
 */
namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    using System;
    using System.Globalization;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// DisplayedAlarmSystemViewModel class.
    /// </summary>
    public class DisplayedAlarmSystemViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Describes NavigateToAlarmSystemCommand.
        /// </summary>
        private DelegateCommand<AlarmSystemsDiscoveredViewModel> m_NavigateToAlarmSystemCommand;

        /// <summary>
        /// Gets NavigateToAlarmSystemCommand.
        /// </summary>
        public DelegateCommand<AlarmSystemsDiscoveredViewModel> NavigateToAlarmSystemCommand
        {
            get
            {
                // Created on first read and reused; the command parameter must be the
                // AlarmSystemsDiscoveredViewModel hosting the list, because a null parameter fails
                // at viewModel.UniqueId.
                if (m_NavigateToAlarmSystemCommand == null)
                {
                    m_NavigateToAlarmSystemCommand = new DelegateCommand<AlarmSystemsDiscoveredViewModel>(
                        NavigateToInstallationView);
                }

                return m_NavigateToAlarmSystemCommand;
            }
        }

        /// <summary>
        /// Gets AlarmsSystemDiscovered.
        /// </summary>
        public AlarmSystemDiscoveredBo AlarmsSystemDiscovered { get; private set; }

        /// <summary>
        /// Gets ActionText.
        /// </summary>
        public string ActionText
        {
            get
            {
                // Known systems get the Connect label and unknown ones get Add, which matches the
                // branch NavigateToInstallationView takes.
                if (AlarmsSystemDiscovered.IsKnown)
                {
                    return LocalizationStrings.Connect;
                }

                return LocalizationStrings.Add;
            }
        }

        /// <summary>
        /// Gets InstallationName.
        /// </summary>
        public string InstallationName
        {
            get
            {
                return GetInstallationName();
            }
        }

        /// <summary>
        /// Gets LocalSerialNumber.
        /// </summary>
        public string LocalSerialNumber
        {
            get
            {
                return AlarmsSystemDiscovered.LocalSerialNumber;
            }
        }

        /// <summary>
        /// Gets AccessCode.
        /// </summary>
        public string AccessCode
        {
            get
            {
                return AlarmsSystemDiscovered.AccessCode;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayedAlarmSystemViewModel" /> class.
        /// </summary>
        /// <param name="alarmsSystem">The alarms system.</param>
        public DisplayedAlarmSystemViewModel(AlarmSystemDiscoveredBo alarmsSystem)
        {
            // The wrapped object is required because every property reads from it without its own
            // null check.
            if (alarmsSystem == null)
            {
                string msg = GetType().Name + " - Constructor DisplayedAlarmSystemViewModel - The parameter "
                             + "'alarmsSystem' is null.";
                Logger.Log(msg, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("alarmsSystem", "The parameter 'alarmsSystem' is null");
            }

            AlarmsSystemDiscovered = alarmsSystem;
        }

        /// <summary>
        /// If the alarm system is known, it navigates to the connection view, otherwise, it navigates to the add view.
        /// </summary>
        /// <param name="viewModel">The viewModel.</param>
        private void NavigateToInstallationView(AlarmSystemsDiscoveredViewModel viewModel)
        {
            string path;

            // An unknown system opens the add dialog prefilled with its serial numbers and islocal
            // True; for serials 123456 and 3456 the path is
            // InstallationAddView?localserialnumber=123456&partiallocalserialnumber=3456&islocal=True.
            if (!AlarmsSystemDiscovered.IsKnown)
            {
                // In both branches the hosting list dialog is closed first, so the new dialog
                // replaces it.
                DialogService.CloseDialogByModuleViewModelId(viewModel.UniqueId);
                path = string.Format(
                    CultureInfo.CurrentCulture,
                    "InstallationAddView?localserialnumber={0}&partiallocalserialnumber={1}&islocal={2}",
                    AlarmsSystemDiscovered.LocalSerialNumber,
                    AlarmsSystemDiscovered.PartialLocalSerialNumber,
                    true);

                DialogService.ShowModuleDialog(LocalizationStrings.AddInstallation, path, null);
            }
            else
            {
                // A known system goes to the connection dialog by its InstallationId with
                // iserialnumbervisible set to False, which is the same path
                // InstallationItemViewModel.ConnectToInstallation builds.
                DialogService.CloseDialogByModuleViewModelId(viewModel.UniqueId);
                path = string.Format(
                    CultureInfo.CurrentCulture,
                    "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}",
                    AlarmsSystemDiscovered.InstallationId,
                    false);

                DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, path, null);
            }
        }

        /// <summary>
        /// Gets the name of the installation.
        /// </summary>
        /// <returns>The name of the installation.</returns>
        private string GetInstallationName()
        {
            // Both null and empty names fall back to the localized unknown-installation text, so
            // the list shows that text instead of a blank name.
            if (string.IsNullOrEmpty(AlarmsSystemDiscovered.InstallationName))
            {
                return LocalizationStrings.UnknownInstallation;
            }

            return AlarmsSystemDiscovered.InstallationName;
        }
    }
}
