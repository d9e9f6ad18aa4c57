/*
 * Code-behind for the event log menu tree. It remembers the selected navigation link. When
 * selection moves away from a link whose ValidationFailed is set, it puts the selection back on
 * that link after the next layout pass instead of accepting the new item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.EventLog.ViewModels;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;

namespace Braroren.Security.TwinLoad.Modules.EventLog.Views
{
    public partial class EventLogMenuView : UserControl
    {
        public EventLogMenuView()
        {
            InitializeComponent();
        }

        public EventLogMenuView(EventLogMenuViewModel viewModel)
            : this()
        {
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Last accepted selection. It is null at first and whenever the new item is not a
        /// HierarchicalNavigationLink, so the next change is then stored without checks.
        /// </summary>
        private HierarchicalNavigationLink m_selectedTreeViewItem = null;

        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (this.m_selectedTreeViewItem != null)
            {
                if (e.NewValue == (object)this.m_selectedTreeViewItem)
                {
                    this.Focus();
                }
                else
                {
                    if (this.m_selectedTreeViewItem.ValidationFailed)
                    {
                        EventHandler eventHandler = null;
                        // The handler removes itself before reselecting, so it runs once. Waiting
                        // for LayoutUpdated lets the tree finish its own selection change first,
                        // and m_selectedTreeViewItem stays unchanged.
                        eventHandler = new EventHandler((object d, EventArgs i) =>
                        {
                            this.LayoutUpdated -= eventHandler;
                            this.m_selectedTreeViewItem.IsSelected = true;
                        });
                        this.LayoutUpdated += eventHandler;
                    }
                    else
                    {
                        this.m_selectedTreeViewItem = e.NewValue as HierarchicalNavigationLink;
                    }
                }
            }
            else
            {
                this.m_selectedTreeViewItem = e.NewValue as HierarchicalNavigationLink;
            }
        }
    }
}
