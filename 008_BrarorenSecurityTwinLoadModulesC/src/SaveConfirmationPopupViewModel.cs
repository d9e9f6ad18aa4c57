/*
 * Backs a Yes/No popup about saving the configuration, showing a device name that is passed in
 * through navigation. Either command stores two boolean settings, saves them, and then closes the
 * dialog identified by this view model's UniqueId with the matching result. The constructor
 * requires the settings service.
 */
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using System;
using Braroren.Security.TwinLoad.Core.Services.Settings;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Markup;

namespace Braroren.Security.TwinLoad.Modules.ConfigurationInstallation.ViewModels
{
	public class SaveConfirmationPopupViewModel : BrarorenViewModelBase
	{
		/// <summary>
		/// Created on first access and then reused, so every binding gets the same command
		/// instance.
		/// </summary>
		private DelegateCommand m_YesCommand;
		public DelegateCommand YesCommand
		{
			get
			{
				if (m_YesCommand == null)
				{
					m_YesCommand = new DelegateCommand(OnYesCommand);
				}
				return m_YesCommand;
			}
		}

		private DelegateCommand m_NoCommand;
		public DelegateCommand NoCommand
		{
			get
			{
				if (m_NoCommand == null)
				{
					m_NoCommand = new DelegateCommand(OnNoCommand);
				}
				return m_NoCommand;
			}
		}

		/// <summary>
		/// Not used as a command result. SaveChoice writes it as "UseSavedConfigurationOnExit"
		/// whichever button is pressed.
		/// </summary>
		private bool m_IsChoiceSaved = false;
		public bool IsChoiceSaved
		{
			get { return m_IsChoiceSaved; }
			set
			{
				if (m_IsChoiceSaved != value)
				{
					m_IsChoiceSaved = value;
					RaisePropertyChanged(() => IsChoiceSaved);
				}
			}
		}

		private string m_DeviceName;
		public string DeviceName
		{
			get { return m_DeviceName; }
			set
			{
				if (m_DeviceName != value)
				{
					m_DeviceName = value;
					RaisePropertyChanged(() => DeviceName);
				}
			}
		}

		private ISettingsService m_SettingsService;

		public SaveConfirmationPopupViewModel(ISettingsService settingsService)
		{
			if (settingsService == null)
			{
				String logMessage = GetType().Name + " - Constructor - The parameter 'settingsService' is null.";
				this.Logger.Log(logMessage,
                    Category.Exception,
                    Priority.Medium);
				throw new ArgumentNullException("settingsService", "The parameter 'settingsService' is null");
			}

			m_SettingsService = settingsService;
		}
		#region methods
		private void OnYesCommand()
		{
			SaveChoice(true);
			// The settings are saved before the dialog closes, so they are already persisted when
			// the Yes result is returned.
			DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.Yes);
		}

		private void OnNoCommand()
		{
			SaveChoice(false);
			DialogService.CloseDialogByModuleViewModelId(UniqueId, CustomDialogResult.No);
		}

		/// <summary>
		/// The choice parameter sets only "IsSaveConfigurationOnExit". Both values are set before a
		/// single Save call, so they are written together.
		/// </summary>
		private void SaveChoice(bool choice)
		{
			m_SettingsService.SetValue<bool>("UseSavedConfigurationOnExit", IsChoiceSaved);
			m_SettingsService.SetValue<bool>("IsSaveConfigurationOnExit", choice);
			m_SettingsService.Save();
		}

		public override void OnNavigatedTo(NavigationContext navigationContext)
		{
			if (navigationContext != null)
			{
				// The key "devicename" must match the parameter name used by the caller. A null
				// context leaves the previous name unchanged.
				DeviceName = navigationContext.Parameters["devicename"];
			}
		}
		#endregion methods
	}
}
