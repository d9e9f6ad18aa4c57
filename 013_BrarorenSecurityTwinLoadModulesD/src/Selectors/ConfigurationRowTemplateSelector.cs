/*
 * Picks the row template for each editable configuration item. It tests the item against a fixed
 * list of view model types, in order, and returns the template property paired with the first
 * match. The templates are plain settable properties, so whoever declares the selector assigns
 * them. An unmatched item, a null item, or a match whose property was left null is passed on to
 * the base selector's SelectTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Selectors;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Camera.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.HandBadge.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Inorec.ViewModels;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Selectors
{
    public class ConfigurationRowTemplateSelector : RowTemplateSelector
    {
        #region Data templates

        /// <summary>
        /// Null until assigned; an unset template raises no error here, it just sends its view
        /// models to the base selector.
        /// </summary>
        public DataTemplate NumericUpDownTemplate
        {
            get;
            set;
        }

        public DataTemplate TextboxTemplate
        {
            get;
            set;
        }

        public DataTemplate PasswordBoxTemplate
        {
            get;
            set;
        }

        public DataTemplate GroupsValueTemplate
        {
            get;
            set;
        }

        public DataTemplate EnumChooserTemplate
        {
            get;
            set;
        }

        public DataTemplate CheckManagerTemplate
        {
            get;
            set;
        }

        public DataTemplate ComboBoxSelectorTemplate
        {
            get;
            set;
        }

        public DataTemplate RadioButtonTemplate
        {
            get;
            set;
        }

        public DataTemplate AccessCodeParameterTemplate
        {
            get;
            set;
        }

        public DataTemplate HourAndMinuteChooserTemplate
        {
            get;
            set;
        }

        public DataTemplate PeriodicityCyclicCallTemplate
        {
            get;
            set;
        }

        public DataTemplate SimCodeTemplate
        {
            get;
            set;
        }

        public DataTemplate DatePickerViewModelTemplate
        {
            get;
            set;
        }

        public DataTemplate ConfigurationModeTemplate
        {
            get;
            set;
        }

        public DataTemplate ChannelTemplate
        {
            get;
            set;
        }

        public DataTemplate CameraOnOrOffAssociationTemplate
        {
            get;
            set;
        }

        public DataTemplate TextBoxSegmentedTemplate
        {
            get;
            set;
        }

        public DataTemplate HandBadgeGenericCodeTemplate
        {
            get;
            set;
        }

        public DataTemplate CarirLensChoiceTemplate
        {
            get;
            set;
        }

        public DataTemplate VdsSecurIpInitializationKeyTemplate
        {
            get;
            set;
        }

        public DataTemplate VdsSecurIpAlarmAddressTemplate
        {
            get;
            set;
        }

        #endregion

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Stays null unless a branch matches, which is what triggers the base fallback at the
            // end.
            DataTemplate template = null;
            // Tests run top to bottom and stop at the first hit. An item that passes more than one
            // test receives the earliest template, so reordering branches can change which
            // template such an item gets.
            if (item is GroupsManagerViewModel)
            {
                template = GroupsValueTemplate;
            }
            else if (item is EnumChooserViewModel)
            {
                template = EnumChooserTemplate;
            }
            else if (item is CheckManagerViewModel)
            {
                template = CheckManagerTemplate;
            }
            else if (item is TextBoxValidatorViewModel)
            {
                template = TextboxTemplate;
            }
            else if (item is PasswordBoxValidatorViewModel)
            {
                template = PasswordBoxTemplate;
            }
            else if (item is ComboBoxSelectorViewModel)
            {
                template = ComboBoxSelectorTemplate;
            }
            else if (item is NumericUpDownViewModel)
            {
                template = NumericUpDownTemplate;
            }
            else if (item is RadioButtonManagerViewModel)
            {
                template = RadioButtonTemplate;
            }
            else if (item is AlarmSystemAccessCodeParameterViewModel)
            {
                template = AccessCodeParameterTemplate;
            }
            else if (item is HourCyclicCallViewModel)
            {
                // Template names do not always mirror view model names: HourCyclicCallViewModel
                // maps to HourAndMinuteChooserTemplate, and NextYearDateChooserViewModel maps to
                // DatePickerViewModelTemplate.
                template = HourAndMinuteChooserTemplate;
            }
            else if (item is PeriodicityCyclicCallViewModel)
            {
                template = PeriodicityCyclicCallTemplate;
            }
            else if (item is TextBlockViewModel)
            {
                // TextBlockTemplate is not declared in this class; it is inherited from
                // RowTemplateSelector.
                template = TextBlockTemplate;
            }
            else if (item is SimCodeViewModel)
            {
                template = SimCodeTemplate;
            }
            else if (item is NextYearDateChooserViewModel)
            {
                template = DatePickerViewModelTemplate;
            }
            else if (item is ConfigurationModeItemViewModel)
            {
                template = ConfigurationModeTemplate;
            }
            else if (item is ChannelItemViewModel)
            {
                template = ChannelTemplate;
            }
            else if (item is CameraOnOrOffAssociationViewModel)
            {
                template = CameraOnOrOffAssociationTemplate;
            }
            else if (item is TextBoxSegmentedViewModel)
            {
                template = TextBoxSegmentedTemplate;
            }
            else if (item is OutOfBoundsErrorViewModel)
            {
                // OutOfBoundsErrorTemplate is likewise inherited from RowTemplateSelector rather
                // than declared here.
                template = OutOfBoundsErrorTemplate;
            }
            else if (item is HandBadgeGenericCodeViewModel)
            {
                template = HandBadgeGenericCodeTemplate;
            }
            else if (item is CarirLensChoiceViewModel)
            {
                template = CarirLensChoiceTemplate;
            }

            else if (item is VdsSecurIpInitializationKeyViewModel)
            {
                template = VdsSecurIpInitializationKeyTemplate;
            }
            else if (item is VdsSecurIpAlarmAddressViewModel)
            {
                template = VdsSecurIpAlarmAddressTemplate;
            }

            // A null here means either no type matched or the matched property was never assigned;
            // both cases defer to the base selector.
            if (template != null)
            {
                return template;
            }

            // The base selector receives the original item and container unchanged.
            return base.SelectTemplate(item, container);
        }
    }
}
