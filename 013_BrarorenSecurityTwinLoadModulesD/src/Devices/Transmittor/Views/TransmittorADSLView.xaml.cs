/*
 * Exposes one XAML-named panel, TransmittorADSLParameters, to a printing consumer through
 * IPrintableView, and pairs it with a delegate that returns the control's current DataContext.
 * GetPrintableElements builds this map lazily, so GetDataContext returns null for every element
 * until that method has run once.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorADSLView
    /// </summary>
    public partial class TransmittorADSLView : UserControl, Core.Views.IPrintableView
    {
        /// <summary>
        /// Maps each printable element to a delegate that produces its data; it stays null until
        /// GetPrintableElements first runs.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public TransmittorADSLView()
        {
            this.InitializeComponent();
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetPrintableElements"/>
        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                this.m_Dictionary =
                    new Dictionary<UIElement, Func<object>>
                        {
                            { TransmittorADSLParameters, () => this.DataContext }
                        };
            }

            // Each call returns a fresh list, so a caller that changes it leaves the map
            // untouched.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetDataContext"/>
        public object GetDataContext(UIElement element)
        {
            if (this.m_Dictionary != null && this.m_Dictionary.ContainsKey(element))
            {
                Func<object> action = this.m_Dictionary[element];

                if (action != null)
                {
                    return action.Invoke();
                }
            }

            return null;
        }
    }
}
