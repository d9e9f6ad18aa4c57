/*
 * Chooses the template for a device node from the category of a GenericAlarmSystemSynthesisItem.
 * Alarm system, plug and input card nodes get their own templates, and any other category gets the
 * alarm system template. Other item types, or a category whose template property is null, fall
 * back to the base DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Selectors
{
    public class DeviceTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AlarmSystemTemplate
        {
            get;
            set;
        }

        public DataTemplate PlugTemplate
        {
            get;
            set;
        }

        public DataTemplate InputOutputCardTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The as cast yields null for a null item or another type, which skips the switch.
            GenericAlarmSystemSynthesisItem alarmSystemSynthesisItem = item as GenericAlarmSystemSynthesisItem;

            DataTemplate dataTemplate = null;
            if (alarmSystemSynthesisItem != null)
            {
                switch (alarmSystemSynthesisItem.Category)
                {
                    case TreeViewNodeCategory.AlarmSystem:
                        dataTemplate = AlarmSystemTemplate;
                        break;

                    case TreeViewNodeCategory.Plug:
                        dataTemplate = PlugTemplate;
                        break;

                    case TreeViewNodeCategory.InputCard:
                        dataTemplate = InputOutputCardTemplate;
                        break;

                    // Unlisted categories reuse AlarmSystemTemplate instead of falling back to the
                    // base selector.
                    default:
                        dataTemplate = AlarmSystemTemplate;
                        break;
                }
            }

            if (dataTemplate != null)
            {
                return dataTemplate;
            }

            // WPF's base implementation returns null, so the container gets no selected template.
            return base.SelectTemplate(item, container);
        }
    }
}
