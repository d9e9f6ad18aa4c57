using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.ViewModel;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Infrastructure.Events;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Core.ViewModels.TreeView
{
    /// <summary>
    /// Represents an item displayed in the tree view allowing the navigation to the corresponding page.
    /// </summary>
    public class HierarchicalNavigationLink : BrarorenViewModelBase
    {
        #region Attributes

        private string m_DefaultName;
        private string m_PersonnalizedName;
        private bool m_IsUpdated;
        private bool m_IsSelected;
        private SubscriptionToken m_ValidationChangedToken;
        private SubscriptionToken m_InstallationActionChangedToken;
        private ValidatedBrarorenViewModelBase m_ValidatedObject;

        private bool m_IsExpanded;
        private bool m_IsInAnomaly;

        private bool m_DisplayChildrenCount;

        #endregion

        #region Properties

        /// <summary>
        /// The category of the item to display.
        /// </summary>
        public TreeViewNodeCategory Category { get; set; }

        /// <summary>
        /// The name of the item to display in the tree view.
        /// </summary>
        public string DisplayName
        {
            get
            {
                // Tests the raw field rather than the property, because the property appends the
                // updated marker and would never be empty once the item is updated.
                if (!string.IsNullOrEmpty(m_PersonnalizedName))
                {
                    return PersonnalizedName;
                }
                else
                {
                    return DefaultName;
                }
            }
        }

        /// <summary>
        /// The name of the item to display in the tree view, if no personnalized name is given.
        /// </summary>
        public string DefaultName
        {
            get
            {
                // When the item is updated, the localized marker is appended in brackets after the
                // name, for example "Keypad 2" followed by " [" + marker + "]".
                return string.Format("{0}{1}", m_DefaultName, m_IsUpdated ? " [" + LocalizationStrings.InstallationDeviceNodeUpdated + "]" : "");
            }
            set
            {
                if (m_DefaultName != value)
                {
                    m_DefaultName = value;
                    RaisePropertyChanged(() => DefaultName);
                    // DisplayName is derived from this name, so it must be raised as well or the
                    // tree view keeps showing the old text.
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// The personnalized name of the item to display in the tree view.
        /// </summary>
        public string PersonnalizedName
        {
            get 
            { 
                // The same updated marker is appended here, so DisplayName shows the marker
                // whichever of the two names is in use.
                return string.Format("{0}{1}", m_PersonnalizedName, m_IsUpdated ? " [" + LocalizationStrings.InstallationDeviceNodeUpdated + "]" : ""); 
            }
            set
            {
                if (m_PersonnalizedName != value)
                {
                    m_PersonnalizedName = value;
                    RaisePropertyChanged(() => PersonnalizedName);
                    // DisplayName falls back to the default name only when this one is empty, so a
                    // change here can switch which name is displayed.
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// The device id.
        /// For example, the id of the device concerned by the item.
        /// </summary>
        public string DeviceId { get; set; }

        /// <summary>
        /// The device index.
        /// For example, the index of the device concerned by the item.
        /// </summary>
        public int DeviceIndex { get; private set; }

        /// <summary>
        /// The device number.
        /// For example, the number of the device concerned by the item.
        /// </summary>
        public int DeviceNumber { get { return DeviceIndex + 1; } }

        /// <summary>
        /// Defines whether the item was updated during an installation or not.
        /// </summary>
        public bool IsUpdated
        {
            get { return m_IsUpdated; }
            set
            {
                if (m_IsUpdated != value)
                {
                    m_IsUpdated = value;
                    // Both names embed the updated marker, but only DisplayName is raised here, so
                    // bindings on DefaultName or PersonnalizedName keep showing the old text.
                    RaisePropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// Defines whether the item is selected in the tree view or not.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                    // Selecting an item navigates to its page at once, and deselecting never
                    // navigates. The equality guard above keeps repeated sets to true from
                    // navigating twice.
                    if (m_IsSelected && Link != null)
                    {
                        Link.NavigateToLinkCommand.Execute();
                        // The module is announced only after the navigation command has run, and
                        // only when a module name was given.
                        if (!string.IsNullOrEmpty(ModuleName))
                        {
                            EventAggregator.GetEvent<SelectModuleEvent>().Publish(ModuleName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defines whether the item is in anomaly or not.
        /// </summary>
        public bool IsInAnomaly
        {
            get { return m_IsInAnomaly; }
            set
            {
                if (m_IsInAnomaly != value)
                {
                    m_IsInAnomaly = value;
                    RaisePropertyChanged(() => IsInAnomaly);
                }
            }
        }

        /// <summary>
        /// Display the children count
        /// The purpose of this property is to remove the display in after install screen
        /// </summary>
        public bool DisplayChildrenCount
        {
            get { return m_DisplayChildrenCount; }
            set
            {
                if (m_DisplayChildrenCount != value)
                {
                    m_DisplayChildrenCount = value;
                    RaisePropertyChanged(() => DisplayChildrenCount);
                }
            }
        }

        /// <summary>
        /// Defines whether the item is expanded in the tree view or not.
        /// </summary>
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                if (m_IsExpanded != value)
                {
                    m_IsExpanded = value;
                    RaisePropertyChanged(() => IsExpanded);
                }
            }
        }

        /// <summary>
        /// Defines whether the validation of the item is failed or not.
        /// </summary>
        public bool ValidationFailed
        {
            get
            {
                // Holds the last object reported by ValidationChangedEvent, whatever page sent it.
                // Once that object reads as valid, the reference is dropped, so later reads return
                // false without querying it again.
                if (m_ValidatedObject != null)
                {
                    if (!m_ValidatedObject.IsValid)
                    {
                        return true;
                    }
                    else
                    {
                        // This getter has a side effect: a single valid read clears the tracked
                        // object, and only a new ValidationChangedEvent makes this property report
                        // a failure again.
                        m_ValidatedObject = null;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The object describing the navigation link for this item.
        /// </summary>
        public NavigationLink Link { get; set; }

        /// <summary>
        /// The children of this item.
        /// </summary>
        public IList<HierarchicalNavigationLink> Children { get; private set; }

        /// <summary>
        /// The parent of this item.
        /// </summary>
        public HierarchicalNavigationLink Parent { get; private set; }

        /// <summary>
        /// The name of the module for this item.
        /// </summary>
        public string ModuleName { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes a new instance of the HierarchicalNavigationLink class.
        /// </summary>
        /// <param name="defaultName">The name of the item to display in the tree view.</param>
        /// <param name="personnalizedName">The personnalized name of the item to display in the tree view.</param>
        /// <param name="deviceIndex">The index of the device for this item.</param>
        /// <param name="link">The object describing the navigation link for this item.</param>
        /// <param name="treeViewNodeCategory">The category of the item.</param>
        /// <param name="isInAnomaly">Defines whether the item is in anomaly or not.</param>
        /// <param name="moduleName">The name of the module for this item.</param>
        public HierarchicalNavigationLink(
           string defaultName,
           string personnalizedName,
           int deviceIndex,
           NavigationLink link,
           TreeViewNodeCategory treeViewNodeCategory,
           bool isInAnomaly,
           string moduleName)
        {
            // The names and the link are required, but moduleName may be null or empty, and then
            // no module is published on selection.
            if (defaultName == null)
            {
                string initWithNullDefaultName = GetType().Name + " - Constructor HierarchicalNavigationLink - The parameter 'defaultName' is null.";
                Logger.Log(initWithNullDefaultName, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
                throw new System.ArgumentNullException("defaultName", "The parameter 'defaultName' is null");
            }

            if (personnalizedName == null)
            {
                string initWithNullPersonnalizedName = GetType().Name + " - Constructor HierarchicalNavigationLink - The parameter 'personnalizedName' is null.";
                Logger.Log(initWithNullPersonnalizedName, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
                throw new System.ArgumentNullException("personnalizedName", "The parameter 'personnalizedName' is null");
            }

            if (link == null)
            {
                string initWithNullLink = GetType().Name + " - Constructor HierarchicalNavigationLink - The parameter 'link' is null.";
                Logger.Log(initWithNullLink, Microsoft.Practices.Prism.Logging.Category.Exception, Priority.Medium);
                throw new System.ArgumentNullException("link", "The parameter 'link' is null");
            }

            // These assignments go through the property setters, so change notifications are
            // raised during construction.
            DefaultName = defaultName;
            PersonnalizedName = personnalizedName;
            DeviceIndex = deviceIndex;
            Link = link;
            Category = treeViewNodeCategory;
            IsInAnomaly = isInAnomaly;
            ModuleName = moduleName;
            DisplayChildrenCount = true;

            // Children is created only here, so the null checks in AddChild and RemoveChild never
            // fail for an item built by these constructors.
            Children = new ObservableCollection<HierarchicalNavigationLink>();

            // Every item subscribes to both events, so Cleanup must be called when the item is
            // discarded, otherwise the subscriptions stay active.
            m_ValidationChangedToken = EventAggregator.GetEvent<ValidationChangedEvent>().Subscribe(OnValidationChanged);
            m_InstallationActionChangedToken = EventAggregator.GetEvent<InstallationActionEvent>().Subscribe(OnInstallationActionChanged);
        }

        /// <summary>
        /// Initializes a new instance of the HierarchicalNavigationLink class.
        /// </summary>
        /// <param name="defaultName">The name of the item to display in the tree view.</param>
        /// <param name="link">The object describing the navigation link for this item.</param>
        /// <param name="treeViewNodeCategory">The category of the item.</param>
        /// <param name="isInAnomaly">Defines whether the item is in anomaly or not.</param>
        /// <param name="regionName">The name of the region for this item.</param>
        public HierarchicalNavigationLink(string defaultName, NavigationLink link, TreeViewNodeCategory treeViewNodeCategory, bool isInAnomaly, string regionName)
            : this(defaultName, string.Empty, 0, link, treeViewNodeCategory, isInAnomaly, regionName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the HierarchicalNavigationLink class.
        /// </summary>
        /// <param name="link">The object describing the navigation link for this item.</param>
        /// <param name="treeViewNodeCategory">The category of the item.</param>
        /// <param name="isInAnomaly">Defines whether the item is in anomaly or not.</param>
        public HierarchicalNavigationLink(NavigationLink link, TreeViewNodeCategory treeViewNodeCategory, bool isInAnomaly)
            : this(treeViewNodeCategory.ToString(), link, treeViewNodeCategory, isInAnomaly, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the HierarchicalNavigationLink class.
        /// </summary>
        /// <param name="personnalizedName">The personnalized name of the item to display in the tree view.</param>
        /// <param name="link">The object describing the navigation link for this item.</param>
        /// <param name="treeViewNodeCategory">The category of the item.</param>
        /// <param name="deviceIndex">The index of the device for this item.</param>
        /// <param name="isInAnomaly">Defines whether the item is in anomaly or not.</param>
        public HierarchicalNavigationLink(string personnalizedName, NavigationLink link, TreeViewNodeCategory treeViewNodeCategory, int deviceIndex, bool isInAnomaly)
            : this(string.Concat(treeViewNodeCategory.ToString(), " ", (deviceIndex + 1).ToString(CultureInfo.InvariantCulture)),
                   personnalizedName, deviceIndex, link, treeViewNodeCategory, isInAnomaly, string.Empty)
        {
        }

        /// <summary>
        /// Request the navigation to the item if the item is selected.
        /// This method is for internal use only (should only be called by the parent controling the displayed item).
        /// </summary>
        public void RequestNavigationToItem()
        {
            // Used to repeat navigation for an item that is already selected, since setting
            // IsSelected to true again does nothing.
            if (IsSelected)
            {
                // Unlike the IsSelected setter, Link is not checked for null here. The
                // constructors reject a null link, but the property can still be set to null
                // later.
                Link.NavigateToLinkCommand.Execute();
                if (!string.IsNullOrEmpty(ModuleName))
                {
                    EventAggregator.GetEvent<SelectModuleEvent>().Publish(ModuleName);
                }
            }
        }

        /// <summary>
        /// Add a child to this item.
        /// </summary>
        /// <param name="child">The child item to add.</param>
        public void AddChild(HierarchicalNavigationLink child)
        {
            // The parent is set before the child is added, so handlers of the collection change
            // already see the new parent.
            if (Children != null)
            {
                child.Parent = this;
                Children.Add(child);
            }
        }

        /// <summary>
        /// Remove a child to this item.
        /// </summary>
        /// <param name="child">The child item to remove.</param>
        public void RemoveChild(HierarchicalNavigationLink child)
        {
            if (Children != null)
            {
                // The child is deselected before it is removed, which leaves no detached item in
                // the selected state. Deselecting never triggers navigation.
                child.IsSelected = false;
                Children.Remove(child);
                child.Parent = null;
            }
        }

        /// <summary>
        /// Sets IsSelected, which navigates again if the item was not already selected.
        /// </summary>
        private void OnLinkDisplayed()
        {
            IsSelected = true;
        }

        private void OnValidationChanged(object source)
        {
            // A source that is not a ValidatedBrarorenViewModelBase becomes null here, which
            // clears any validation failure being tracked.
            ValidatedBrarorenViewModelBase viewModel = source as ValidatedBrarorenViewModelBase;
            m_ValidatedObject = viewModel;
        }

        private void OnInstallationActionChanged(InstallationAction action)
        {
            // Going back to no installation action forgets the tracked object, so ValidationFailed
            // turns false.
            if (action == InstallationAction.None)
            {
                m_ValidatedObject = null;
            }
        }

        public override void Cleanup()
        {
            // The tokens are not set to null after unsubscribing, so calling Cleanup again passes
            // the same tokens to Unsubscribe a second time.
            base.Cleanup();

            if (m_ValidationChangedToken != null)
            {
                EventAggregator.GetEvent<ValidationChangedEvent>().Unsubscribe(m_ValidationChangedToken);
            }

            if (m_InstallationActionChangedToken != null)
            {
                EventAggregator.GetEvent<InstallationActionEvent>().Unsubscribe(m_InstallationActionChangedToken);
            }
        }

        #endregion
    }
}
