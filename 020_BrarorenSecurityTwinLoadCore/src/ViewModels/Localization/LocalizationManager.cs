using System.Reflection;
using System.Resources;
using System.Threading;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Localization
{
    /// <summary>
    /// Manage external stringResources
    /// </summary>
    public class LocalizationManager : BrarorenViewModelBase
    {
        #region variables locales

        /// <summary>
        /// Local variable for Resources
        /// </summary>
        private LocalizationStrings m_LocalizationStrings;

        /// <summary>
        /// Get the ViewModel for Resources (Binding Resources)
        /// </summary>
        public LocalizationStrings Resources { get { return m_LocalizationStrings ?? (m_LocalizationStrings = new LocalizationStrings()); } }

        /// <summary>
        /// Local variable for EventLogResources
        /// </summary>
        private EventLogResources m_EventLogResources;

        /// <summary>
        /// Get the ViewModel for EventLogResources (Binding EventLogResources)
        /// </summary>
        public EventLogResources EventLogResources { get { return m_EventLogResources ?? (m_EventLogResources = new EventLogResources()); } }

        /// <summary>
        /// Local variable for SystemCommandResources
        /// </summary>
        private SystemCommandResources m_SystemCommandResources;

        /// <summary>
        /// Get the ViewModel for SystemCommandResources (Binding SystemCommandResources)
        /// </summary>
        public SystemCommandResources SystemCommandResources { get { return m_SystemCommandResources ?? (m_SystemCommandResources = new SystemCommandResources()); } }

        /// <summary>
        /// Local variable for ClientResources
        /// </summary>
        private ClientResources m_ClientResources;

        /// <summary>
        /// Get the ViewModel for ClientResources (Binding ClientResources)
        /// </summary>
        public ClientResources ClientResources { get { return m_ClientResources ?? (m_ClientResources = new ClientResources()); } }

        /// <summary>
        /// Local variable for AfterSalesServiceResources
        /// </summary>
        private AfterSalesServiceResources m_AfterSalesServiceResources;

        /// <summary>
        /// Get the ViewModel for AfterSalesServiceResources (Binding AfterSalesServiceResources)
        /// </summary>
        public AfterSalesServiceResources AfterSalesServiceResources { get { return m_AfterSalesServiceResources ?? (m_AfterSalesServiceResources = new AfterSalesServiceResources()); } }

        #endregion

        #region methodes

        /// <summary>
        /// Update the resources UI
        /// </summary>
        public void UpdateResources()
        {
            // Each resource group is raised separately so every binding to any group re-reads its
            // strings in the new culture.
            RaisePropertyChanged(() => Resources);
            RaisePropertyChanged(() => AfterSalesServiceResources);
            RaisePropertyChanged(() => EventLogResources);
            RaisePropertyChanged(() => SystemCommandResources);
            RaisePropertyChanged(() => ClientResources);

            // The culture is published after the bindings are refreshed, so subscribers such as
            // grid controls rebuild their text with the new translations.
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Publish(Thread.CurrentThread.CurrentUICulture);
        }

        #endregion
    }
}
