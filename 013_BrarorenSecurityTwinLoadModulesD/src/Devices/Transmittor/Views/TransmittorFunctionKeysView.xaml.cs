/*
 * Offers four function-key sections for printing, each paired with the matching Key1 to Key4
 * sub-object of a TransmittorFunctionKeysViewModel rather than with the whole DataContext. The
 * first GetPrintableElements call builds the map from element to delegate, and later calls reuse
 * it. GetDataContext looks the element up and runs its delegate. It returns null when the map is
 * not yet built, when the element is unknown, or when the DataContext is not that view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// TransmittorFunctionKeysView
    /// </summary>
    public partial class TransmittorFunctionKeysView : UserControl, Core.Views.IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public TransmittorFunctionKeysView()
        {
            this.InitializeComponent();
        }

        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetPrintableElements"/>
        public List<UIElement> GetPrintableElements()
        {
            if (this.m_Dictionary == null)
            {
                // For example, with a TransmittorFunctionKeysViewModel as DataContext,
                // GetDataContext(FunctionKey3) returns its Key3. With a DataContext of any other
                // type it returns null, the same result as for an unknown element.
                this.m_Dictionary =
                    new Dictionary<UIElement, Func<object>>
                        {
                            { FunctionKey1, () => (this.DataContext is TransmittorFunctionKeysViewModel ? ((TransmittorFunctionKeysViewModel)this.DataContext).Key1 : null) },
                            { FunctionKey2, () => (this.DataContext is TransmittorFunctionKeysViewModel ? ((TransmittorFunctionKeysViewModel)this.DataContext).Key2 : null) },
                            { FunctionKey3, () => (this.DataContext is TransmittorFunctionKeysViewModel ? ((TransmittorFunctionKeysViewModel)this.DataContext).Key3 : null) },
                            { FunctionKey4, () => (this.DataContext is TransmittorFunctionKeysViewModel ? ((TransmittorFunctionKeysViewModel)this.DataContext).Key4 : null) }
                        };
            }

            return new List<UIElement>(this.m_Dictionary.Keys);
        }
        
        /// <see cref="Braroren.Security.TwinLoad.Core.Views.IPrintableView.GetDataContext"/>
        public object GetDataContext(UIElement element)
        {
            // Once the map exists, a null element makes ContainsKey throw ArgumentNullException
            // instead of returning null.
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
