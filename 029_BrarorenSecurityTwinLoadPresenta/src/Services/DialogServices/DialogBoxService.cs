/*
 * Shows message boxes and module dialogs as popups in the "PopUpRegion" region and tracks them so
 * they can be closed by id, by module view-model id, all at once, or when their view model raises
 * CloseEvent. Each Show method builds a view model, subscribes OnMessageBoxViewModelCloseEvent to
 * its CloseEvent, and wraps it in a popup view whose Tag holds the caller's callback and whose
 * DataContext is the view model. That view is added to _activePopUps and then to the region, and
 * its UniqueId is returned. Every tracking change updates HasNoPopupDisplayed and fires
 * PopupChanged. Closing unhooks the event, removes DialogBoxViewModel-backed popups from the
 * region, optionally invokes the callback, then clears Tag and DataContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Core.ViewModels.Dialog;
using Braroren.Security.TwinLoad.Core.Views;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Presentation.TwinLoad.Views;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using CustomDialogButton = Braroren.Security.TwinLoad.Infrastructure.Services.DialogService.CustomDialogButton;
using CustomDialogIcon = Braroren.Security.TwinLoad.Infrastructure.Services.DialogService.CustomDialogIcon;
using CustomDialogResult = Braroren.Security.TwinLoad.Infrastructure.Services.DialogService.CustomDialogResult;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.DialogServices
{
    /// <summary>
    /// Deriving from BrarorenViewModelBase gives the service RaisePropertyChanged, so UI bound to
    /// HasNoPopupDisplayed is notified of changes.
    /// </summary>
    public class DialogBoxService : BrarorenViewModelBase, IDialogBoxService
    {
        private readonly IRegionManager _regionManager;
        private ILoggerFacade m_LoggerService;
        /// <summary>
        /// Holds every popup shown and not yet closed, in display order, from AddPopup until
        /// RemovePopup or Cleanup; HasNoPopupDisplayed and every lookup by id read from it.
        /// </summary>
        private readonly List<ControlViewBase> _activePopUps = new List<ControlViewBase>();


        public DialogBoxService(IRegionManager regionManager, ILoggerFacade loggerService)
        {
            // The logger is checked first because the region-manager check below logs through it.
            if (loggerService == null)
            {
                throw new ArgumentNullException("loggerService", "The parameter 'loggerService' is null");
            }
            m_LoggerService = loggerService;

            if (regionManager == null)
            {
                string strMessage = GetType().Name + " - Constructor DialogBoxService - The parameter 'regionManager' is null.";
                m_LoggerService.Log(strMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("regionManager", "The parameter 'regionManager' is null");
            }
            _regionManager = regionManager;
        }

        /// <summary>
        /// True when _activePopUps is empty; AddPopup, RemovePopup and Cleanup raise the change
        /// notification for it.
        /// </summary>
        public bool HasNoPopupDisplayed { get { return _activePopUps.Count() == 0; } }
        /// <summary>
        /// Invoked with no arguments after a popup is tracked or untracked and after Cleanup; null
        /// means nothing is listening.
        /// </summary>
        public Action PopupChanged { get; set; }

        /// <summary>
        /// Error, information and warning all show a single OK button and differ only in icon.
        /// </summary>
        public Guid ShowError(string caption, string content, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.OK, CustomDialogIcon.Stop, callback);
        }


        public Guid ShowInformation(string caption, string content, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.OK, CustomDialogIcon.Information, callback);
        }

        public Guid ShowWarning(string caption, string content, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.OK, CustomDialogIcon.Warning, callback);
        }

        /// <summary>
        /// Yes/No and OK/Cancel use the Information icon; the chosen result reaches callback when
        /// the view model raises CloseEvent.
        /// </summary>
        public Guid ShowYesNo(string caption, string content, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.YesNo, CustomDialogIcon.Information, callback);
        }

        public Guid ShowOkCancel(string caption, string content, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.OKCancel, CustomDialogIcon.Information, callback);
        }
        /// <summary>
        /// Custom labels go to the first two buttons and the third label is passed as an empty
        /// string.
        /// </summary>
        public Guid ShowOkCancel(string caption, string content, string OkLabel, string CancelLabel, Action<CustomDialogResult> callback)
        {
            return ShowMessage(caption, content, CustomDialogButton.OKCancel, CustomDialogIcon.Information, OkLabel, CancelLabel, string.Empty, callback);
        }
        /// <summary>
        /// Defaults closeCommandEnable to true.
        /// </summary>
        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel)
        {
            return ShowModuleDialog(caption, requestedViewName, callback, viewModel, true);
        }



        /// <summary>
        /// The module popup view loads requestedViewName itself, receiving the region manager and
        /// logger; viewModel, which may be null, goes to DialogBoxViewModel with caption and
        /// closeCommandEnable.
        /// </summary>
        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback, object viewModel, bool closeCommandEnable)
        {
            //We create an empty DialogBox with no viewmodel asigned
            var messageBoxViewModel = new DialogBoxViewModel(caption, viewModel, closeCommandEnable);
            // This subscription lets OnMessageBoxViewModelCloseEvent find the popup by its
            // DataContext and close it non-silently, so callback receives the view model's
            // DialogResult.
            messageBoxViewModel.CloseEvent += OnMessageBoxViewModelCloseEvent;

            //Create the instance of the view that will actually be placed in the popup, we dont use the container here, we need the instance 
            var popUpInstance = new ModulePopUpView(_regionManager, requestedViewName, m_LoggerService) { Tag = callback, DataContext = messageBoxViewModel };

            // DisplayPopUp tracks the view before adding it to the region and returns its
            // UniqueId.
            return DisplayPopUp(popUpInstance);
        }
        /// <summary>
        /// Passes a null view model.
        /// </summary>
        public Guid ShowModuleDialog(string caption, string requestedViewName, Action<CustomDialogResult> callback)
        {
            return ShowModuleDialog(caption, requestedViewName, callback, null);
        }

        /// <summary>
        /// Both ShowMessage overloads differ only in whether button labels are passed, and both end
        /// in CreateMessagePopup.
        /// </summary>
        private Guid ShowMessage(string caption, string content, CustomDialogButton buttons, CustomDialogIcon icon, Action<CustomDialogResult> callback)
        {
            var messageBoxViewModel = new MessageBoxViewModel(buttons, icon, caption, content);
            return CreateMessagePopup(messageBoxViewModel, callback);
        }
        private Guid ShowMessage(string caption, string content, CustomDialogButton buttons, CustomDialogIcon icon, String labelButton1, string labelButton2, String labelButton3, Action<CustomDialogResult> callback)
        {
            var messageBoxViewModel = new MessageBoxViewModel(buttons, icon, caption, content, labelButton1, labelButton2, labelButton3);
            return CreateMessagePopup(messageBoxViewModel, callback);
        }

        /// <summary>
        /// Same steps as DisplayPopUp without its null check, since the view is created right here.
        /// </summary>
        private Guid CreateMessagePopup(MessageBoxViewModel messageBoxViewModel, Action<CustomDialogResult> callback)
        {

            messageBoxViewModel.CloseEvent += OnMessageBoxViewModelCloseEvent;

            //Create the instance of the view that will actually be placed in the popup, we dont use the container here, we need the instance 
            var popUpInstance = new MessagePopUpView { Tag = callback, DataContext = messageBoxViewModel };

            // Tracked before the region add, so anything reacting to PopupChanged already sees
            // HasNoPopupDisplayed as false.
            AddPopup(popUpInstance);

            //Add the new view instance to the region
            _regionManager.Regions["PopUpRegion"].Add(popUpInstance);

            // This is the id CloseDialogById expects.
            return popUpInstance.UniqueId;

        }

        private void AddPopup(ControlViewBase popUp)
        {
            _activePopUps.Add(popUp);

            // Here PopupChanged fires before the HasNoPopupDisplayed notification; RemovePopup and
            // Cleanup raise them in the opposite order.
            if (PopupChanged != null)
                PopupChanged();

            //Notify the UI of the changes
            RaisePropertyChanged(() => HasNoPopupDisplayed);
        }

        /// <summary>
        /// Displays the control instance specified as parameter in the popup region.
        /// </summary>
        /// <param name="popUpInstance">Popup Control instance.</param>
        /// <returns>Popup instance unique Id.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        private Guid DisplayPopUp(ControlViewBase popUpInstance)
        {
            //Make sure we actually got something to show
            if (popUpInstance == null)
            {
                string strMessage = GetType().Name + " - Method DisplayPopUp - The parameter 'popUpInstance' is null.";
                m_LoggerService.Log(strMessage, Category.Exception, Priority.Medium);
                throw new ArgumentNullException("popUpInstance", "The parameter 'popUpInstance' is null");
            }

            AddPopup(popUpInstance);

            //Add the new view instance to the region
            _regionManager.Regions["PopUpRegion"].Add(popUpInstance);

            //Return popup instance global unique identifier
            return popUpInstance.UniqueId;
        }

        /// <summary>
        /// Drops every tracked popup without invoking callbacks and without calling each view's own
        /// Cleanup, running the work inside ExecuteOnUiThread.
        /// </summary>
        public void Cleanup()
        {
            ExecuteOnUiThread(() =>
            {
                // Message-box and module popups are removed from the region here and untracked.
                foreach (var popUp in _activePopUps)
                {
                    // Only popups whose DataContext is a DialogBoxViewModel are unsubscribed and
                    // removed from the region; every popup has its Tag cleared so its callback can
                    // no longer be reached through it.
                    var messageBoxViewModel = popUp.DataContext as DialogBoxViewModel;
                    if (messageBoxViewModel != null)
                    {
                        messageBoxViewModel.CloseEvent -= OnMessageBoxViewModelCloseEvent;

                        _regionManager.Regions["PopUpRegion"].Remove(popUp);
                    }
                    popUp.Tag = null;
                }

                // The list is cleared after the loop, since removing items inside foreach would
                // break the enumeration.
                _activePopUps.Clear();

                //Notify changes on popup count
                RaisePropertyChanged(() => HasNoPopupDisplayed);

                if (PopupChanged != null)
                    PopupChanged();
            });
        }

        /// <summary>
        /// Closes every tracked popup silently, so no callback runs; returns false if any close
        /// reports failure.
        /// </summary>
        public bool CloseAll()
        {
            bool allClosed = true;
            //For now we don't trigger callback, will do it if it becomes necessary
            for (int i = _activePopUps.Count - 1; i >= 0; i--)
            {
                // Walking from the end keeps indices valid while ClosePopUp removes each entry;
                // with three popups, indices 2, 1 and 0 are closed in turn.
                if (!ClosePopUp(_activePopUps[i], true))
                    allClosed = false;

            }

            return allClosed;
        }


        /// <summary>
        /// An unknown id makes FirstOrDefault return null, which is never in the list, so
        /// ClosePopUp returns false.
        /// </summary>
        public bool CloseDialogById(Guid popupId)
        {
            return ClosePopUp(_activePopUps.FirstOrDefault(p => p.UniqueId == popupId), true);
        }


        /// <summary>
        /// Looks only at ModulePopUpView entries and matches the UniqueId of the view model behind
        /// the module loaded in ModuleContainer; the match is closed silently, so its callback does
        /// not run.
        /// </summary>
        public bool CloseDialogByModuleViewModelId(Guid viewModelId)
        {

            //Grab the popup instance that is inside the container
            var popUpInstance = _activePopUps.OfType<ModulePopUpView>().FirstOrDefault(p =>
                                                                                           {

                                                                                               // Only a module whose DataContext derives from
                                                                                               // BrarorenViewModelBase can be matched by id.
                                                                                               if (p.ModuleContainer.Content != null)
                                                                                               {
                                                                                                   var moduleInstance = p.ModuleContainer.Content as UserControl;
                                                                                                   if (moduleInstance != null)
                                                                                                   {
                                                                                                       var viewModel = moduleInstance.DataContext as BrarorenViewModelBase;
                                                                                                       if (viewModel != null)
                                                                                                           return viewModel.UniqueId == viewModelId;
                                                                                                   }
                                                                                               }

                                                                                               // Empty containers, content that is not a
                                                                                               // UserControl, and other DataContext types never
                                                                                               // match.
                                                                                               return false;

                                                                                           });

            //Close it
            return popUpInstance != null && ClosePopUp(popUpInstance, true);

        }

        /// <summary>
        /// Same lookup as the overload above, but the close is not silent: callback receives
        /// dialogResult as given rather than the view model's own DialogResult.
        /// </summary>
        public bool CloseDialogByModuleViewModelId(Guid viewModelId, CustomDialogResult dialogResult)
        {
            //Grab the popup instance that is inside the container
            var popUpInstance = _activePopUps.OfType<ModulePopUpView>().FirstOrDefault(p =>
            {

                if (p.ModuleContainer.Content != null)
                {
                    var moduleInstance = p.ModuleContainer.Content as UserControl;
                    if (moduleInstance != null)
                    {
                        var viewModel = moduleInstance.DataContext as BrarorenViewModelBase;
                        if (viewModel != null)
                            return viewModel.UniqueId == viewModelId;
                    }
                }

                return false;

            });

            //Close it
            return popUpInstance != null && ClosePopUp(popUpInstance, false, dialogResult);

        }



        /// <summary>
        /// Mirrors the two-argument ClosePopUp below but uses the caller's result; returns true
        /// when the popup was tracked and false otherwise, including for null.
        /// </summary>
        private bool ClosePopUp(ControlViewBase popUpInstance, bool isSilentClose, CustomDialogResult dialogResult)
        {
            if (_activePopUps.Contains(popUpInstance))
            {
                if (popUpInstance != null)
                {
                    // The view's own Cleanup runs before its DataContext and Tag are cleared.
                    popUpInstance.Cleanup();

                    var messageBoxViewModel = popUpInstance.DataContext as DialogBoxViewModel;

                    if (messageBoxViewModel != null)
                    {
                        messageBoxViewModel.CloseEvent -= OnMessageBoxViewModelCloseEvent;

                        // Unsubscribing before the callback runs keeps a later CloseEvent from
                        // this view model from reaching the service again.
                        _regionManager.Regions["PopUpRegion"].Remove(popUpInstance);
                    }

                    if (!isSilentClose)
                    {
                        // The callback is read from Tag before Tag is cleared below.
                        var callback = popUpInstance.Tag as Action<CustomDialogResult>;
                        if (callback != null)
                            callback(dialogResult);
                    }
                    popUpInstance.Tag = null;

                    popUpInstance.DataContext = null;

                    // Untracking comes last, so HasNoPopupDisplayed and PopupChanged are raised
                    // after the callback has run.
                    RemovePopup(popUpInstance);
                }

                return true;
            }

            return false;
        }

        private void RemovePopup(ControlViewBase popUpInstance)
        {
            _activePopUps.Remove(popUpInstance);

            //Notify changes
            RaisePropertyChanged(() => HasNoPopupDisplayed);

            if (PopupChanged != null)
                PopupChanged();
        }

        /// <summary>
        /// Popups without a DialogBoxViewModel report Ok because there is no view model to read a
        /// result from; for the others the view model's DialogResult is passed.
        /// </summary>
        private bool ClosePopUp(ControlViewBase popUpInstance, bool isSilentClose)
        {
            if (_activePopUps.Contains(popUpInstance))
            {
                if (popUpInstance != null)
                {
                    popUpInstance.Cleanup();

                    var messageBoxViewModel = popUpInstance.DataContext as DialogBoxViewModel;
                    CustomDialogResult dialogResult = CustomDialogResult.Ok;

                    if (messageBoxViewModel != null)
                    {
                        messageBoxViewModel.CloseEvent -= OnMessageBoxViewModelCloseEvent;

                        _regionManager.Regions["PopUpRegion"].Remove(popUpInstance);

                        dialogResult = messageBoxViewModel.DialogResult;
                    }

                    if (!isSilentClose)
                    {
                        var callback = popUpInstance.Tag as Action<CustomDialogResult>;
                        if (callback != null)
                            callback(dialogResult);
                    }
                    popUpInstance.Tag = null;

                    popUpInstance.DataContext = null;

                    RemovePopup(popUpInstance);
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// sender is the view model raising CloseEvent, and the popup is found by reference
        /// equality with its DataContext; if none matches, ClosePopUp receives null and returns
        /// false with no effect.
        /// </summary>
        private void OnMessageBoxViewModelCloseEvent(object sender, EventArgs e)
        {
            var popUp = _activePopUps.FirstOrDefault(p => p.DataContext == sender);
            ClosePopUp(popUp, false);
        }
    }
}
