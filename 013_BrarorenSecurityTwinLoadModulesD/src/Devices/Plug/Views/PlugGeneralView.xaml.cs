/*
 * Maps four parameter sub-views to functions that read this control's DataContext, so each
 * sub-view is reported with the same data. The map is created on the first GetPrintableElements
 * call and reused afterwards, and GetDataContext returns null if called before that.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    /// <summary>
    /// Logique d'interaction pour PlugGeneralView.xaml
    /// </summary>
    public partial class PlugGeneralView : UserControl, IPrintableView
    {
        /// <summary>
        /// Keys must be distinct, non-null elements, because the initializer adds them through
        /// Dictionary.Add, which throws on a duplicate or a null key.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public PlugGeneralView()
        {
            InitializeComponent();
        }

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                     {
                                         { GeneralParametersView, () => DataContext },
                                         { VDS2465AlarmParametersView, () => DataContext },
                                         { VDSSecurIpAlarmParametersView, () => DataContext },
                                         { CallsParametersView, () => DataContext }
                                     };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Example: after GetPrintableElements, GetDataContext(CallsParametersView) returns the
            // current DataContext, while passing this control itself returns null.
            return (m_Dictionary != null) && m_Dictionary.ContainsKey(element) && (m_Dictionary[element] != null) ? m_Dictionary[element].Invoke() : null;
        }

        #endregion
    }
}
