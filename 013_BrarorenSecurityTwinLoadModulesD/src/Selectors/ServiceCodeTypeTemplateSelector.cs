/*
 * Chooses the template for a service code parameter row from its GenericCodeType. Transmitter
 * badge codes get HandbadgeTemplate, proxy badge codes get ProxybadgeTemplate, and every other
 * code type gets ServiceCodeTemplate. Items that are not GenericCodeParameterViewModel, and code
 * types whose template is unset, go to the base DataTemplateSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Business.Services.ServicesContract.Enumeration.AlarmSystem;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Selectors
{
    public class ServiceCodeTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ServiceCodeTemplate
        {
            get;
            set;
        }

        public DataTemplate HandbadgeTemplate
        {
            get;
            set;
        }

        public DataTemplate ProxybadgeTemplate
        {
            get;
            set;
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            GenericCodeParameterViewModel genericCodeType = item as GenericCodeParameterViewModel;

            DataTemplate dataTemplate = null;
            if (genericCodeType != null)
            {
                // The TransmittorBadge value is shown with HandbadgeTemplate. A new code type
                // without its own case here receives ServiceCodeTemplate.
                switch (genericCodeType.GenericCodeType)
                {
                    case AlarmSystemServiceCodeType.TransmittorBadge:
                        dataTemplate = HandbadgeTemplate;
                        break;

                    case AlarmSystemServiceCodeType.ProxyBadge:
                        dataTemplate = ProxybadgeTemplate;
                        break;

                    default:
                        dataTemplate = ServiceCodeTemplate;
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
