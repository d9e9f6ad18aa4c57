/*
 * Code-behind for the alarm system device view, which also supplies its parts for printing. The
 * constructor that takes an AlarmSystemViewModel makes it the DataContext that the print functions
 * read. GetPrintableElements lists the printable parts and, on its first call, builds the map from
 * each part to a function that picks that part's view model. GetDataContext looks a part up in
 * that map and runs its function, so it returns null for every part until GetPrintableElements has
 * been called once.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    #region AlarmSystemView

    public partial class AlarmSystemView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time, so a view model set
        /// after the first print is still used.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the XAML content only. DataContext stays unset until assigned, and until then
        /// every print function returns null.
        /// </summary>
        public AlarmSystemView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (Unity resolves this constructor).
        /// </summary>
        public AlarmSystemView(AlarmSystemViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            // Built once on first call, in the on-screen order of the parts; each part gets its
            // slice of the view model, or null when DataContext is not an AlarmSystemViewModel.
            if (m_Dictionary == null)
            {
                // The two device-state parts get the whole DataContext; every other part gets one
                // property of the view model, read each time the function runs.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { DeviceNotLoaded, () => DataContext },
                                     { DeviceUnknown, () => DataContext },
                                     { AlarmSystemInformationsView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).AlarmSystemInformations },
                                     { AlarmSystemStatusView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).AlarmSystemStatus },
                                     { GeneralAlarmSystemView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).GeneralAlarmSystem },
                                     { AlarmSystemCodesView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).AlarmSystemCodes },
                                     { NotificationAlarmSystemView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).NotificationAlarmSystem },
                                     { SirenAlarmSystemView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).SirenAlarmSystem },
                                     { FunctionKeysView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).FunctionKeys },
                                     { AutomaticOnOffView, () => (DataContext as AlarmSystemViewModel) == null ? null : ((AlarmSystemViewModel) DataContext).AutomaticOnOff }
                                  };
            }

            // A new list each call, so a caller changing it leaves the map's keys intact.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Before the first GetPrintableElements call, or for an element not in the map, the
            // result is null.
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
