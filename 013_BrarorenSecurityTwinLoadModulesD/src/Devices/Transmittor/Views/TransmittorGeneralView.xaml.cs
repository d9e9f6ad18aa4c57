/*
 * Makes one XAML-named section, GeneralParameters, printable and supplies the control's
 * DataContext as its data. The element map is created on the first GetPrintableElements call.
 * Until then GetDataContext returns null for any element, and afterwards it returns null for
 * anything other than GeneralParameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorGeneralView
    /// </summary>
    public partial class TransmittorGeneralView : UserControl, Core.Views.IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public TransmittorGeneralView()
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
                            { GeneralParameters, () => this.DataContext }
                        };
            }

            // Copies the keys into a new list on each call; here the list always holds a single
            // element.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetDataContext"/>
        public object GetDataContext(UIElement element)
        {
            // The stored delegate is invoked at lookup time, so it yields whatever DataContext is
            // current then.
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
