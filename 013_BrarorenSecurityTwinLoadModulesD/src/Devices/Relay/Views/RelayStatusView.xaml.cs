/*
 * Exposes this WPF user control's RelayStatus element for printing. GetPrintableElements builds,
 * on its first call only, a map from that element to a function returning the current DataContext,
 * and GetDataContext uses the map to find the data for a given element. Before that first call the
 * map is null, so GetDataContext returns null for any element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.Views
{
    /// <summary>
    /// Interaction logic for RelayStatusView.xaml
    /// </summary>
    public partial class RelayStatusView : UserControl, IPrintableView
    {
        #region Construction
        public RelayStatusView()
        {
            InitializeComponent();
        }
        #endregion

        #region IPrintableView Members
        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                  { RelayStatus, ()=> DataContext }
                };
            }
            // A new list is returned on each call, so a caller that changes it leaves the map's
            // keys untouched.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                Func<object> f = m_Dictionary[element];
                if (f != null)
                {
                    return f();
                }
            }
            return null;
        }
        #endregion

        #region Member(s)
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion
    }
}
