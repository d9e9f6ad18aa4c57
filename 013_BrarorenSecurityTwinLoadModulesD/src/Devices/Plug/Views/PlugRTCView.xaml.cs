/*
 * Reports two sub-views, ParametersView and FSKCodesView, as printable elements that share this
 * control's DataContext. GetPrintableElements builds the map from element to data function once,
 * lazily.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    /// <summary>
    /// Logique d'interaction pour PlugRTCView.xaml
    /// </summary>
    public partial class PlugRTCView : UserControl, IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public PlugRTCView()
        {
            InitializeComponent();
        }

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            // Built only once, so later calls reuse the same map and its elements.
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                     {
                                         { ParametersView, () => DataContext },
                                         { FSKCodesView, () => DataContext }
                                     };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Returns null for any element other than ParametersView or FSKCodesView, or when
            // called before GetPrintableElements.
            return (m_Dictionary != null) && m_Dictionary.ContainsKey(element) && (m_Dictionary[element] != null) ? m_Dictionary[element].Invoke() : null;
        }

        #endregion
    }
}
