/*
 * A bindable view-model entry for one module in a configuration view, holding enabled and visible
 * flags, a display title, a module name and a page URL. Setting ModuleName uses that name as a
 * resource key to fill Title. The constructor subscribes to the culture-changed event so the title
 * is looked up again when the language changes. Cleanup removes that subscription through the
 * token shared with the constructor.
 */
using System;
using System.Text;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using System.Linq.Expressions;
using System.Globalization;
using Braroren.Security.TwinLoad.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Events;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationManager.Models
{
    public class ModuleConfigurationDefinition : BrarorenViewModelBase
    {
        #region Attribute

        /// <summary>
        /// Both flags start as true until a binding or caller sets them.
        /// </summary>
        private bool m_IsEnabled = true;

        private bool m_IsVisible = true;

        private string m_Title;

        private string m_ModuleName;

        /// <summary>
        /// Language changed event token.
        /// </summary>
        private Microsoft.Practices.Prism.Events.SubscriptionToken m_LanguageChangedToken;
        #endregion

        #region Properties

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                // Notifies only on a real change, so setting the same value again raises no
                // PropertyChanged.
                if (m_IsEnabled != value)
                {
                    m_IsEnabled = value;
                    RaisePropertyChanged(() => IsEnabled);
                }
            }
        }

        public bool IsVisible
        {
            get { return m_IsVisible; }
            set
            {
                if (m_IsVisible != value)
                {
                    m_IsVisible = value;
                    RaisePropertyChanged(() => IsVisible);
                }
            }
        }

        public string Title
        {
            get { return m_Title; }
            set 
            {
                if (m_Title != value)
                {
                    m_Title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        public string ModuleName
        {
            get { return m_ModuleName; }
            set
            {
                if (m_ModuleName != value)
                {
                    m_ModuleName = value;
                    // ModuleName raises no notification of its own. The Title setter raises it
                    // when the lookup result differs. GetString returns null for an unknown key,
                    // which makes Title null.
                    Title = LocalizationStrings.ResourceManager.GetString(ModuleName);
                }
            }
        }

        public string PageUrl { get; set; }

		#endregion

		#region Konstruktor

        /// <summary>
        /// Subscribing here means every instance receives culture changes until Cleanup runs.
        /// </summary>
        public ModuleConfigurationDefinition()
        {
            // Hole den Unterabonnementtoken für das Ereignis 'Sprache hat sich geändert'
            m_LanguageChangedToken = EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Diese Methode empfängt das Ereignis 'Sprache hat sich geändert' vom System und legt das Modul-Titelobjekt entsprechend neu fest.
        /// </summary>
        /// <param name="cultureInfo">Neue Sprache für die Anwendung.</param>
        private void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // GetString with no culture argument resolves against the current UI culture, so the
            // new language's text is picked up.
            Title = LocalizationStrings.ResourceManager.GetString(ModuleName);
        }

        #endregion

        #region BrarorenViewModelBase implementation

        /// <summary>
        /// Cleanup method.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Unsubscribes only when a token exists.
            if (m_LanguageChangedToken != null)
            {
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(m_LanguageChangedToken);
            }
        }
        #endregion
    }
}
