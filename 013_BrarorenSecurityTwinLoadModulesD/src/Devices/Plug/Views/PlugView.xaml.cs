/*
 * Top-level plug control whose printable elements are DeviceNotLoaded, DeviceUnknown and six
 * sub-views, each paired with a function that takes its data from the current DataContext. The two
 * device elements receive the whole DataContext, while each sub-view receives the matching
 * property of a PlugViewModel. GetPrintableElements builds the map lazily, and GetDataContext
 * resolves an element through it at call time.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    /// <summary>
    /// Logique d'interaction pour PlugView.xaml
    /// </summary>
    public partial class PlugView : UserControl, IPrintableView
    {
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public PlugView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so that InitializeComponent has run before the
        /// view model is assigned.
        /// </summary>
        public PlugView(PlugViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
        }

        #region IPrintableView Members

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // The six sub-view functions return null rather than throwing a cast exception
                // when DataContext is null or is not a PlugViewModel.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                               {
                                   { DeviceNotLoaded, () => DataContext },
                                   { DeviceUnknown, () => DataContext },
                                   { PlugInformationsView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugInformations },
                                   { PlugGeneralView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugGeneral },
                                   { PlugCorrespondentsView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugCorrespondents },
                                   { PlugRTCView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugRTC },
                                   { PlugGSMGPRSView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugGSMGPRS },
                                   { PlugADSLView, () => (DataContext as PlugViewModel) == null ? null : ((PlugViewModel)DataContext).PlugADSL },
                               };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Example: with a PlugViewModel set, GetDataContext(PlugRTCView) returns its PlugRTC
            // property as it is at that moment.
            return (m_Dictionary != null) && m_Dictionary.ContainsKey(element) && (m_Dictionary[element] != null) ? m_Dictionary[element].Invoke() : null;
        }

        #endregion
    }
}
