using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class SirenAlarmSystemView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps the single printable element to its data; null until GetPrintableElements first
        /// runs.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        // Constructor

        public SirenAlarmSystemView()
        {
            this.InitializeComponent();
        }

        // Interface

        /// <summary>
        /// Gets all printable elements of the view.
        /// </summary>
        /// <returns>All printable elements of the view.</returns>
        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                // Only the parameter table is printable, printing the whole DataContext as read at
                // call time.
                this.m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    // PrintWithTwoHeaders
                    { this.SirenAlarmSystemParameters, () => { return this.DataContext; } },
                };
            }
            // Returns a copy of the keys, so callers cannot change the map.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <summary>
        /// Gets the DataContext of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The DataContext of the element.</returns>
        public object GetDataContext(UIElement element)
        {
            // Null if the map is not built yet or the element is not the parameter table.
            if ((this.m_Dictionary != null) && this.m_Dictionary.ContainsKey(element))
            {
                Func<object> func = this.m_Dictionary[element];
                if (func != null)
                {
                    return func();
                }
            }
            return null;
        }
    }
}
