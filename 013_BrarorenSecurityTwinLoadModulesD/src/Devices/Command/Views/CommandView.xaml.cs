/*
 * Lists the parts of the command device view that can be printed and tells which object each part
 * is printed with. GetPrintableElements lazily builds a map from seven named elements to delegates
 * and returns a copy of its keys; GetDataContext runs the delegate for one element. The delegates
 * read DataContext when they are called. The two placeholder elements get it whole, the
 * information and status parts get their sub view models, and the settings parts also depend on
 * the view model's Loading state.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

using Braroren.Security.TwinLoad.Core.Views;

using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels;
using Braroren.Security.TwinLoad.Infrastructure.Enums;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    public partial class CommandView : UserControl, IPrintableView
    {
        #region Constructor

        public CommandView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to the parameterless constructor runs InitializeComponent first, so the named
        /// elements are assigned before DataContext is set.
        /// </summary>
        public CommandView(CommandViewModel dataContext) : this()
        {
            this.DataContext = dataContext;
        }

        #endregion

        /// <summary>
        /// Null until the first GetPrintableElements call; GetDataContext relies on it being built.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public List<UIElement> GetPrintableElements()
        {
            if (m_Dictionary == null)
            {
                // Both placeholder elements, DeviceNotLoaded and DeviceUnknown, receive
                // DataContext as is, with no type check, unlike the parts below.
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    {
                        DeviceNotLoaded,
                        delegate { return DataContext; }
                    },
                    {
                        DeviceUnknown,
                        delegate { return DataContext; }
                    },
                    {
                        CommandInformationsView,
                        delegate
                        {
                            // A DataContext that is not a CommandViewModel yields null; otherwise
                            // the information sub view model is returned whatever the loading
                            // state.
                            var vm = (DataContext as CommandViewModel);
                            return (vm == null)
                                ? null
                                : (vm.CommandInformations);
                        }
                    },
                    {
                        CommandStatusView,
                        delegate
                        {
                            var vm = (DataContext as CommandViewModel);
                            return (vm == null)
                                ? null
                                : (vm.CommandStatus);
                        }
                    },
                    {
                        CommandMainGeneralView,
                        delegate
                        {
                            // Settings parts yield null unless Loading is Loaded or DeviceOldLoaded, so an
                            // unread or partly loaded device prints nothing for them.
                            var vm = (DataContext as CommandViewModel);
                            // Example: with Loading equal to Loaded or DeviceOldLoaded the
                            // delegate returns vm.CommandMainGeneral; with any other LoadingDevice
                            // value it returns null even if CommandMainGeneral is already set.
                            return (vm == null || (vm.Loading != LoadingDevice.Loaded && vm.Loading != LoadingDevice.DeviceOldLoaded))
                                ? null
                                : (vm.CommandMainGeneral);
                        }
                    },
                    {
                        CommandCodesView,
                        delegate
                        {
                            var vm = (DataContext as CommandViewModel);
                            return (vm == null || (vm.Loading != LoadingDevice.Loaded && vm.Loading != LoadingDevice.DeviceOldLoaded))
                                ? null
                                : (vm.CommandCodes);
                        }
                    },
                    {
                        CommandFunctionKeysView,
                        delegate
                        {
                            var vm = (DataContext as CommandViewModel);
                            return (vm == null || (vm.Loading != LoadingDevice.Loaded && vm.Loading != LoadingDevice.DeviceOldLoaded))
                                ? null
                                : (vm.CommandFunctionKeys);
                        }
                    }
                };
            }

            return new List<UIElement>(m_Dictionary.Keys);
        }

        public Object GetDataContext(UIElement element)
        {
            // An element missing from the map, or a call made before the map exists, returns null
            // rather than throwing.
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
