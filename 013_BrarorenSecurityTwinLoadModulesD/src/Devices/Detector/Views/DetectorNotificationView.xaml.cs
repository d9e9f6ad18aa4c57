#pragma warning disable 1591

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views {
    using Braroren.Security.TwinLoad.Core.Views;
    using Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Resources;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Automation.Peers;
    using System.Windows.Automation.Provider;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    
    
    /// <summary>
    /// DetectorNotificationView
    /// </summary>
    public partial class DetectorNotificationView : System.Windows.Controls.UserControl, Braroren.Security.TwinLoad.Core.Views.IPrintableView {
        
        /// <summary>
        /// A single-entry map, built lazily on the first GetPrintableElements call.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>> m_Dictionary;

        public DetectorNotificationView() {
            this.InitializeComponent();
        }
        
        public System.Collections.Generic.List<System.Windows.UIElement> GetPrintableElements() {
            if ((this.m_Dictionary == null)) {
                this.m_Dictionary = new System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>>() {
                        {
                            this.DetectorNotificationParameters,
                            new System.Func<object>(() => {
                                // Unlike the general view, the whole DataContext is the print
                                // source for the parameters section, read when invoked.
                                return this.DataContext;
                            })}};
            }
            // Returns a copy of the keys, so callers cannot alter the map.
            return new System.Collections.Generic.List<System.Windows.UIElement>(m_Dictionary.Keys);
        }
        
        public object GetDataContext(System.Windows.UIElement element) {
            // Null until GetPrintableElements has built the map, and null for any other element.
            if (((this.m_Dictionary != null) 
                        && this.m_Dictionary.ContainsKey(element))) {
                System.Func<object> delegateFunc = this.m_Dictionary[element];
                if ((delegateFunc != null)) {
                    return delegateFunc.Invoke();
                }
            }
            return null;
        }
    }
}

#pragma warning restore 1591
