#pragma warning disable 1591

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views {
    using Braroren.Security.TwinLoad.Core.Views;
    using Microsoft.Practices.Prism.Regions;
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
    /// DetectorView
    /// </summary>
    public class DetectorView : System.Windows.Controls.UserControl, Braroren.Security.TwinLoad.Core.Views.IPrintableView, System.Windows.Markup.IComponentConnector {
        
        private System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>> m_Dictionary;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid DeviceNotLoaded;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid DeviceUnknown;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal System.Windows.Controls.Grid DeviceLoaded;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DetectorInformationsView DetectorInformationsView;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DetectorStatusView DetectorStatusView;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DetectorGeneralView DetectorGeneralView;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DetectorNotificationView DetectorNotificationView;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DetectorSnapshotView DetectorSnapshotView;
        
        private bool _contentLoaded;
        
        public DetectorView() {
            this.InitializeComponent();
        }
        
        public DetectorView(Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel dataContext) : 
                this() {
            this.DataContext = dataContext;
        }
        
        public System.Collections.Generic.List<System.Windows.UIElement> GetPrintableElements() {
            if ((this.m_Dictionary == null)) {
                this.m_Dictionary = new System.Collections.Generic.Dictionary<System.Windows.UIElement, System.Func<object>>() {
                        {
                            this.DeviceNotLoaded,
                            new System.Func<object>(() => {
                                return this.DataContext;
                            })},
                        {
                            this.DeviceUnknown,
                            new System.Func<object>(() => {
                                return this.DataContext;
                            })},
                        {
                            this.DetectorInformationsView,
                            new System.Func<object>(() => {
                                if ((this.DataContext is Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)) {
                                    return ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)(this.DataContext)).DetectorInformations;
                                }
                                return null;
                            })},
                        {
                            this.DetectorStatusView,
                            new System.Func<object>(() => {
                                if ((this.DataContext is Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)) {
                                    return ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)(this.DataContext)).DetectorStatus;
                                }
                                return null;
                            })},
                        {
                            this.DetectorGeneralView,
                            new System.Func<object>(() => {
                                if ((this.DataContext is Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)) {
                                    return ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)(this.DataContext)).DetectorGeneral;
                                }
                                return null;
                            })},
                        {
                            this.DetectorNotificationView,
                            new System.Func<object>(() => {
                                if ((this.DataContext is Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)) {
                                    return ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)(this.DataContext)).DetectorNotification;
                                }
                                return null;
                            })},
                        {
                            this.DetectorSnapshotView,
                            new System.Func<object>(() => {
                                if ((this.DataContext is Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)) {
                                    return ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.ViewModels.DetectorViewModel)(this.DataContext)).DetectorSnapshot;
                                }
                                return null;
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
            System.Uri resourceLocater = new System.Uri("/DeviceViewFinder;component/devices/detector/views/detectorview.xaml", System.UriKind.Relative);

#line 1 "..\..\..\Devices\Detector\Views\DetectorView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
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
            this.DeviceNotLoaded = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.DeviceUnknown = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.DeviceLoaded = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.DetectorInformationsView = ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views.DetectorInformationsView)(target));
            return;
            case 5:
            this.DetectorStatusView = ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views.DetectorStatusView)(target));
            return;
            case 6:
            this.DetectorGeneralView = ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views.DetectorGeneralView)(target));
            return;
            case 7:
            this.DetectorNotificationView = ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views.DetectorNotificationView)(target));
            return;
            case 8:
            this.DetectorSnapshotView = ((Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Detector.Views.DetectorSnapshotView)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
