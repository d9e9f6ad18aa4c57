using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class AutomaticOnOffView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps each printable element to a function that fetches the data it prints; built on the
        /// first call to GetPrintableElements, so it stays null until then.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        // Constructor

        public AutomaticOnOffView()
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
                // Built lazily because the named elements only exist after InitializeComponent;
                // both parts print the whole view DataContext.
                this.m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    // PrintWithTwoHeaders
                    { this.Parameters, () => { return this.DataContext; } },

                    // PrintWithSixHeaders
                    { this.Triggers, () => { return this.DataContext; } },
                };
            }
            // A new list is returned each call, so callers cannot add or remove keys in the map.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <summary>
        /// Gets the DataContext of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The DataContext of the element.</returns>
        public object GetDataContext(UIElement element)
        {
            // Returns null for any element before GetPrintableElements has run, and for elements
            // not in the map.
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
