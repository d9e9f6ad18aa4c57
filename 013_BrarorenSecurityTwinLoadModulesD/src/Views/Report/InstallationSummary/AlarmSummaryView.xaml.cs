using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Alarm.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.InstallationSummary
{
    /// <summary>
    /// Interaction logic for AlarmSummaryView.xaml: summary of a siren in the installation summary (informations of the device).
    /// </summary>
    public partial class AlarmSummaryView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public AlarmSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (the report resolves the view by name).
        /// </summary>
        public AlarmSummaryView(AlarmViewModel viewModel)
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
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { DeviceInformations, () => (DataContext as AlarmViewModel) == null ? null : ((AlarmViewModel)DataContext).AlarmInformations }
                                  };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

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
}
