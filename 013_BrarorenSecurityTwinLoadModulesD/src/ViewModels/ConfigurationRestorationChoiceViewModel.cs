/*
 * Lets the user pick a backup from another installation's device with the same coded reference, to
 * restore a configuration from it. On navigation it reads the installation id and finds the
 * customer's own device among every device sharing the coded reference. It then builds the popup
 * text from the alarm panel's commercial reference. Each device from another installation that the
 * import/export service judges comparable is listed with its installation name and client name.
 * Checking entries keeps IsConfigurationsAssociationValid true only while exactly one is checked;
 * validation records the checked entry in SelectedConfiguration and closes the dialog with Ok, and
 * Cleanup detaches the entry handlers.
 */
using System;
using System.Text;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Regions;

using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Services;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Models;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels
{
    public class ConfigurationRestorationChoiceViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Number of checked entries that makes the choice valid; zero, two or more checked entries
        /// leave the validity flag false.
        /// </summary>
        private const int ASSOCIATION_CONFIGURATIONS_VALID_NUMBER = 1;

        /// <summary>
        /// Set from the "installationid" navigation parameter; it separates the customer's own
        /// device from the candidate devices.
        /// </summary>
        private Guid m_InstallationId;

        /// <summary>
        /// Given at construction; every device sharing this reference is looked at in
        /// OnNavigatedTo.
        /// </summary>
        private string m_DeviceCodedReference;


        private IConfigurationService m_ConfigurationService;

        private IInstallationService m_InstallationService;

        private IInstallationRContactService m_InstallationRContactService;

        private IClientService m_ClientService;

        private IDeviceService m_DeviceService;

        private IImportExportConfigurationService m_ImportExportConfigurationService;



        private bool m_IsConfigurationsAssociationValid;
        /// <summary>
        /// Recomputed by OnGroupSelectionChanged on each check change; the equality test raises
        /// PropertyChanged only when the value really changes.
        /// </summary>
        public bool IsConfigurationsAssociationValid
        {
            get
            {
                return m_IsConfigurationsAssociationValid;
            }
            set
            {
                if (!value.Equals(m_IsConfigurationsAssociationValid))
                {
                    m_IsConfigurationsAssociationValid = value;
                    RaisePropertyChanged(() => IsConfigurationsAssociationValid);
                }
            }
        }


        /// <summary>
        /// Filled in OnNavigatedTo; its plain setter raises no change notification.
        /// </summary>
        public string ConfigurationRestorationChoicePopupContent { get; set; }

        /// <summary>
        /// Created as an ObservableCollection so a bound view sees the entries added during
        /// navigation.
        /// </summary>
        public IList<ConfigurationRestorationChoiceModel> ConfigurationsFound { get; set; }

        /// <summary>
        /// Set only by OnValidation, and null there when no entry is checked.
        /// </summary>
        public ConfigurationRestorationChoiceModel SelectedConfiguration { get; set; }


        private DelegateCommand m_ValidationCommand;
        /// <summary>
        /// Created on first access and reused afterwards, so every binding gets the same command
        /// instance.
        /// </summary>
        public DelegateCommand ValidationCommand
        {
            get
            {
                if (m_ValidationCommand == null)
                {
                    m_ValidationCommand = new DelegateCommand(OnValidation);
                }
                return m_ValidationCommand;
            }
        }


        private DelegateCommand m_CancelAddCommand;
        public DelegateCommand CancelAddCommand
        {
            get
            {
                if (m_CancelAddCommand == null)
                {
                    m_CancelAddCommand = new DelegateCommand(OnCancelAdd);
                }
                return m_CancelAddCommand;
            }
        }




        /// <summary>
        /// The validity flag starts false because no entry is checked yet.
        /// </summary>
        public ConfigurationRestorationChoiceViewModel(string deviceCodedReference)
        {
            m_DeviceCodedReference = deviceCodedReference;

            ConfigurationsFound = new ObservableCollection<ConfigurationRestorationChoiceModel>();

            m_ConfigurationService = Container.Resolve<IConfigurationService>();
            m_InstallationService = Container.Resolve<IInstallationService>();
            m_InstallationRContactService = Container.Resolve<IInstallationRContactService>();
            m_ClientService = Container.Resolve<IClientService>();
            m_DeviceService = Container.Resolve<IDeviceService>();
            m_ImportExportConfigurationService = Container.Resolve<IImportExportConfigurationService>();

            IsConfigurationsAssociationValid = false;
        }


        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            if (navigationContext != null)
            {
                // Guid.Parse throws if the parameter value is not a valid GUID.
                m_InstallationId = Guid.Parse(navigationContext.Parameters["installationid"]);
            }

            IList<DeviceBo> Devices = m_DeviceService.FindByCodedReference(m_DeviceCodedReference);
            // First throws InvalidOperationException when none of the devices with this coded
            // reference belongs to the installation.
            DeviceBo CustomerDevice = Devices.First(x => x.InstallationId == m_InstallationId);
            // The panel is looked up by the device's address and is used only for its commercial
            // reference in the popup text.
            DeviceBo CustomerPanel = m_ConfigurationService.GetDevice(CustomerDevice.AddressInova, TypeDevice.AlarmSystem);

            ConfigurationRestorationChoicePopupContent = string.Format(LocalizationStrings.ConfigurationRestorationChoicePopupContent, CustomerPanel.CommercialReference);

            // Devices of the current installation are skipped; for example, three devices with the
            // reference, one of them here, give at most two entries.
            foreach (DeviceBo Device in Devices.Where(x => x.InstallationId != m_InstallationId))
            {
                // Compare two devices to finf out if they are similar
                if (m_ImportExportConfigurationService.CompareDevicesForConfigurationRestoration(CustomerDevice, Device))
                {
                    ConfigurationRestorationChoiceModel Configuration = new ConfigurationRestorationChoiceModel(Device, GetInstallationDisplayName(Device), GetInstallationClient(Device), Device.DateLastLogin);
                    // This subscription is removed in Cleanup.
                    Configuration.ValueChanged += new Infrastructure.Delegates.ValueChangedDelegate(OnGroupSelectionChanged);

                    ConfigurationsFound.Add(Configuration);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the device is null or no installation is found; only the
        /// first installation returned is used.
        /// </summary>
        private string GetInstallationDisplayName(DeviceBo device)
        {
            StringBuilder InstallationDisplayName = new StringBuilder();

            if (device != null)
            {
                // Get the installation that contains the device
                InstallationBo Installation = m_InstallationService.FindByIds(new List<Guid> { device.InstallationId }).FirstOrDefault();

                if (Installation != null)
                {
                    InstallationDisplayName.Append(Installation.Name);
                }
            }
            return InstallationDisplayName.ToString();
        }
        /// <summary>
        /// Follows device to installation-contact link to client; a missing step at any point
        /// yields an empty string, and only the first link and client are used.
        /// </summary>
        private string GetInstallationClient(DeviceBo device)
        {
            StringBuilder ClientName = new StringBuilder();

            if (device != null)
            {
                // Get the contact link of the installation that contains the device
                InstallationRContactBo InstallationRClient = m_InstallationRContactService.FindByInstallationIds(new List<Guid> { device.InstallationId }).FirstOrDefault();

                if (InstallationRClient != null)
                {
                    ClientBo Client = m_ClientService.FindByIds(new List<Guid>() { InstallationRClient.ContactId }).FirstOrDefault();

                    if (Client != null)
                    {
                        // First and last name are joined by a single space.
                        ClientName.Append(string.Format("{0} {1}", Client.FirstName, Client.LastName));
                    }
                }
            }
            return ClientName.ToString();
        }



        /// <summary>
        /// The arguments are ignored and the whole collection is counted, so the result is the same
        /// whichever entry changed; checking two entries gives a count of 2 and a false flag.
        /// </summary>
        private void OnGroupSelectionChanged(object source, object lastvalue, object newvalue)
        {
            // Valid only when exactly one configuration is selected
            IsConfigurationsAssociationValid = ConfigurationsFound.Count(x => x.IsChecked) == ASSOCIATION_CONFIGURATIONS_VALID_NUMBER;
        }


        private void OnCancelAdd()
        {
            // Closes without setting SelectedConfiguration.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);           
        }

        private void OnValidation()
        {
            // Keep trace of the device backup that will be used for the restore
            SelectedConfiguration = ConfigurationsFound.FirstOrDefault(x => x.IsChecked);

            // Closed with Ok only after SelectedConfiguration is set, so whoever handles the
            // result can read the chosen entry.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }



        public override void Cleanup()
        {
            base.Cleanup();

            if (ConfigurationsFound != null)
            {
                // Iterates over a copy of the list; removing a handler with a new delegate
                // instance works because delegates compare equal by target and method.
                ConfigurationsFound.ToList().ForEach(x =>
                {
                    x.Cleanup();
                    x.ValueChanged -= new Infrastructure.Delegates.ValueChangedDelegate(OnGroupSelectionChanged);
                });
            }
        }
    }
}
