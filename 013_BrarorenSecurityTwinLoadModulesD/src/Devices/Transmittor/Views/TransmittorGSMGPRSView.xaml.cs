/*
 * Exposes four XAML-named parameter sections of this page as printable elements, each resolved to
 * the control's DataContext at print time. GetPrintableElements must run before GetDataContext: it
 * creates the map on its first call and returns a new list of the map's keys. GetDataContext
 * returns null when the map is still null or does not contain the element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorGSMGPRSView
    /// </summary>
    public partial class TransmittorGSMGPRSView : UserControl, Core.Views.IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public TransmittorGSMGPRSView()
        {
            this.InitializeComponent();
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetPrintableElements"/>
        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                // The map is built once and later calls reuse the same delegates, so the set of
                // elements stays fixed for the control's lifetime.
                this.m_Dictionary =
                    new Dictionary<UIElement, Func<object>>
                        {
                            { GeneralParametersView, () => this.DataContext },
                            { GSMGPRSParametersView, () => this.DataContext },
                            { MMSParametersView, () => this.DataContext },
                            { CreditMonitoringParametersView, () => this.DataContext }
                        };
            }

            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetDataContext"/>
        public object GetDataContext(UIElement element)
        {
            if (this.m_Dictionary != null && this.m_Dictionary.ContainsKey(element))
            {
                Func<object> action = this.m_Dictionary[element];

                // Guards against a null delegate stored for a key, although none of the four
                // entries here holds one.
                if (action != null)
                {
                    return action.Invoke();
                }
            }

            return null;
        }
    }
}
