/*
 * Lets the AccessCodeSettingView and AccessCodesView panels be printed through IPrintableView.
 * Callers first ask GetPrintableElements for the parts, which also builds the map, and then call
 * GetDataContext for each part to get the object it should be printed with.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// Interaction logic for TransmittorCodesView.xaml
    /// </summary>
    public partial class TransmittorCodesView : UserControl, IPrintableView
    {
        #region Private fields
        /// <summary>
        /// Maps the code panels to a function that returns their data; stays null until
        /// GetPrintableElements first runs.
        /// </summary>
        Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public TransmittorCodesView()
        : base()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public methods
        public List<UIElement> GetPrintableElements()
        {
            // The map is built once and reused by later calls, so the set of parts is fixed after
            // the first call.
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    { AccessCodeSettingView, () => { return DataContext; } },
                    { AccessCodesView, () => { return DataContext; } }
                };
            }
            // The keys are copied into a new list, so a caller editing it does not change the map.
            return new List<UIElement>(m_Dictionary.Keys);
        }
        public object GetDataContext(UIElement element)
        {
            // Any element that is not one of the two panels, or any element asked for before
            // GetPrintableElements has run, yields null.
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
