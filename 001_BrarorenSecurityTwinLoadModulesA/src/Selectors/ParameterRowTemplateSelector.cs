/*
 * Picks the row template for an item. A GenericEventViewModel gets GenericEventTemplate. Any other
 * item, or a generic event while GenericEventTemplate is null, falls back to the template chosen
 * by the base RowTemplateSelector.
 */
using System.Windows;

using Braroren.Security.TwinLoad.Core.Selectors;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.AfterSalesService.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Modules.AfterSalesService.Selectors
{
    public class ParameterRowTemplateSelector : RowTemplateSelector
    {
        public DataTemplate GenericEventTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate result = null;

            if (item is GenericEventViewModel)
            {
                result = GenericEventTemplate;
            }

            return result ?? base.SelectTemplate(item, container);
        }
    }
}
