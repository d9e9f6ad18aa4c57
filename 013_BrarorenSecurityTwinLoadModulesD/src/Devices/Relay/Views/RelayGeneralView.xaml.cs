/*
 * Exposes this WPF user control's general-parameters area to a printing interface.
 * GetPrintableElements builds a map once, from each printable element to a function that supplies
 * its data, and GetDataContext looks an element up in that map. GetPrintableElements must run
 * first: until it does, the map is null and every lookup returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.Views
{
    /// <summary>
    /// Interaction logic for RelayGeneralView.xaml
    /// </summary>
    public partial class RelayGeneralView : UserControl, IPrintableView
    {
        #region Construction
        public RelayGeneralView()
        {
            InitializeComponent();
        }
        #endregion

        #region IPrintableView Members
        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // The function reads DataContext when it is called, not when the map is built, so
                // a DataContext set later is still the one printed.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                  { RelayGeneralParameters, ()=> DataContext }
                };
            }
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
