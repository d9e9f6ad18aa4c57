/*
 * Chooses a tree view container style from the category of a HierarchicalNavigationLink item. The
 * four named categories map to their own style properties, and any other category uses
 * DefaultTemplate. Non-link items, or a category whose style is null, fall back to DefaultTemplate
 * and then to the base StyleSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.TreeView;
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Core.Selectors
{
    public class TreeViewNodeCategoryContainerStyleSelector : StyleSelector
    {
        /// <summary>
        /// A null style here does not stop selection; that category falls back to DefaultTemplate,
        /// then to the base selector.
        /// </summary>
        public Style AlarmSystemsTemplate { get; set; }
        public Style DefaultTemplate { get; set; }
        public Style InstallationsTemplate { get; set; }
        public Style CommandReceptorsTemplate { get; set; }
        public Style SystemRelaysTemplate { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Items of any other type leave parent null, so no category is read and the fallback
            // below decides.
            HierarchicalNavigationLink parent = item as HierarchicalNavigationLink;
            Style selectedStyle = null;
            if (parent != null)
            {
                switch (parent.Category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        selectedStyle = AlarmSystemsTemplate;
                        break;
                    case TreeViewNodeCategory.Installation:
                        selectedStyle = InstallationsTemplate;
                        break;
                    case TreeViewNodeCategory.ReceptorCommand:
                        selectedStyle = CommandReceptorsTemplate;
                        break;
                    case TreeViewNodeCategory.SystemRelays:
                        selectedStyle = SystemRelaysTemplate;
                        break;
                    default:
                        selectedStyle = DefaultTemplate;
                        break;
                }
            }

            // ReSharper disable ConditionIsAlwaysTrueOrFalse
            if (selectedStyle != null)
                // ReSharper restore ConditionIsAlwaysTrueOrFalse
                return selectedStyle;

            // Example: an Installation node with InstallationsTemplate unset arrives here and gets
            // DefaultTemplate.
            if (DefaultTemplate != null)
            {
                return DefaultTemplate;
            }

            // Reached only when DefaultTemplate is null too.
            return base.SelectStyle(item, container);
        }
    }
}
