/*
 * Builds a message box whose buttons come from a button set: each constructor fills Commands with
 * one CommandViewModel per button and marks the first one as the default. The Yes, No and OK
 * buttons share lazily created commands that set DialogResult, and Cancel reuses the inherited
 * CloseCommand. Setting DialogResult through the base class raises CloseEvent when the result
 * changes, so pressing a button closes the box.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Braroren.Security.TwinLoad.Core.ViewModels.Commanding;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Braroren.Security.TwinLoad.Localization;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Dialog
{
	public class MessageBoxViewModel : DialogBoxViewModel
	{

		#region Properties

		public CustomDialogIcon Icon
		{
			get { return _icon; }
			set
			{
				if (_icon == value)
					return;

				_icon = value;
				RaisePropertyChanged(() => Icon);
			}
		}

    /// <summary>
    /// Created on first access, so the constructors can add to it without initialising the field
    /// first.
    /// </summary>
    public ObservableCollection<CommandViewModel> Commands
    {
      get
      {
        if (_commands == null)
          _commands = new ObservableCollection<CommandViewModel>();
        return _commands;
      }
    }

		/// <summary>
		/// Each command is created once and cached, so the same instance is handed to the button
		/// view model and returned to bindings.
		/// </summary>
		public ICommand OkCommand
		{
			get
			{
				if (_okCommand == null)
					_okCommand = new DelegateCommand(
						delegate
					{			
						DialogResult = CustomDialogResult.Ok;								
					});
				return _okCommand;
			}
		}

		public ICommand YesCommand
		{
			get
			{
				if (_yesCommand == null)
					_yesCommand = new DelegateCommand(
						() => DialogResult = CustomDialogResult.Yes);
				return _yesCommand;
			}
		}
		public ICommand NoCommand
		{
			get
			{
				if (_noCommand == null)
					_noCommand = new DelegateCommand(
						delegate
						{
							DialogResult = CustomDialogResult.No;	
						});
				return _noCommand;
			}
		}
		#endregion
    #region Constructor(s) and destructor1

    public MessageBoxViewModel(CustomDialogButton dialogButtons, CustomDialogIcon icon, String caption, String content)
      : base(caption, content)
    {
      _icon = icon;

      // The first button of each set is the default, and a button set that no case matches leaves
      // Commands empty. With YesNoCancel, Commands holds Yes, No and Cancel in that order, bound
      // to YesCommand, NoCommand and CloseCommand.
      switch (dialogButtons)
      {
        case CustomDialogButton.OK:
          Commands.Add(new CommandViewModel(LocalizationStrings.OK, OkCommand, true));
          break;
        case CustomDialogButton.OKCancel:
          Commands.Add(new CommandViewModel(LocalizationStrings.OK, OkCommand, true));
          // Cancel sets DialogResult to Close rather than to a value of its own.
          Commands.Add(new CommandViewModel(LocalizationStrings.Cancel, CloseCommand, false));
          break;
        case CustomDialogButton.YesNo:
          Commands.Add(new CommandViewModel(LocalizationStrings.Yes, YesCommand, true));
          Commands.Add(new CommandViewModel(LocalizationStrings.No, NoCommand, false));
          break;
        case CustomDialogButton.YesNoCancel:
          Commands.Add(new CommandViewModel(LocalizationStrings.Yes, YesCommand, true));
          Commands.Add(new CommandViewModel(LocalizationStrings.No, NoCommand, false));
          Commands.Add(new CommandViewModel(LocalizationStrings.Cancel, CloseCommand, false));
          break;
      }
    }

    #endregion

    #region Constructor(s) and destructor2

		/// <summary>
		/// Uses the same button sets as the first constructor, but the labels are taken by
		/// position. labelButton1 always names the default button, LabelButton2 the second button,
		/// and LabelButton3 only the Cancel button of YesNoCancel; unused labels are ignored.
		/// </summary>
		public MessageBoxViewModel(CustomDialogButton dialogButtons, CustomDialogIcon icon, String caption, String content, String labelButton1, String LabelButton2, String LabelButton3)
			: base(caption, content)
    {
      _icon = icon;

      switch (dialogButtons)
      {
        case CustomDialogButton.OK:
					Commands.Add(new CommandViewModel(labelButton1, OkCommand, true));
          break;
        case CustomDialogButton.OKCancel:
					Commands.Add(new CommandViewModel(labelButton1, OkCommand, true));
					Commands.Add(new CommandViewModel(LabelButton2, CloseCommand, false));
          break;
        case CustomDialogButton.YesNo:
					Commands.Add(new CommandViewModel(labelButton1, YesCommand, true));
					Commands.Add(new CommandViewModel(LabelButton2, NoCommand, false));
          break;
        case CustomDialogButton.YesNoCancel:
					Commands.Add(new CommandViewModel(labelButton1, YesCommand, true));
					Commands.Add(new CommandViewModel(LabelButton2, NoCommand, false));
					Commands.Add(new CommandViewModel(LabelButton3, CloseCommand, false));
          break;
      }
    }

    #endregion

    #region Member(s)

    private CustomDialogIcon _icon;
    private ObservableCollection<CommandViewModel> _commands;
		private ICommand _okCommand;
		private ICommand _yesCommand;
		private ICommand _noCommand;
		#endregion
	}
}
