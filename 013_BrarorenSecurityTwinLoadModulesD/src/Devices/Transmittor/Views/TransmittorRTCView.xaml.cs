/*
 * Exposes the ParametersView and FSKCodesView child elements as the printable parts of this
 * control, each paired with a delegate that supplies the data to print it with.
 * GetPrintableElements builds the element-to-delegate map on its first call and returns the map's
 * keys. GetDataContext looks an element up in that map, so it returns null for every element until
 * GetPrintableElements has run once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// Interaction logic for TransmittorRTCView.xaml
    /// </summary>
    public partial class TransmittorRTCView : UserControl, IPrintableView
    {
        #region Private fields
        /// <summary>
        /// Maps each printable child element to a delegate that returns its data; it stays null
        /// until the first GetPrintableElements call.
        /// </summary>
        Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructor
        public TransmittorRTCView()
        : base()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public methods
        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    { ParametersView, () => { return DataContext; } },
                    { FSKCodesView, () => { return DataContext; } }
                };
            }
            // A new list is built on each call, so callers that change it leave the map untouched.
            return new List<UIElement>(m_Dictionary.Keys);
        }
        public object GetDataContext(UIElement element)
        {
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                Func<object> func = m_Dictionary[element];
                if (func != null)
                {
                    return func();
                }
            }
            return null;
        }
        #endregion
    }
}
