/*
 * Exposes the ADSLParameters element for printing through IPrintableView. GetPrintableElements
 * builds a map on its first call, from that element to a function yielding the control's
 * DataContext, and GetDataContext looks elements up in that map.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Braroren.Security.TwinLoad.Core.Views;

    public partial class PlugADSLView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps each printable element to the function that supplies its data. It stays null until
        /// GetPrintableElements first runs.
        /// </summary>
        private Dictionary<UIElement, System.Func<object>> m_Dictionary;

        public PlugADSLView()
        {
            this.InitializeComponent();
        }

        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                this.m_Dictionary = new Dictionary<UIElement, System.Func<object>>
                {{ 
                    this.ADSLParameters,
                    () => this.DataContext 
                }};                
            }
            
            // Returns a fresh list on each call, so callers can't change the map's keys through
            // it.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Yields null for elements not in the map, and for every element if
            // GetPrintableElements has not been called yet.
            if ((this.m_Dictionary != null) && this.m_Dictionary.ContainsKey(element))
            {
                System.Func<object> function = this.m_Dictionary[element];
                if (function != null)
                {
                    // The lambda reads DataContext now, so a DataContext changed after the map was
                    // built is still what gets returned.
                    return function();
                }
            }

            return null;
        }
    }
}
