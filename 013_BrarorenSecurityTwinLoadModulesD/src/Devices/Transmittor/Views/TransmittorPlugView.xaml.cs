/*
 * Publishes four XAML-named sections of the plug page, including both VDS alarm parameter views,
 * as printable elements whose data is the control's live DataContext. GetPrintableElements fills
 * the dictionary that pairs each element with its delegate, lazily, and GetDataContext only reads
 * it. A printing consumer therefore has to list the elements first; lookups before that, or for
 * elements outside the four, return null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorPlugView
    /// </summary>
    public partial class TransmittorPlugView : UserControl, Core.Views.IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public TransmittorPlugView()
        {
            this.InitializeComponent();
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetPrintableElements"/>
        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                // The collection initializer calls Add for each pair, so the four keys must be
                // distinct elements or Add throws.
                this.m_Dictionary =
                    new Dictionary<UIElement, Func<object>>
                        {
                            { GeneralParametersView, () => this.DataContext },
                            { VDS2465AlarmParametersView, () => this.DataContext },
                            { VDSSecurIpAlarmParametersView, () => this.DataContext },
                            { CallsParametersView, () => this.DataContext }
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

                if (action != null)
                {
                    return action.Invoke();
                }
            }

            return null;
        }
    }
}
