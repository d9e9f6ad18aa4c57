using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class AutoLaunchCloseIssuesView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps printable elements to their data; created on the first GetPrintableElements call
        /// and reused after.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        // Constructor

        public AutoLaunchCloseIssuesView()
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
                // The parameter table and the warning panel both print the whole DataContext, read
                // each time the function runs.
                this.m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    // PrintWithTwoHeaders
                    { this.ParametersAutoLaunchExitClosed, () => { return this.DataContext; } },

                    // PrintWarningMessage
                    { this.MessageIsWarningAutoLaunchExitCodeDisplayed, () => { return this.DataContext; } },
                };
            }
            // Callers get a copy of the keys, so changing it does not alter the map.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <summary>
        /// Gets the DataContext of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The DataContext of the element.</returns>
        public object GetDataContext(UIElement element)
        {
            // Gives null before GetPrintableElements has built the map, and for unknown elements.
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
