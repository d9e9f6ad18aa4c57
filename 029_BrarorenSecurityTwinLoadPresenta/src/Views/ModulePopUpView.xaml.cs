/*
 * Hosts a module view inside a popup. It creates a Prism region named after this control's
 * UniqueId, registers it with the given region manager, and navigates that region to the requested
 * view once the control has loaded. Cleanup undoes this in reverse. It tells each hosted view
 * model the popup is closing, then deactivates and removes the views. Finally it drops the region
 * from the manager and detaches the load handler.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Views
{
    public partial class ModulePopUpView
    {
        #region Private Members

        private readonly IRegionManager m_RegionManager;
        /// <summary>
        /// Set by the region lookup in the constructor. With the parameterless constructor it stays
        /// null, so OnLoaded and the region part of Cleanup do nothing.
        /// </summary>
        private IRegion m_ModuleContainerRegion;
        private ILoggerFacade m_LoggerService;

        #endregion

        #region Constructors

        private string m_RequestedViewName = string.Empty;
        public ModulePopUpView()
        {
            this.InitializeComponent();
        }

        public ModulePopUpView(IRegionManager regionManager, string requestedViewName, ILoggerFacade loggerService)
            : this()
        {
            // The logger is checked first because the region-manager failure below is logged
            // through it before the exception is thrown.
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }

            m_LoggerService = loggerService;

            if (regionManager == null)
            {
                string message = GetType().Name + " - Constructor ModulePopUpView - The parameter 'regionManager' is null.";
                m_LoggerService.Log(message, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("regionManager", "The parameter 'regionManager' is null");
            }
            m_RequestedViewName = requestedViewName;
            m_RegionManager = regionManager;
            // Naming the ModuleContainer region after UniqueId keeps the regions of separate
            // popups apart. The same string is used for the lookup, the navigation and the
            // removal.
            ModuleContainer.SetValue(RegionManager.RegionNameProperty, UniqueId.ToString());
            // The manager is attached and the regions are updated before the lookup, so the region
            // just named is registered when the indexer on the next line reads it.
            RegionManager.SetRegionManager(this, m_RegionManager);
            RegionManager.UpdateRegions();
            m_ModuleContainerRegion = m_RegionManager.Regions[UniqueId.ToString()];
            // Navigation is deferred until the control raises Loaded rather than done here in the
            // constructor.
            this.Loaded += new System.Windows.RoutedEventHandler(OnLoaded);
        }

        #endregion

        #region public methods

        public override void Cleanup()
        {
            base.Cleanup();

            if (m_ModuleContainerRegion != null)
            {
                // unload/destroy old view first
                foreach (UserControl view in m_ModuleContainerRegion.Views.ToList())
                {
                    try
                    {
                        // ToList above takes a snapshot, so removing views inside the loop does
                        // not change the collection being enumerated. Any view model derived from
                        // BrarorenViewModelBase is told the popup is closing before its view is
                        // deactivated.
                        var viewBase = view.DataContext as BrarorenViewModelBase;
                        if (viewBase != null)
                        {
                            viewBase.PopupClosing();
                        }
                        m_ModuleContainerRegion.Deactivate(view);
                        // Membership is checked first, so Remove is called only for a view the
                        // region still lists.
                        if (m_ModuleContainerRegion.Views.Contains(view))
                        {
                            m_ModuleContainerRegion.Remove(view);
                        }
                    }
                    catch (Exception)
                    {
                        // ignored
                    }
                }

                // ReSharper disable PossibleNullReferenceException
                m_RegionManager.Regions.Remove(UniqueId.ToString());
                // ReSharper restore PossibleNullReferenceException
            }

            // A new delegate instance can remove the handler because delegates compare equal by
            // target and method, so the handler added in the constructor is detached.
            this.Loaded -= new System.Windows.RoutedEventHandler(OnLoaded);
        }
        #endregion


        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_ModuleContainerRegion != null)
            {
                // The requested name is passed as a relative URI naming the view to show in this
                // popup's region.
                m_RegionManager.RequestNavigate(UniqueId.ToString(), new Uri(m_RequestedViewName, UriKind.Relative));
            }
        }

    }
}
