/*
 * Makes six parts of this view printable: the alarm routing warning message, the cycle parameters
 * view, the three call cycle views and the connected mode view. GetPrintableElements fills a map
 * on its first call, from each part to a function returning the control's DataContext.
 * GetDataContext only finds entries after that call has happened.
 */
namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Plug.Views
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Braroren.Security.TwinLoad.Core.Views;

    public partial class PlugCorrespondentsView : UserControl, IPrintableView
    {
        /// <summary>
        /// Built once and reused. Every entry's function returns the same DataContext, so all six
        /// parts print from one data source.
        /// </summary>
        private Dictionary<UIElement, System.Func<object>> m_Dictionary;

        public PlugCorrespondentsView()
        {
            this.InitializeComponent();
        }

        public List<UIElement> GetPrintableElements()
        {
            // The named elements are set by InitializeComponent, which the constructor runs before
            // any caller can reach this build.
            if (this.m_Dictionary == null)
            {
                this.m_Dictionary = new Dictionary<UIElement, System.Func<object>>
                {
                    {
                        this.MessageIsPlugCorrespondentsAlarmRoutingWarningTextDisplayed,
                        () => this.DataContext
                    },
                    { 
                        this.CyclesParametersView,
                        () => this.DataContext 
                    },
                    { 
                        this.CallCycle1View,
                        () => this.DataContext 
                    },
                    { 
                        this.CallCycle2View,
                        () => this.DataContext 
                    },
                    { 
                        this.CallCycle3View,
                        () => this.DataContext 
                    },
                    {
                        this.SystemCorrespondentConnectedModeView,
                        () => this.DataContext
                    }
                };                
            }

            // Returns a copy of the keys, so adding to or removing from the returned list leaves
            // the map untouched.
            return new List<UIElement>(this.m_Dictionary.Keys);
        }

        public object GetDataContext(UIElement element)
        {
            // Before the first GetPrintableElements call the map is null, so this returns null for
            // every element. It also returns null for elements never added.
            if ((this.m_Dictionary != null) && this.m_Dictionary.ContainsKey(element))
            {
                System.Func<object> function = this.m_Dictionary[element];
                if (function != null)
                {
                    // The function is invoked on each lookup, so it returns DataContext as it
                    // stands at this moment.
                    return function();
                }
            }
            
            return null;
        }
    }
}
