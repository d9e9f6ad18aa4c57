using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report
{
    /// <summary>
    /// Interaction logic for ReportHeaderView.xaml: the header drawn at the top of each report page (title, print date, page number).
    /// </summary>
    public partial class ReportHeaderView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public ReportHeaderView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (the report resolves the view by name).
        /// </summary>
        public ReportHeaderView(ReportHeaderViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }
        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { Header, () => DataContext }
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
