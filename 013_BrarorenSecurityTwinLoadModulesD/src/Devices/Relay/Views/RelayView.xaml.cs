/*
 * Maps each printable part of the relay view to the data it should be printed with. The map is
 * built once, on the first GetPrintableElements call, and read by GetDataContext. The not-loaded,
 * unknown and old-range disclaimer parts print with the whole DataContext. The information, status
 * and general subviews print with the matching part of a RelayViewModel. GetDataContext returns
 * null for an element not in the map, and for any element before the map exists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Infrastructure.Enums;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Relay.Views
{
    /// <summary>
    /// Interaction logic for RelayView.xaml
    /// </summary>
    public partial class RelayView : UserControl, IPrintableView
    {
        #region Construction
        public RelayView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parameterless constructor loads the XAML first, and then the given view model
        /// becomes the DataContext that the print functions below read back.
        /// </summary>
        public RelayView(RelayViewModel viewModel) : this()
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
                  { DeviceNotLoaded, ()=> DataContext },
                  { DeviceUnknown, ()=> DataContext },
                  { RelayInformationsView, ()=>
                    {
                      // When DataContext is not a RelayViewModel, including when it is null, the
                      // `is` test fails and the subview gets null instead of a failed cast.
                      return !(DataContext is RelayViewModel) 
                        ? null 
                        : ((RelayViewModel)DataContext).RelayInformations;
                    }
                  },
                  { RelayStatusView, ()=>
                    {
                      return !(DataContext is RelayViewModel) 
                        ? null 
                        : ((RelayViewModel)DataContext).RelayStatus;
                    }
                  },
                  { OldRangeDisclaimer, ()=> DataContext },
                  { RelayGeneralView, ()=>
                    {
                      // General parameters are only printed when the device is Loaded or
                      // NotLoaded (a relay of the new range); in any other loading state, or with no RelayViewModel,
                      // this returns null.
                      return !(DataContext is RelayViewModel) || 
                          (((RelayViewModel)DataContext).Loading != LoadingDevice.Loaded && 
                          ((RelayViewModel)DataContext).Loading != LoadingDevice.NotLoaded)
                        ? null 
                        : ((RelayViewModel)DataContext).RelayGeneral;
                    }
                  }
                };
            }
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // An element absent from the map, such as one from another view, yields null, as does
            // any call made before GetPrintableElements has built the map.
            if (m_Dictionary != null && m_Dictionary.ContainsKey(element))
            {
                Func<object> f = m_Dictionary[element];
                if (f != null)
                {
                    return f();
                }
            }
            return null;
        }
        #endregion

        #region Member(s)
        private Dictionary<UIElement, Func<object>> m_Dictionary;
        #endregion
    }
}
