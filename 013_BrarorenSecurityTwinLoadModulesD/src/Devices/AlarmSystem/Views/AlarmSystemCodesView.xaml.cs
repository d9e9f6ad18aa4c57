/*
 * Gives IPrintableView consumers the three printable parts of this alarm-code page and the data to
 * print each part with. GetPrintableElements builds the element-to-data map on its first call and
 * returns the map's keys. GetDataContext looks up an element in that map and runs its function, so
 * it returns null until GetPrintableElements has run once. All three entries read the view's own
 * DataContext when they are called, not when the map is built.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class AlarmSystemCodesView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps each printable element to a function that yields its data; stays null until the
        /// first GetPrintableElements call.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        // Constructor

        public AlarmSystemCodesView()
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
            // The map is built only once and reused on later calls.
            if (this.m_Dictionary == null)
            {
                this.m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    // PrintWithTwoHeaders
                    { this.AccessCodeSettingView, () => { return this.DataContext; } },

                    // ItemsControlWithFourHeaders
                    { this.ServiceCodeConfigurationView, () => { return this.DataContext; } },

                    // PrintWarningMessage
                    { this.MessageIsWarningServiceCodeDisplayed, () => { return this.DataContext; } },
                };
            }
            // A new list is returned, so changes a caller makes to it do not touch the map.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <summary>
        /// Gets the DataContext of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The DataContext of the element.</returns>
        public object GetDataContext(UIElement element)
        {
            // Before the map exists, or for an element that is not in it, the method falls through
            // to return null.
            if ((this.m_Dictionary != null) && this.m_Dictionary.ContainsKey(element))
            {
                Func<object> func = this.m_Dictionary[element];
                if (func != null)
                {
                    // The function runs now, so the result is the current DataContext even if it
                    // changed after the map was built.
                    return func();
                }
            }
            return null;
        }
    }
}
