/*
 * Offers the single TransmittorStatus child element for printing, paired with a delegate that
 * returns the control's DataContext. GetPrintableElements creates the element map lazily, and
 * GetDataContext reads from it. Any lookup made before that first call, or for an element that is
 * not in the map, returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// Interaction logic for TransmittorStatusView.xaml
    /// </summary>
    public partial class TransmittorStatusView : UserControl, IPrintableView
    {
        #region Private fields
        Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public TransmittorStatusView()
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
                // The delegate reads DataContext when it is invoked, not when the map is built, so
                // a later DataContext change still reaches the printed element.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    { TransmittorStatus, () => { return DataContext; } }
                };
            }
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
