/*
 * Code-behind for the alarm device control. It can be built around an AlarmViewModel and offers
 * seven child elements for printing. GetPrintableElements builds, once, a map from each element to
 * a function that picks that element's data from the current DataContext. GetDataContext runs the
 * function for a given element. Calling GetDataContext before GetPrintableElements always returns
 * null.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.Views
{
    #region AlarmView

    public partial class AlarmView : UserControl, IPrintableView
    {
        #region Fields
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public AlarmView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the XAML is loaded before the view model
        /// becomes the DataContext.
        /// </summary>
        public AlarmView(AlarmViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // DeviceNotLoaded, DeviceUnknown and OldRangeDisclaimer get the whole DataContext.
                // The others get a part of AlarmViewModel, or null when DataContext is not one.
                // General and notification data also need Loading to be DeviceOldLoaded or Loaded.
                // With any other Loading value, those two functions return null even when the view
                // model exists.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { DeviceNotLoaded, () => DataContext },
                                     { DeviceUnknown, () => DataContext },
                                     { AlarmInformationsView, () => (DataContext as AlarmViewModel) == null ? null : ((AlarmViewModel) DataContext).AlarmInformations },
                                     { AlarmStatusView, () => (DataContext as AlarmViewModel) == null ? null : ((AlarmViewModel) DataContext).AlarmStatus },
                                     { OldRangeDisclaimer, () => DataContext },
                                     { AlarmGeneralView, () => ((DataContext as AlarmViewModel) == null || (((AlarmViewModel)DataContext).Loading != LoadingDevice.DeviceOldLoaded && ((AlarmViewModel) DataContext).Loading != LoadingDevice.Loaded)) ? null : ((AlarmViewModel) DataContext).AlarmGeneralDataContext },
                                     { AlarmNotificationView, () => ((DataContext as AlarmViewModel) == null || (((AlarmViewModel)DataContext).Loading != LoadingDevice.DeviceOldLoaded && ((AlarmViewModel) DataContext).Loading != LoadingDevice.Loaded)) ? null : ((AlarmViewModel) DataContext).AlarmNotificationDataContext }
                                  };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        /// <summary>
        /// Looks up the element's function and runs it now, so the result follows the current
        /// DataContext and Loading state rather than the state when the map was built.
        /// </summary>
        public object GetDataContext(UIElement element)
        {
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                Func<object> func = m_Dictionary[element];
                if (func != null)
                {
                    return func();
                }
            }

            return null;
        }

        #endregion
    }

    #endregion
}
