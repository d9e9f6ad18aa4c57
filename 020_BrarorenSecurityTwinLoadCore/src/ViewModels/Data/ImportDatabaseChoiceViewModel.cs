using System;
using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Data
{
    /// <summary>
    /// Viewmodel associated with ImportDatabaseChoiceView
    /// </summary>
    public class ImportDatabaseChoiceViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Is member for property ImportNewClient
        /// </summary>
        private bool m_ImportNewClient;

        /// <summary>
        /// Is member for property CanImportNewClient
        /// </summary>
        private bool m_CanImportNewClient;

        /// <summary>
        /// Is member for property KeepChoice
        /// </summary>
        private bool m_KeepChoice;

        /// <summary>
        /// Is member for property ImportNewCommand
        /// </summary>
        private DelegateCommand m_ImportNewCommand;

        /// <summary>
        /// Is member for property ImportOldCommand
        /// </summary>
        private DelegateCommand m_ImportOldCommand;

        /// <summary>
        /// Is member for property CancelAddCommand
        /// </summary>
        private DelegateCommand m_CancelAddCommand;

        /// <summary>
        /// Is member for property NewInstallationClient
        /// </summary>
        private InstallationClientBo m_NewInstallationClient;

        /// <summary>
        /// Is member for property OldInstallationClient
        /// </summary>
        private InstallationClientBo m_OldInstallationClient;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ImportDatabaseChoiceViewModel(
            InstallationClientBo newInstallationClient,
            InstallationClientBo oldInstallationClient)
        {
            // Both clients are required because the name and date label getters dereference them
            // without any null check.
            if (newInstallationClient == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'newInstallationClient' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("newInstallationClient", "The parameter 'newInstallationClient' is null");
            }

            if (oldInstallationClient == null)
            {
                string message = GetType().Name + " - Constructor - The parameter 'oldInstallationClient' is null.";
                Logger.Log(message, Microsoft.Practices.Prism.Logging.Category.Info, Microsoft.Practices.Prism.Logging.Priority.Low);
                throw new ArgumentNullException("oldInstallationClient", "The parameter 'oldInstallationClient' is null");
            }

            // These go through the property setters, which call value.Equals on the incoming
            // object, so the null checks above must run first.
            NewInstallationClient = newInstallationClient;
            OldInstallationClient = oldInstallationClient;

            // Without a client on the incoming record there is nothing to import as new, so the
            // view can use this flag to disable that choice.
            CanImportNewClient = newInstallationClient.Client != null;
        }

        #endregion

        #region Properties

        #region ImportNewClient

        /// <summary>
        /// Is public property for import new client
        /// </summary>
        public bool ImportNewClient
        {
            get
            {
                return m_ImportNewClient;
            }

            set
            {
                if (!value.Equals(m_ImportNewClient))
                {
                    m_ImportNewClient = value;
                    RaisePropertyChanged(() => ImportNewClient);
                }
            }
        }

        #endregion

        #region CanImportNewClient

        /// <summary>
        /// Is public property for can import new client
        /// </summary>
        public bool CanImportNewClient
        {
            get
            {
                return m_CanImportNewClient;
            }

            set
            {
                if (!value.Equals(m_CanImportNewClient))
                {
                    m_CanImportNewClient = value;
                    RaisePropertyChanged(() => CanImportNewClient);
                }
            }
        }

        #endregion
        
        #region KeepChoice

        /// <summary>
        /// Is public property for keep choice
        /// </summary>
        public bool KeepChoice
        {
            get
            {
                return m_KeepChoice;
            }

            set
            {
                if (!value.Equals(m_KeepChoice))
                {
                    m_KeepChoice = value;
                    RaisePropertyChanged(() => KeepChoice);
                }
            }
        }

        #endregion
        
        #region ImportNewCommand

        /// <summary>
        /// Is public property for import new
        /// </summary>
        public DelegateCommand ImportNewCommand
        {
            get
            {
                if (m_ImportNewCommand == null)
                {
                    m_ImportNewCommand = new DelegateCommand(OnImportNew);
                }

                return m_ImportNewCommand;
            }
        }

        #endregion

        #region ImportOldCommand

        /// <summary>
        /// Is public property for import old
        /// </summary>
        public DelegateCommand ImportOldCommand
        {
            get
            {
                if (m_ImportOldCommand == null)
                {
                    m_ImportOldCommand = new DelegateCommand(OnImportOld);
                }

                return m_ImportOldCommand;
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

        #region NewInstallationClient

        /// <summary>
        /// Is public property for installation client to import
        /// </summary>
        public InstallationClientBo NewInstallationClient
        {
            get
            {
                return m_NewInstallationClient;
            }

            set
            {
                // The setter calls Equals on the new value, so assigning null throws a
                // NullReferenceException rather than clearing the property.
                if (!value.Equals(m_NewInstallationClient))
                {
                    m_NewInstallationClient = value;
                    RaisePropertyChanged(() => NewInstallationClient);
                    // The name and date labels are derived from this object, so they are raised
                    // here too, or the view would keep showing the previous installation.
                    RaisePropertyChanged(() => NewInstallationName);
                    RaisePropertyChanged(() => NewInstallationDateLastConnection);
                }
            }
        }

        #endregion

        #region OldInstallationClient

        /// <summary>
        /// Is public property for installation client already created
        /// </summary>
        public InstallationClientBo OldInstallationClient
        {
            get
            {
                return m_OldInstallationClient;
            }

            set
            {
                // Same rule as the new client: null throws, and the derived labels are refreshed
                // together with the object.
                if (!value.Equals(m_OldInstallationClient))
                {
                    m_OldInstallationClient = value;
                    RaisePropertyChanged(() => OldInstallationClient);
                    RaisePropertyChanged(() => OldInstallationName);
                    RaisePropertyChanged(() => OldInstallationDateLastConnection);
                }
            }
        }

        #endregion

        #region NewInstallationName

        /// <summary>
        /// Is public read-only property defining new installation name label
        /// </summary>
        public string NewInstallationName
        {
            get
            {
                // The name is wrapped in literal double quotes, so an installation named Site A is
                // shown as "Site A".
                return string.Format("\"{0}\"", m_NewInstallationClient.Installation.Name);
            }
        }

        #endregion

        #region NewInstallationDateLastConnection

        /// <summary>
        /// Is public read-only property defining new installation date last connection label
        /// </summary>
        public string NewInstallationDateLastConnection
        {
            get
            {
                string label = string.Empty;
                // A missing last connection date gives an empty label rather than empty
                // parentheses.
                if (m_NewInstallationClient.Installation.DateLastConnection.HasValue)
                {
                    // The "g" format is the short date plus short time of the current culture,
                    // shown in parentheses after the name.
                    label = string.Format("({0})", m_NewInstallationClient.Installation.DateLastConnection.Value.ToString("g"));
                }

                return label;
            }
        }

        #endregion

        #region OldInstallationName

        /// <summary>
        /// Is public read-only property defining old installation name label
        /// </summary>
        public string OldInstallationName
        {
            get
            {
                return string.Format("\"{0}\"", m_OldInstallationClient.Installation.Name);
            }
        }

        #endregion

        #region OldInstallationDateLastConnection

        /// <summary>
        /// Is public read-only property defining old installation date last connection label
        /// </summary>
        public string OldInstallationDateLastConnection
        {
            get
            {
                string label = string.Empty;
                if (m_OldInstallationClient.Installation.DateLastConnection.HasValue)
                {
                    label = string.Format("({0})", m_OldInstallationClient.Installation.DateLastConnection.Value.ToString("g"));
                }

                return label;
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
            //Call base implementation
            base.OnNavigatedTo(navigationContext);

            // By default we import the new client
            ImportNewClient = true;
            // Both flags are reset on every navigation, so a choice left from an earlier showing
            // of the dialog does not carry over.
            KeepChoice = false;
        }

        #endregion

        #region OnCancelAdd

        /// <summary>
        /// Call when cancel command is trapped
        /// </summary>
        private void OnCancelAdd()
        {
            // Each button closes the dialog with its own result, and the caller tells the three
            // apart only by that CustomDialogResult value.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        #endregion

        #region OnImportNew
        
        /// <summary>
        /// Call when import new command is trapped
        /// </summary>
        private void OnImportNew()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
        }

        #endregion

        #region OnImportOld

        /// <summary>
        /// Call when import old command is trapped
        /// </summary>
        private void OnImportOld()
        {
            // ImportOldClient is a third result beside Ok and Cancel, and it means the copy
            // already in the database is the one kept.
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.ImportOldClient); 
        }

        #endregion

        #endregion
    }
}
