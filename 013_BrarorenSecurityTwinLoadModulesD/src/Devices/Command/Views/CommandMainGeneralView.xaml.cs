/*
 * Offers one printable element, MainGeneralParameters, which is printed with the control's whole
 * DataContext as it stands when GetDataContext is called. The element map is created on the first
 * GetPrintableElements call, and GetDataContext returns null until then, or for any other element.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

using Braroren.Security.TwinLoad.Core.Views;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    public partial class CommandMainGeneralView : UserControl, IPrintableView
    {
        #region Constructor

        public CommandMainGeneralView()
        {
            InitializeComponent();
        }

        #endregion

        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // The delegate returns DataContext unchanged, whatever its type, including null
                // when nothing is bound.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    {
                        MainGeneralParameters,
                        delegate { return DataContext; }
                    }
                };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        public Object GetDataContext(UIElement element)
        {
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                var dlg = m_Dictionary[element];

                if (dlg != null)
                    return dlg();
            }

            return null;
        }
    }
}
