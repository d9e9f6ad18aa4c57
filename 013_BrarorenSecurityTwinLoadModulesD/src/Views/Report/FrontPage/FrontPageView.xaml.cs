using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.ViewModels.Report.FrontPage;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Views.Report.FrontPage
{
    /// <summary>
    /// Interaction logic for FrontPageView.xaml: the front page of the report: the installation, the installer and the client.
    /// </summary>
    public partial class FrontPageView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public FrontPageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (the report resolves the view by name).
        /// </summary>
        public FrontPageView(FrontPageViewModel viewModel)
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
                                     { InstallationSynthesis, () => (DataContext as FrontPageViewModel) == null ? null : ((FrontPageViewModel)DataContext).InstallationSynthesis },
                                     { InstallerSynthesis, () => (DataContext as FrontPageViewModel) == null ? null : ((FrontPageViewModel)DataContext).InstallerSynthesis },
                                     { ClientSynthesis, () => (DataContext as FrontPageViewModel) == null ? null : ((FrontPageViewModel)DataContext).ClientSynthesis }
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
