#region Using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.ViewModels;

#endregion

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.InputCard.Views
{
    #region InputCardView

    public partial class InputCardView : UserControl, IPrintableView
    {
        #region Fields
        /// <summary>
        /// Maps each printable part to a function evaluated at print time, so a view model set
        /// after the first print is still used.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public InputCardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the view model as DataContext (Unity resolves this constructor).
        /// </summary>
        public InputCardView(InputCardViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

        #endregion

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            // Built once on first call, in the on-screen order of the parts; each part gets its
            // slice of the view model, or null when DataContext is not an InputCardViewModel.
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                                  {
                                     { DeviceNotLoaded, () => DataContext },
                                     { DeviceUnknown, () => DataContext },
                                     { InputCardInformationsView, () => (DataContext as InputCardViewModel) == null ? null : ((InputCardViewModel) DataContext).InputCardInformations },
                                     { InputCardStatusView, () => (DataContext as InputCardViewModel) == null ? null : ((InputCardViewModel) DataContext).InputCardStatus },
                                     { InputDataView, () => (DataContext as InputCardViewModel) == null ? null : ((InputCardViewModel) DataContext).InputDataDataContext },
                                     { OutputDataView, () => (DataContext as InputCardViewModel) == null ? null : ((InputCardViewModel) DataContext).OutputDataDataContext }
                                  };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        /// <summary>
        /// Returns null for elements not in the map and before GetPrintableElements has built it.
        /// </summary>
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

    #endregion
}
