using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace Braroren.Security.TwinLoad.Tests
{
    /// <summary>
    /// The user in front of the program's dialogs: keeps what they show, answers Yes/No and Ok/Cancel
    /// questions as <see cref="Agree"/> says, and opens a module dialog as the program's pop-up does (a region of
    /// its own navigated to the requested view), so that its view model is the one the program builds.
    /// </summary>
    public class TestDialogs : IDialogBoxService
    {
        private readonly List<string> m_Shown = new List<string>();
        private readonly List<BrarorenViewModelBase> m_Opened = new List<BrarorenViewModelBase>();
        private readonly List<CustomDialogResult> m_Closed = new List<CustomDialogResult>();
        private readonly Dictionary<BrarorenViewModelBase, Action<CustomDialogResult>> m_Callbacks = new Dictionary<BrarorenViewModelBase, Action<CustomDialogResult>>();

        public TestDialogs()
        {
            Agree = true;
        }

        /// <summary>The container's dialog service, made the user's one for the view models built from now on.</summary>
        public static TestDialogs Use(IUnityContainer container)
        {
            var dialogs = container.Resolve<IDialogBoxService>() as TestDialogs;
            if (dialogs == null)
            {
                container.RegisterInstance<IDialogBoxService>(dialogs = new TestDialogs());
            }
            lock (dialogs.m_Shown) { dialogs.m_Shown.Clear(); dialogs.m_Opened.Clear(); }
            dialogs.Agree = true;
            return dialogs;
        }

        public bool Agree { get; set; }

        /// <summary>The messages shown, as "caption: content".</summary>
        public string[] Shown { get { lock (m_Shown) return m_Shown.ToArray(); } }

        /// <summary>The view models of the module dialogs still open, the last opened first.</summary>
        public object[] Opened { get { lock (m_Shown) return m_Opened.AsEnumerable().Reverse().ToArray<object>(); } }

        /// <summary>Waits for the view model of the open module dialog of that type.</summary>
        public dynamic Dialog(string viewModel)
        {
            object found = null;
            Wait(() => (found = Opened.FirstOrDefault(o => o.GetType().Name == viewModel)) != null);
            return found;
        }

        public static void Wait(Func<bool> condition)
        {
            if (!SpinWait.SpinUntil(condition, 30000)) throw new TimeoutException();
        }

        public bool HasNoPopupDisplayed { get { return Opened.Length == 0; } }
        public Action PopupChanged { get; set; }

        private Action<CustomDialogResult> m_Unanswered;

        private Guid Show(string caption, string content, Action<CustomDialogResult> callback, CustomDialogResult answer)
        {
            lock (m_Shown) { m_Shown.Add(caption + ": " + content); if (answer == CustomDialogResult.None && callback != null) m_Unanswered = callback; }
            if (callback != null && answer != CustomDialogResult.None) callback(answer);
            return Guid.NewGuid();
        }

        /// <summary>The user's answer to the last error, information or warning box shown with a callback (those are not answered otherwise).</summary>
        public void Answer(CustomDialogResult answer)
        {
            Action<CustomDialogResult> callback;
            lock (m_Shown) callback = m_Unanswered;
            callback(answer);
        }

        public Guid ShowError(string caption, string content, Action<CustomDialogResult> callback) { return Show(caption, content, callback, CustomDialogResult.None); }
        public Guid ShowInformation(string caption, string content, Action<CustomDialogResult> callback) { return Show(caption, content, callback, CustomDialogResult.None); }
        public Guid ShowWarning(string caption, string content, Action<CustomDialogResult> callback) { return Show(caption, content, callback, CustomDialogResult.None); }
        public Guid ShowYesNo(string caption, string content, Action<CustomDialogResult> callback) { return Show(caption, content, callback, Agree ? CustomDialogResult.Yes : CustomDialogResult.No); }
        public Guid ShowOkCancel(string caption, string content, Action<CustomDialogResult> callback) { return Show(caption, content, callback, Agree ? CustomDialogResult.Ok : CustomDialogResult.Cancel); }
        public Guid ShowOkCancel(string caption, string content, string OkLabel, string CancelLabel, Action<CustomDialogResult> callback) { return ShowOkCancel(caption, content, callback); }
        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel, bool closeCommandEnable)
        {
            var regions = ServiceLocator.Current.GetInstance<IRegionManager>();
            string region = Guid.NewGuid().ToString();
            regions.Regions.Add(new SingleActiveRegion { Name = region });
            regions.RequestNavigate(region, new Uri(requestedViewName, UriKind.Relative), result => { if (result.Error != null) throw result.Error; });
            var view = (FrameworkElement)regions.Regions[region].ActiveViews.Single();
            // A view model given by the caller is the hosted view's DataContext.
            view.DataContext = viewModel ?? view.DataContext;
            lock (m_Shown) { m_Opened.Add((BrarorenViewModelBase)view.DataContext); if (view.DataContext != null) m_Callbacks[(BrarorenViewModelBase)view.DataContext] = callback; }
            // As LaunchingView does once loaded: marks its view model busy, then starts the work from the
            // dispatcher's queue (after what the UI thread is doing: the rest of the event that opened it).
            var launching = view.DataContext as ALaunchingViewModel;
            if (launching != null) { launching.InitLaunchingCommand.Execute(); Application.Current.Dispatcher.BeginInvoke(new Action(() => launching.LaunchingCommand.Execute())); }
            return Guid.Parse(region);
        }

        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel) { return ShowModuleDialog(caption, requestedViewName, callback, viewModel, true); }
        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback) { return ShowModuleDialog(caption, requestedViewName, callback, null, true); }

        /// <summary>As the program's pop-up closing: the view model is told, then the dialog is gone.</summary>
        public bool CloseDialogByModuleViewModelId(Guid viewModelId)
        {
            BrarorenViewModelBase closed;
            lock (m_Shown) closed = m_Opened.FirstOrDefault(o => o.UniqueId == viewModelId);
            if (closed == null) return false;
            closed.PopupClosing();
            lock (m_Shown) m_Opened.Remove(closed);
            return true;
        }

        /// <summary>As the program's pop-up closing with a result: closed, its callback told the result, then counted in <see cref="Closed"/>.</summary>
        public bool CloseDialogByModuleViewModelId(Guid viewModelId, CustomDialogResult dialogResult)
        {
            Action<CustomDialogResult> callback;
            lock (m_Shown) callback = m_Callbacks.Where(c => c.Key.UniqueId == viewModelId).Select(c => c.Value).FirstOrDefault();
            if (!CloseDialogByModuleViewModelId(viewModelId)) return false;
            if (callback != null) callback(dialogResult);
            lock (m_Shown) m_Closed.Add(dialogResult);
            return true;
        }

        /// <summary>The results the module dialogs closed with, in order.</summary>
        public CustomDialogResult[] Closed { get { lock (m_Shown) return m_Closed.ToArray(); } }
        public bool CloseAll() { lock (m_Shown) m_Opened.Clear(); return true; }
        public bool CloseDialogById(Guid popupId) { return false; }
        public void Cleanup() { }
    }
}
