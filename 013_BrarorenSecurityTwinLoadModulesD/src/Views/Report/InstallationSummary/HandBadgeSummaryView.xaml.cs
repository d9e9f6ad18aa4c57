using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.InstallationSummary;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.InstallationSummary
{
    /// <summary>
    /// Interaction logic for HandBadgeSummaryView.xaml: summary of a hand badge.
    /// </summary>
    public partial class HandBadgeSummaryView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public HandBadgeSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (the report resolves the view by name).
        /// </summary>
        public HandBadgeSummaryView(HandBadgeSummaryViewModel viewModel)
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
                                     { HandBadge, () => DataContext }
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
