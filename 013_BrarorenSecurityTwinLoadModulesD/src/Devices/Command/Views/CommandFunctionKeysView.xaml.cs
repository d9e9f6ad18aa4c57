/*
 * Supplies a printing layer with the eight function-key elements of this control and, for each
 * one, the object that element should be printed with. GetPrintableElements builds a map from each
 * element to a lookup delegate on its first call and returns a fresh list of the map's keys.
 * GetDataContext then runs the delegate stored for a given element. Each delegate reads the
 * control's DataContext when it runs, so the value returned follows the view model bound at print
 * time, not the one bound when the map was built. GetDataContext only finds elements after
 * GetPrintableElements has run at least once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.ViewModels;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Command.Views
{
    public partial class CommandFunctionKeysView : UserControl, IPrintableView
    {
        public CommandFunctionKeysView()
        {
            // InitializeComponent assigns the named elements CommandFunctionKey1 to
            // CommandFunctionKey8 that GetPrintableElements later uses as map keys.
            InitializeComponent();
        }

        /// <summary>
        /// Maps each printable element to a delegate that gives its print data. It stays null until
        /// the first GetPrintableElements call and is then kept for the life of the control.
        /// </summary>
        private Dictionary<UIElement, Func<object>> m_Dictionary;

        public List<UIElement> GetPrintableElements()
        {
            // The map is built lazily, only once; later calls reuse the same map and delegates.
            if (m_Dictionary == null)
            {
                m_Dictionary = new Dictionary<UIElement, Func<object>>
                {
                    {
                        CommandFunctionKey1,
                        delegate
                        {
                            // The cast yields null when DataContext is unset or of another type,
                            // and the delegate then returns null instead of throwing; otherwise it
                            // returns the matching Key property. The other seven delegates follow
                            // the same pattern with Key2 to Key8.
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key1);
                        }
                    },
                    {
                        CommandFunctionKey2,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key2);
                        }
                    },
                    {
                        CommandFunctionKey3,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key3);
                        }
                    },
                    {
                        CommandFunctionKey4,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key4);
                        }
                    },
                    {
                        CommandFunctionKey5,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key5);
                        }
                    },
                    {
                        CommandFunctionKey6,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key6);
                        }
                    },
                    {
                        CommandFunctionKey7,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key7);
                        }
                    },
                    {
                        CommandFunctionKey8,
                        delegate
                        {
                            var vm = (DataContext as CommandFunctionKeysViewModel);
                            return (vm == null)
                                ? null
                                : (vm.Key8);
                        }
                    }
                };
            }

            // Copying the keys gives callers a list they can change without touching the map.
            return new List<UIElement>(m_Dictionary.Keys);
        }

        public Object GetDataContext(UIElement element)
        {
            // Before the first GetPrintableElements call the map is null, so any element gives
            // null; an element that is not one of the eight also gives null.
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
