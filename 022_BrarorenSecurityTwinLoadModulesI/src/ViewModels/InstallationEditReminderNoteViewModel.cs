/*
 * Backs a dialog that edits one installation's reminder note and date. Navigation supplies an
 * installation id, the matching installation is loaded through the installation service, and its
 * original note and date are kept aside while copies go into the bindable properties. Apply saves
 * the edited note and date, and Delete saves an empty note with no date. Both run the save through
 * the loading helper, publish a reminder-changed event carrying the installation id and close the
 * dialog, while Cancel only closes it. Apply needs a date on or after DisplayDateStart, and Delete
 * needs the loaded installation to have had a date.
 */
using Braroren.Security.TwinLoad.Business.Services.ServicesContract;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.BusinessObject;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    /// <summary>
    /// ViewModel for the view InstallationEditReminderNoteView.xaml.
    /// </summary>
    public class InstallationEditReminderNoteViewModel : BrarorenViewModelBase
    {
        #region Constants

        /// <summary>
        /// Exposed through ReminderNoteMaxLength so the view can cap the length of the note input.
        /// </summary>
        private const int REMINDER_NOTE_MAX_LENGTH = 1500;

        #endregion

        #region Attributes

        private string m_Name;
        private string m_ReminderNote;
        private DateTime? m_ReminderDate;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_DeleteCommand;
        private DelegateCommand m_ApplyCommand;

        /// <summary>
        /// These hold the loaded values, not the edited ones. DisplayDateStart and CanDelete read
        /// them, so editing ReminderDate never changes whether Delete is enabled.
        /// </summary>
        private string m_OriginalReminderNote;
        private DateTime? m_OriginalReminderDate;

        private Guid m_InstallationId;

        private IInstallationService m_InstallationService;

        private InstallationBo m_Installation;

        #endregion

        #region Properties

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                if (value != m_Name)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string ReminderNote
        {
            get
            {
                return m_ReminderNote;
            }
            set
            {
                if (value != m_ReminderNote)
                {
                    m_ReminderNote = value;
                    RaisePropertyChanged(() => ReminderNote);
                }
            }
        }

        public DateTime? ReminderDate
        {
            get
            {
                return m_ReminderDate;
            }
            set
            {
                if (value != m_ReminderDate)
                {
                    m_ReminderDate = value;
                    RaisePropertyChanged(() => ReminderDate);
                    // CanApply reads ReminderDate, so each date change re-evaluates the Apply
                    // button. Note changes need no such call because CanApply ignores the note.
                    ApplyCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// The earliest selectable date is today, or the original reminder date if that is earlier,
        /// so an existing past reminder stays valid. With today on 10 May and an original date of 2
        /// May it returns 2 May; with an original date of 20 May it returns 10 May.
        /// </summary>
        public DateTime DisplayDateStart
        {
            get
            {
                // Date drops the time of day, so the comparisons here and in CanApply are by whole
                // days.
                DateTime firstValidDate = DateTime.Now.Date;
                if (m_OriginalReminderDate != null && m_OriginalReminderDate < firstValidDate)
                {
                    firstValidDate = m_OriginalReminderDate.Value;
                }
                return firstValidDate;
            }
        }

        public int ReminderNoteMaxLength
        {
            get { return REMINDER_NOTE_MAX_LENGTH; }
        }

        public DelegateCommand ApplyCommand
        {
            get
            {
                if (m_ApplyCommand == null)
                {
                    // Created lazily on first read. The ReminderDate setter goes through this
                    // getter, so the command exists before it is raised.
                    m_ApplyCommand = new DelegateCommand(OnApply, CanApply);
                }
                return m_ApplyCommand;
            }
        }

        public DelegateCommand CancelCommand
        {
            get
            {
                if (m_CancelCommand == null)
                {
                    m_CancelCommand = new DelegateCommand(OnCancel);
                }
                return m_CancelCommand;
            }
        }

        public DelegateCommand DeleteCommand
        {
            get
            {
                if (m_DeleteCommand == null)
                {
                    m_DeleteCommand = new DelegateCommand(OnDelete, CanDelete);
                }
                return m_DeleteCommand;
            }
        }

        #endregion

        #region Constructor

        public InstallationEditReminderNoteViewModel(IInstallationService installationService)
        {
            if (installationService == null)
            {
                const string EXCEPTION_MESSAGE = "'installationService' is null";
                // The failure is logged before the exception is thrown.
                Logger.Log(GetType().Name + " - Constructor - The parameter " + EXCEPTION_MESSAGE + ".", Category.Info, Priority.Low);
                throw new ArgumentNullException("installationService", "The parameter " + EXCEPTION_MESSAGE);
            }

            m_InstallationService = installationService;
        }

        #endregion

        #region Methods

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            if (navigationContext != null)
            {
                Guid installationId;
                // If the parameter is missing or is not a GUID, nothing is loaded. ReminderDate
                // then stays null, which disables Apply, and m_Installation stays null, so OnApply
                // and OnDelete save nothing.
                string installationIdAsString = navigationContext.Parameters["installationid"];
                if (Guid.TryParse(installationIdAsString, out installationId))
                {
                    m_InstallationId = installationId;
                    Initialize();
                }
            }
        }

        private void Initialize()
        {
            // Looks up a single id and uses the first result. A null or empty result leaves every
            // field at its default.
            IList<InstallationBo> resultList = m_InstallationService.FindByIds(new List<Guid>() { m_InstallationId });
            if (resultList != null && resultList.Any())
            {
                m_Installation = resultList.First();

                m_OriginalReminderNote = m_Installation.ReminderNote;
                m_OriginalReminderDate = m_Installation.DateReminder;

                Name = m_Installation.Name;
                // Values are set through the properties so change notifications reach the view,
                // and the date setter re-evaluates Apply.
                ReminderNote = m_OriginalReminderNote;
                ReminderDate = m_OriginalReminderDate;
                // CanDelete depends on the original date loaded here, after the view bound the command.
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        private void OnApply()
        {
            if (m_Installation != null)
            {
                // The first delegate performs the save. The second publishes the change event and
                // closes the dialog with an Ok result. The two strings are the title and content
                // of the loading display.
                ExecuteActionWithLoading(delegate
                {
                    m_InstallationService.ChangeReminder(m_Installation, ReminderNote, ReminderDate);
                },
                delegate
                {
                    EventAggregator.GetEvent<InstallationReminderNoteChangedEvent>().Publish(m_Installation.Id);
                    DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Ok);
                },
                LocalizationStrings.InstallationsReminderEditingInProgressTitle,
                LocalizationStrings.InstallationsReminderEditingInProgressContent);
            }
        }

        private bool CanApply()
        {
            // With DisplayDateStart on 10 May, a date of 9 May gives false and a date of 10 May
            // gives true. A null date always gives false.
            return (ReminderDate != null && ReminderDate.Value >= DisplayDateStart);
        }

        private void OnCancel()
        {
            DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
        }

        private void OnDelete()
        {
            // The properties are cleared first so the save below sends an empty note and a null
            // date. Clearing the date also disables Apply.
            ReminderNote = string.Empty;
            ReminderDate = null;

            if (m_Installation != null)
            {
                ExecuteActionWithLoading(delegate
                {
                    m_InstallationService.ChangeReminder(m_Installation, ReminderNote, ReminderDate);
                },
                delegate
                {
                    EventAggregator.GetEvent<InstallationReminderNoteChangedEvent>().Publish(m_Installation.Id);
                    // The dialog closes with a Cancel result here, even though the cleared
                    // reminder has been saved.
                    DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Cancel);
                },
                LocalizationStrings.InstallationsReminderEditingInProgressTitle,
                LocalizationStrings.InstallationsReminderEditingInProgressContent);
            }
        }

        private bool CanDelete()
        {
            // Only the original date counts, so an installation that has a note but no date leaves
            // Delete disabled.
            return (m_OriginalReminderDate != null);
        }

        #endregion
    }
}
