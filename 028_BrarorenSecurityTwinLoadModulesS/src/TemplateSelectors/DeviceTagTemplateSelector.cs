/*
 * Chooses a WPF display template for a command item based on its command group type. It handles
 * two item kinds: command tag view models and relay command models. The template properties are
 * assigned from outside. SelectTemplate maps each group value to one of them, uses the on/off
 * template for any group without a case, and defers to the base selector when no template results.
 */
using System.Windows.Controls;
using System.Windows;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration;
using Braroren.Security.TwinLoad.Modules.SystemCommand.Models;

namespace Braroren.Security.TwinLoad.Modules.SystemCommand.TemplateSelectors
{
    public class DeviceTagTemplateSelector : DataTemplateSelector
    {
        public DataTemplate OnOffTimerTemplate{ get; set; }
        public DataTemplate PulseTemplate { get; set; }
        public DataTemplate ContactorTemplate { get; set; }
        public DataTemplate OnOffTemplate { get; set; }
        public DataTemplate OffTemplate { get; set; }
        public DataTemplate TimerTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            if (item is CommandTagViewModel)
            {
                // Tag view models take their group from the nested device business object.
                switch ((item as CommandTagViewModel).CommandDeviceBo.TypeCommandGroup)
                {
                    case TypeCommandGroup.Contactor:
                        template = ContactorTemplate;
                        break;

                    case TypeCommandGroup.OnOffTimer:
                        template = OnOffTimerTemplate;
                        break;

                    case TypeCommandGroup.Pulse:
                        template = PulseTemplate;
                        break;

                    case TypeCommandGroup.OnOff:
                        template = OnOffTemplate;
                        break;

                    case TypeCommandGroup.Timer:
                        template = TimerTemplate;
                        break;

                    // Any group value without its own case here falls back to the on/off template.
                    default:
                        template = OnOffTemplate;
                        break;
                }
            }
            else if (item is RelayCommandModel)
            {
                // Relay models have no contactor or on/off-timer case, so a relay model whose
                // group is Contactor gets OnOffTemplate through the default branch.
                switch ((item as RelayCommandModel).TypeCommandGroup)
                {
                    case TypeCommandGroup.Pulse:
                        template = PulseTemplate;
                        break;

                    case TypeCommandGroup.OnOff:
                        template = OnOffTemplate;
                        break;

                    case TypeCommandGroup.Timer:
                        template = TimerTemplate;
                        break;

                    default:
                        template = OnOffTemplate;
                        break;
                }
            }
            // The template is still null when the item is neither type (null included) or when the
            // chosen property was never assigned; the base selector then returns its own result.
            if (template != null)
            {
                return template;
            }
            return base.SelectTemplate(item, container);
        }
    }
}
