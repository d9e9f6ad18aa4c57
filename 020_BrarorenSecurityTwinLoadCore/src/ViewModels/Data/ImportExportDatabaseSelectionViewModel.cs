using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.Models.Data;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Delegates;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Data
{
    /// <summary>
    /// Viewmodel associated with ImportExportDatabaseSelectionView
    /// </summary>
    public class ImportExportDatabaseSelectionViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Is member for property IsClientsAssociationVisible
        /// </summary>
        private bool m_IsClientsAssociationVisible;

        /// <summary>
        /// Is member for property IsInstallerProfileAssociationVisible
        /// </summary>
        private bool m_IsInstallerProfileAssociationVisible;
 
        /// <summary>
        /// Is member for property IsInstallationsAssociationValid
        /// </summary>
        private bool m_IsInstallationsAssociationValid;

        /// <summary>
        /// Is member for property IsAllChecked
        /// </summary>
        private bool m_IsAllChecked;

        /// <summary>
        /// Is member for property AssociateClients
        /// </summary>
        private bool m_AssociateClients;

        /// <summary>
        /// Is member for property AssociateInstallerProfile
        /// </summary>
        private bool m_AssociateInstallerProfile;

        /// <summary>
        /// Is member for command property ValidationCommand
        /// </summary>
        private DelegateCommand m_ValidationCommand;

        /// <summary>
        /// Is member for command property CancelAddCommand
        /// </summary>
        private DelegateCommand m_CancelAddCommand;

        /// <summary>
        /// All installations
        /// </summary>
        private IList<InstallationClientBo> m_AllInstallations;

        /// <summary>
        /// Pre selected installations
        /// </summary>
        private IList<InstallationBo> m_PreselectedInstallation;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ImportExportDatabaseSelectionViewModel(
            bool isClientAssociationVisible,
            IList<InstallationClientBo> preselectedInstallations,
            IList<InstallationClientBo> allInstallations,
            InstallerBo installer)
        {
            // The installer is allowed to be null; in that case the installer profile option is
            // hidden instead of raising an error.
            if (preselectedInstallations == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'preselectedInstallations' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("preselectedInstallations", "The parameter 'preselectedInstallations' is null");
            }

            if (allInstallations == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'allInstallations' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("allInstallations", "The parameter 'allInstallations' is null");
            }

            IsClientsAssociationVisible = isClientAssociationVisible;
            // The profile option only makes sense when an installer was supplied.
            IsInstallerProfileAssociationVisible = installer != null;

            // Only the installations are kept from the preselection, because matching is done by
            // Installation.Id. Entries without an installation are skipped, so they can never
            // cause a row to be checked.
            m_PreselectedInstallation = new List<InstallationBo>();
            foreach (var installationClient in preselectedInstallations)
            {
                if (installationClient.Installation != null)
                {
                    m_PreselectedInstallation.Add(installationClient.Installation);
                }
            }

            m_AllInstallations = allInstallations;

            InstallationsFound = new ObservableCollection<ImportExportDatabaseInstallationModel>();
            InstallationsToImportExport = new ObservableCollection<ImportExportDatabaseInstallationModel>();

            // The association starts as valid; OnNavigatedTo recomputes it once the rows have been
            // built.
            IsInstallationsAssociationValid = true;
        }

        #endregion

        #region Properties

        #region IsClientsAssociationVisible

        /// <summary>
        /// Is public property for Clients association visibility
        /// </summary>
        public bool IsClientsAssociationVisible
        {
            get
            {
                return m_IsClientsAssociationVisible;
            }

            set
            {
                if (!value.Equals(m_IsClientsAssociationVisible))
                {
                    m_IsClientsAssociationVisible = value;
                    RaisePropertyChanged(() => IsClientsAssociationVisible);
                }
            }
        }

        #endregion

        #region IsInstallerProfileAssociationVisible

        /// <summary>
        /// Is public property for Installer profile association visibility
        /// </summary>
        public bool IsInstallerProfileAssociationVisible
        {
            get
            {
                return m_IsInstallerProfileAssociationVisible;
            }

            set
            {
                if (!value.Equals(m_IsInstallerProfileAssociationVisible))
                {
                    m_IsInstallerProfileAssociationVisible = value;
                    RaisePropertyChanged(() => IsInstallerProfileAssociationVisible);
                }
            }
        }

        #endregion

        #region IsInstallationsAssociationValid

        /// <summary>
        /// Is public property for determining if the association is valid for installations
        /// </summary>
        public bool IsInstallationsAssociationValid
        {
            get
            {
                return m_IsInstallationsAssociationValid;
            }

            set
            {
                if (!value.Equals(m_IsInstallationsAssociationValid))
                {
                    m_IsInstallationsAssociationValid = value;
                    RaisePropertyChanged(() => IsInstallationsAssociationValid);
                }
            }
        }

        #endregion

        #region InstallationsFound

        /// <summary>
        /// Is public property for installations available
        /// </summary>
        public IList<ImportExportDatabaseInstallationModel> InstallationsFound { get; set; }

        #endregion

        #region InstallationsToImportExport

        /// <summary>
        /// Is public property for installations to import export
        /// </summary>
        public IList<ImportExportDatabaseInstallationModel> InstallationsToImportExport { get; set; }

        #endregion

        #region IsAllChecked
        
        /// <summary>
        /// Is public property for is all checked
        /// </summary>
        public bool IsAllChecked
        {
            get
            {
                return m_IsAllChecked;
            }

            set
            {
                if (!value.Equals(m_IsAllChecked))
                {
                    m_IsAllChecked = value;
                    // The rows are checked or unchecked before the change is announced. Every row
                    // raises ValueChanged along the way, and OnGroupSelectionChanged writes
                    // m_IsAllChecked directly, which avoids re-entering this setter.
                    AllCheckedStateChanged();
                    RaisePropertyChanged(() => IsAllChecked);
                }
            }
        }

        #endregion

        #region AssociateClients

        /// <summary>
        /// Is public property for associate clients choice
        /// </summary>
        public bool AssociateClients
        {
            get
            {
                return m_AssociateClients;
            }

            set
            {
                if (!value.Equals(m_AssociateClients))
                {
                    m_AssociateClients = value;
                    RaisePropertyChanged(() => AssociateClients);
                }
            }
        }

        #endregion

        #region AssociateInstallerProfile

        /// <summary>
        /// Is public property for associate installer profile choice
        /// </summary>
        public bool AssociateInstallerProfile
        {
            get
            {
                return m_AssociateInstallerProfile;
            }

            set
            {
                if (!value.Equals(m_AssociateInstallerProfile))
                {
                    m_AssociateInstallerProfile = value;
                    RaisePropertyChanged(() => AssociateInstallerProfile);
                }
            }
        }

        #endregion

        #region ValidationCommand

        /// <summary>
        /// Is public property for command association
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

        #endregion

        #region CancelAddCommand

        /// <summary>
        /// Is public property for cancel add
        /// </summary>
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

        #endregion

        #endregion

        #region Methods

        #region OnNavigatedTo

        /// <summary>
        /// Call when this controller is navigated to
        /// </summary>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Call base implementation
            base.OnNavigatedTo(navigationContext);

            // Rows are only built here, not in the constructor, so each navigation to this view
            // adds another full set of rows to InstallationsFound.
            foreach (InstallationClientBo installationBo in m_AllInstallations)
            {
                var installationModel = new ImportExportDatabaseInstallationModel(installationBo);
                installationModel.ValueChanged += OnGroupSelectionChanged;
                // This dereferences installationBo.Installation with no check, so every entry in
                // allInstallations must have an installation; a null one throws here.
                installationModel.IsChecked = m_PreselectedInstallation.Any(x => x.Id == installationBo.Installation.Id);
                InstallationsFound.Add(installationModel);
            }

            // By default we associate Clients
            AssociateClients = true;

            // By default we do not associate InstallerProfile
            AssociateInstallerProfile = false;

            // Call on group selection changed
            OnGroupSelectionChanged(null, null, null);
        }

        #endregion

        #region AllCheckedStateChanged

        /// <summary>
        /// Call when is all checked state has changed
        /// </summary>
        private void AllCheckedStateChanged()
        {
            if (IsAllChecked)
            {
                CheckAllInstallations();
            }
            else
            {
                UncheckAllInstallations();
            }
        }

        #endregion

        #region UncheckAllInstallations

        /// <summary>
        /// Uncheck all installations
        /// </summary>
        private void UncheckAllInstallations()
        {
            foreach (ImportExportDatabaseInstallationModel installationModel in InstallationsFound)
            {
                installationModel.IsChecked = false;
            }
        }

        #endregion

        #region CheckAllInstallations

        /// <summary>
        /// Check all installations
        /// </summary>
        private void CheckAllInstallations()
        {
            foreach (ImportExportDatabaseInstallationModel installationModel in InstallationsFound)
            {
                installationModel.IsChecked = true;
            }
        }

        #endregion

        #region OnGroupSelectionChanged

        /// <summary>
        /// Call when group selection changed
        /// </summary>
        /// <param name="source">
        /// The sender
        /// </param>
        /// <param name="lastvalue">
        /// The last value before changed
        /// </param>
        /// <param name="newvalue">
        /// The new value
        /// </param>
        private void OnGroupSelectionChanged(object source, object lastvalue, object newvalue)
        {
            // The backing field is written instead of the property so that AllCheckedStateChanged
            // does not run. Otherwise unchecking one row would uncheck all of them. An empty list
            // counts as not all checked.
            m_IsAllChecked = InstallationsFound.Count > 0 && InstallationsFound.All(x => x.IsChecked);
            RaisePropertyChanged(() => IsAllChecked);

            // At least one checked row is needed for the selection to be valid. With zero rows it
            // is always false.
            IsInstallationsAssociationValid = InstallationsFound.Any(x => x.IsChecked);
        }

        #endregion

        #region OnCancelAdd

        /// <summary>
        /// Call when cancel command is trapped
        /// </summary>
        private void OnCancelAdd()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        #endregion

        #region OnValidation

        /// <summary>
        /// Call when validation command is trapped
        /// </summary>
        private void OnValidation()
        {
            // The result list is rebuilt from scratch on every validation, so a row that was
            // checked earlier and later unchecked is not kept.
            InstallationsToImportExport.Clear();
            foreach (var item in InstallationsFound)
            {
                if (item.IsChecked)
                {
                    InstallationsToImportExport.Add(item);
                }
            }

            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// Do some cleanup
        /// </summary>
        public override void Cleanup()
        {
            // Call base implementation
            base.Cleanup();

            // Unsubscribe to value changed on model
            if (InstallationsFound != null)
            {
                // ToList takes a snapshot before each model is cleaned up and unhooked, so the
                // loop does not rely on the collection staying unchanged during the loop.
                InstallationsFound.ToList().ForEach(x =>
                    {
                        x.Cleanup();
                        x.ValueChanged -= OnGroupSelectionChanged; 
                    });
            }
        }

        #endregion

        #endregion
    }
}
