/*
 * Gives IPrintableView consumers the four function-key parts of the view. Each part is paired with
 * the matching key from a FunctionKeysViewModel rather than with the whole DataContext.
 * GetPrintableElements fills the map on its first call and returns its keys. GetDataContext then
 * runs the stored function for the element it is given. Each function reads DataContext again each
 * time it runs, so a later DataContext change is still seen.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.AlarmSystem.Views
{
    public partial class FunctionKeysView : UserControl, IPrintableView
    {
        /// <summary>
        /// Maps each key element to a function that picks its key object; stays null until the
        /// first GetPrintableElements call.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        // Constructor

        public FunctionKeysView()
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
                // For example, GetDataContext(FunctionKey3) with a FunctionKeysViewModel as
                // DataContext returns its Key3; with a null DataContext or one of another type,
                // the cast gives null and so does the result.
                this.m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    // PrintWithFunctionKeys
                    { this.FunctionKey1, () => { return (this.DataContext as FunctionKeysViewModel == null) ? null : (this.DataContext as FunctionKeysViewModel).Key1; } },
                    { this.FunctionKey2, () => { return (this.DataContext as FunctionKeysViewModel == null) ? null : (this.DataContext as FunctionKeysViewModel).Key2; } },
                    { this.FunctionKey3, () => { return (this.DataContext as FunctionKeysViewModel == null) ? null : (this.DataContext as FunctionKeysViewModel).Key3; } },
                    { this.FunctionKey4, () => { return (this.DataContext as FunctionKeysViewModel == null) ? null : (this.DataContext as FunctionKeysViewModel).Key4; } },
                };
            }
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        /// <summary>
        /// Gets the DataContext of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The DataContext of the element.</returns>
        public object GetDataContext(UIElement element)
        {
            // Before the map is built, or for an element outside it, the method returns null at
            // the end.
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
