/*
 * Exposes the transmitter view's child sections for printing and decides, section by section,
 * which data object each one is printed with. GetPrintableElements lazily builds a map from each
 * named section to a delegate and returns the map's keys as a new list. GetDataContext invokes the
 * delegate for a given element. Each delegate reads DataContext and its Loading state at the time
 * it is called, so the same map gives different answers as the view model changes. GetDataContext
 * returns null until GetPrintableElements has been called once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.ViewModels;


namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Transmittor.Views
{
    /// <summary>
    /// Interaction logic for TransmittorView.xaml
    /// </summary>
    public partial class TransmittorView : UserControl, IPrintableView
    {
        #region Private fields
        Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion

        #region Constructors
        public TransmittorView()
        : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs InitializeComponent through the default constructor first, then sets the given view
        /// model as the DataContext.
        /// </summary>
        public TransmittorView(TransmittorViewModel dataContext)
        : this()
        {
            DataContext = dataContext;
        }
        #endregion

        #region Public methods
        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // DeviceNotLoaded, DeviceUnknown and OldRangeDisclaimer get the raw DataContext,
                // and the other sections get a member of TransmittorViewModel or null. The plug
                // information section needs Loading to be neither None nor Sending, while
                // TransmittorGeneral through TransmittorADSL need Loading to be Loaded or
                // NotLoaded. For example, with Loading equal to Sending,
                // TransmittorInformationsView still gets TransmittorInformations, but
                // TransmittorPlugInformationsView and TransmittorGeneral both get null. If
                // DataContext is not a TransmittorViewModel, every entry except those three gets
                // null.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    { DeviceNotLoaded, () => { return DataContext; } },
                    { DeviceUnknown, () => { return DataContext; } },
                    { TransmittorInformationsView, () => { return (DataContext is TransmittorViewModel) ? (DataContext as TransmittorViewModel).TransmittorInformations : null; } },
                    { TransmittorPlugInformationsView, () => { return ((DataContext is TransmittorViewModel) && (DataContext as TransmittorViewModel).Loading != LoadingDevice.None && (DataContext as TransmittorViewModel).Loading != LoadingDevice.Sending) ? (DataContext as TransmittorViewModel).TransmittorInformations : null; } },
                    { TransmittorStatusView, () => { return (DataContext is TransmittorViewModel) ? (DataContext as TransmittorViewModel).TransmittorStatus : null; } },
                    { OldRangeDisclaimer, () => { return DataContext; } },
                    { TransmittorGeneral, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorGeneralDataContext : null; } },
                    { TransmittorCodesView, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorCodes : null; } },
                    { TransmittorFunctionKeys, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorFunctionKeysDataContext : null; } },
                    { TransmittorPlug, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorPlugDataContext : null; } },
                    { TransmittorCorrespondents, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorCorrespondentsDataContext : null; } },
                    { TransmittorRTC, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorRTCDataContext : null; } },
                    { TransmittorGSMGPRS, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorGSMGPRSDataContext : null; } },
                    { TransmittorADSL, () => { return ((DataContext is TransmittorViewModel) && ((DataContext as TransmittorViewModel).Loading == LoadingDevice.Loaded || (DataContext as TransmittorViewModel).Loading == LoadingDevice.NotLoaded)) ? (DataContext as TransmittorViewModel).TransmittorADSLDataContext : null; } }
                };
            }
            // Returns a copy of the keys, so changes to the returned list do not alter the map.
            return new List<UIElement>(m_Dictionary.Keys);
        }
        public object GetDataContext(UIElement element)
        {
            // Elements outside the map, and any lookup made before the map exists, fall through to
            // null instead of throwing.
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
