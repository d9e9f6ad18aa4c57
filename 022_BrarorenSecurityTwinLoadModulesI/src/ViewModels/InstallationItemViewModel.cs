/*
 * Wraps one client installation for display and derives a formatted last-connection time and a
 * reminder state from the installation record. When the record or its dates are missing, both
 * derived values fall back to defaults: the current time and NoReminder. UpdateCulture only
 * re-raises the formatted date so that bindings read it again under the new current culture, and
 * ConnectToInstallation opens the connection dialog for the wrapped installation.
 */
namespace Braroren.Security.TwinLoad.Modules.Installations.ViewModels
{
    using System;
    using System.Globalization;

    using Braroren.Security.TwinLoad.Business.CompositeServices.CompositeServicesContract.BusinessObject;
    using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.Installation;
    using Braroren.Security.TwinLoad.Core.ViewModels.Common;
    using Braroren.Security.TwinLoad.Localization;

    using Microsoft.Practices.Prism.Logging;

    /// <summary>
    /// InstallationItemViewModel class.
    /// </summary>
    public class InstallationItemViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Describes installationInfos.
        /// </summary>
        private InstallationClientBo m_InstallationInfos;

        /// <summary>
        /// Gets or sets the installation's Infos.
        /// </summary>
        public InstallationClientBo InstallationInfos
        {
            get
            {
                return m_InstallationInfos;
            }

            set
            {
                // Compares by reference, so assigning the same object raises nothing; only
                // InstallationInfos itself is notified, not the date or reminder properties
                // derived from it.
                if (m_InstallationInfos == value)
                {
                    return;
                }

                m_InstallationInfos = value;
                RaisePropertyChanged(() => InstallationInfos);
            }
        }

        /// <summary>
        /// Gets the formatted DateLastConnection.
        /// </summary>
        public string DateLastConnectionFormatted
        {
            get
            {
                // The F specifier gives the current culture's full date and long time pattern, so
                // the text depends on the culture at the moment of reading.
                return string.Format(CultureInfo.CurrentCulture, "{0:F}", DateLastConnection);
            }
        }

        /// <summary>
        /// Gets the DateLastConnection.
        /// </summary>
        public DateTime DateLastConnection
        {
            get
            {
                // Starts from the current local time, which is returned when the record, its
                // installation or the date is missing, so an installation with no recorded
                // connection shows as connected now.
                DateTime result = DateTime.Now;
                if (m_InstallationInfos != null && m_InstallationInfos.Installation != null)
                {
                    if (m_InstallationInfos.Installation.DateLastConnection.HasValue)
                    {
                        result = m_InstallationInfos.Installation.DateLastConnection.Value;
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Gets the ReminderNoteState.
        /// </summary>
        public InstallationReminderNoteState ReminderNoteState
        {
            get
            {
                // NoReminder is returned when there is no record, no installation or no reminder
                // date.
                var result = InstallationReminderNoteState.NoReminder;
                if (m_InstallationInfos != null && m_InstallationInfos.Installation != null)
                {
                    if (m_InstallationInfos.Installation.DateReminder.HasValue)
                    {
                        var dateReminder = m_InstallationInfos.Installation.DateReminder.Value;
                        // The comparisons use today's local midnight, so the hour of the check
                        // does not change the result, while the reminder keeps its own time of
                        // day.
                        var dateTimeToday = DateTime.Now.Date;
                        var dateTimeTodayPlusSevenDays = dateTimeToday.AddDays(7);

                        // A reminder at or before today's midnight is overdue; e.g. today 10
                        // March, a reminder at 10 March 00:00 is ReminderPassed, while 10 March 09:00
                        // falls to the next check.
                        if (dateTimeToday >= dateReminder)
                        {
                            result = InstallationReminderNoteState.ReminderPassed;
                        }
                        else if(dateReminder <= dateTimeTodayPlusSevenDays)
                        {
                            // Reached for reminders after today's midnight T and up to T plus 7
                            // days at 00:00 inclusive; a reminder at T plus 7 days 09:00 falls
                            // through to ReminderSet instead.
                            result = InstallationReminderNoteState.ReminderClose;
                        }
                        else
                        {
                            // Reminders further ahead than seven days get the ReminderSet state.
                            result = InstallationReminderNoteState.ReminderSet;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InstallationItemViewModel" /> class.
        /// </summary>
        /// <param name="installationInfos">The installation's infos.</param>
        public InstallationItemViewModel(InstallationClientBo installationInfos)
        {
            // The instance is required at construction, but the setter accepts later replacements,
            // including null, so the properties check for null again.
            if (installationInfos == null)
            {
                string msg = GetType().Name + " - Constructor InstallationItemViewModel - The parameter "
                             + "'installationInfos' is null.";
                Logger.Log(msg, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("installationInfos", "The parameter 'installationInfos' is null");
            }

            m_InstallationInfos = installationInfos;
        }

        /// <summary>
        /// Updates the culture.
        /// </summary>
        /// <param name="newCulture">The new culture.</param>
        public void UpdateCulture(CultureInfo newCulture)
        {
            // The culture argument is not used; raising the change makes bindings call
            // DateLastConnectionFormatted again, which formats with CultureInfo.CurrentCulture at
            // that moment.
            RaisePropertyChanged(() => DateLastConnectionFormatted);
        }

        /// <summary>
        /// Connects to installation.
        /// </summary>
        public void ConnectToInstallation()
        {
            // The path carries the installation id and False for iserialnumbervisible; for id 42
            // it is InstallationConnectionView?installationid=42&iserialnumbervisible=False.
            // Unlike the discovered-systems flow, no dialog is closed first.
            if (m_InstallationInfos != null)
            {
                var path = string.Format(
                    CultureInfo.CurrentCulture,
                    "InstallationConnectionView?installationid={0}&iserialnumbervisible={1}",
                    m_InstallationInfos.Installation.Id,
                    false);

                DialogService.ShowModuleDialog(LocalizationStrings.ConnectToInstallation, path, null);
            }
        }
    }
}
