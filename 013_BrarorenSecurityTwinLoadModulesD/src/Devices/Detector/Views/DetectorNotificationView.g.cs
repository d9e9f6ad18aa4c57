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
    public class DetectorNotificationView : System.Windows.Controls.UserControl, Braroren.Security.TwinLoad.Core.Views.IPrintableView, System.Windows.Markup.IComponentConnector {
        
        private System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>> m_Dictionary;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Braroren.Security.TwinLoad.Controls.ItemsControls.ItemsControlWithTwoHeaders DetectorNotificationParameters;
        
        private bool _contentLoaded;
        
        public DetectorNotificationView() {
            this.InitializeComponent();
        }
        
        public System.Collections.Generic.List<System.Windows.UIElement> GetPrintableElements() {
            if ((this.m_Dictionary == null)) {
                this.m_Dictionary = new System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>>() {
                        {
                            this.DetectorNotificationParameters,
                            new System.Func<object>(() => {
                                return this.DataContext;
                            })}};
            }
            return new System.Collections.Generic.List<System.Windows.UIElement>(m_Dictionary.Keys);
        }
        
        public object GetDataContext(System.Windows.UIElement element) {
            if (((this.m_Dictionary != null) 
                        && this.m_Dictionary.ContainsKey(element))) {
                System.Func<object> delegateFunc = this.m_Dictionary[element];
                if ((delegateFunc != null)) {
                    return delegateFunc.Invoke();
                }
            }
            return null;
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/DeviceViewFinder;component/devices/detector/views/detectornotificationview.xaml", System.UriKind.Relative);

#line 1 "..\..\..\Devices\Detector\Views\DetectorNotificationView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.DetectorNotificationParameters = ((Braroren.Security.TwinLoad.Controls.ItemsControls.ItemsControlWithTwoHeaders)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
