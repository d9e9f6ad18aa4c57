/*
 * Keeps the application's current culture and tells the UI to reload its texts when the culture
 * changes. The constructor turns a fixed list of culture codes into CultureInfo objects and picks
 * as the starting culture the one whose language matches the calling thread's UI culture.
 * ChangeCulture sets both cultures of the calling thread and then calls UpdateResources.
 * UpdateResources hands the refresh to a LocalizationManager if RegisterManager has stored one,
 * and otherwise publishes CultureInfoChangedEvent. Whether a manager was registered before a
 * culture change therefore decides which of the two paths runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Braroren.Security.TwinLoad.Core.ViewModels.Localization;
using Braroren.Security.TwinLoad.Infrastructure.Events;

namespace Braroren.Security.TwinLoad.Core.Services.Localization
{
    public class LocalizationService : ILocalizationService
    {
        #region Attributs

        private readonly IEventAggregator m_EventAggregator;
        /// <summary>
        /// Order matters: the constructor keeps the first entry whose language matches, so each
        /// language appears only once here.
        /// </summary>
        private List<string> m_CultureCodes = new List<string> { "fr-FR", "en-US", "de-DE", "es-ES", "it-IT", "nl-NL" };
        private List<CultureInfo> m_AvailableCultures = new List<CultureInfo>();
        private LocalizationManager m_LocalizationManager;
        private ILoggerFacade m_LoggerService;

        #endregion

        #region Constructeur

        public LocalizationService(IEventAggregator eventAggregator, ILoggerFacade loggerService)
        {            
            // Log récupération des paramètres
            if (loggerService == null)
            {
                // The logger is checked first and thrown on without logging, because every later
                // failure is reported through it.
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }

            m_LoggerService = loggerService;
            if (eventAggregator == null)
            {
                string message = this.GetType().Name + " - Constructor LocalizationService - The parameter 'eventAggregator' is null.";
                m_LoggerService.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("eventAggregator", "The parameter 'eventAggregator' is null");
            }

            m_EventAggregator = eventAggregator;
            m_CultureCodes.ForEach(culture => m_AvailableCultures.Add(new CultureInfo(culture)));
            // Only the three-letter language is compared, so the region is ignored: a UI culture
            // of en-GB gives "eng" and selects en-US. If no language matches, CurrentCulture stays
            // null.
            CurrentCulture = m_AvailableCultures.FirstOrDefault(culture => culture.ThreeLetterISOLanguageName == Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName);            
        }

        #endregion

        #region Proprietés

        public CultureInfo CurrentCulture { get; private set; }

        public ICollection<CultureInfo> AvailableCultures 
        {
            get { return m_AvailableCultures; } 
        }

        #endregion

        #region Méthodes

        public void ChangeCulture(CultureInfo culture)
        {
            // Log validation parameters
            if (culture == null)
            {
                string message = this.GetType().Name + " - Method ChangeCulture - The parameter 'culture' is null.";
                m_LoggerService.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("culture", "The parameter 'culture' is null");
            }

            CurrentCulture = culture;            
            // Only the calling thread is switched; other threads keep their own cultures.
            Thread.CurrentThread.CurrentCulture = CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = CurrentCulture;
            UpdateResources();
        }

        public void UpdateResources()
        {
            // The two paths are exclusive: once a manager is registered, CultureInfoChangedEvent
            // is no longer published from here.
            if (m_LocalizationManager != null)
            {
                m_LocalizationManager.UpdateResources();
            }
            else
            {
                m_EventAggregator.GetEvent<CultureInfoChangedEvent>().Publish(CurrentCulture);
            }
        }

        public void RegisterManager(LocalizationManager manager)
        {
            // Log validation parameters
            if (manager == null)
            {
                string message = this.GetType().Name + " - Method RegisterManager - The parameter 'manager' is null.";
                m_LoggerService.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("manager", "The parameter 'manager' is null");
            }

            // A second call replaces the earlier manager.
            m_LocalizationManager = manager;            
        }

        #endregion
    }
}
