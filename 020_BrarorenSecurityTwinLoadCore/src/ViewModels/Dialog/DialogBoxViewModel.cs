#region ENREGION

using System;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;
using Braroren.Security.TwinLoad.Infrastructure.Services.DialogService;
using Microsoft.Practices.Prism.Commands;
using System.Windows.Input;
using System.Linq;

#endregion

namespace Braroren.Security.TwinLoad.Core.ViewModels.Dialog
{
	/// <summary>
	/// The view model for the dialog boxes
	/// It enclose what is really displayed and cound us to display trully any content within (from string to complex objects)
	/// </summary>
	public class DialogBoxViewModel : BrarorenViewModelBase
	{
		#region Event(s)

		public event EventHandler CloseEvent;

		#endregion

		#region Properties

		public CustomDialogResult DialogResult
		{
			get { return m_DialogResult; }
			set
			{
				if (m_DialogResult == value)
					return;

				m_DialogResult = value;
				RaisePropertyChanged(() => DialogResult);

				// Closing is driven by a change of result: setting the same value twice raises
				// CloseEvent only once, and a dialog reopened with its previous result does not
				// close again.
				if (CloseEvent != null)
					CloseEvent.Invoke(this, new EventArgs());
			}
		}

		public Object Content
		{
			get { return m_Content; }
			set
			{
				if (m_Content == value)
					return;

				m_Content = value;
				RaisePropertyChanged(() => Content);
			}
		}

		public String Caption
		{
			get { return m_Caption; }
			set
			{
				if (m_Caption == value)
					return;

				m_Caption = value;
				RaisePropertyChanged(() => Caption);
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				if (m_CloseCommand == null)
					m_CloseCommand = new DelegateCommand(
						() => { DialogResult = CustomDialogResult.Close; });

				return m_CloseCommand;
			}
		}

		/// <summary>
		/// To be displayed or not of the close comand button
		/// Is handled directly by the constructor that accept a configurable marker
		/// then the property is exposed for runtime configuration
		/// The underlying variable is setted here for a default behaviour
		/// </summary>
		bool m_CloseCommandEnable = true;
/// <summary>
/// use bor bind the display of the close button
/// </summary>
		public bool CloseCommandEnable
		{
			get { return m_CloseCommandEnable; }
			set
			{
				if (m_CloseCommandEnable == value)
					return;

				m_CloseCommandEnable = value;
				RaisePropertyChanged(() => CloseCommandEnable);
			}
		}

		#endregion

		#region Member(s)

		private CustomDialogResult m_DialogResult;
		private String m_Caption;
		private ICommand m_CloseCommand;
		private Object m_Content;

		#endregion

    #region Constructor(s) and destructor

		/// <summary>
		/// Fields are written directly so no change notification fires before the view binds.
		/// </summary>
		public DialogBoxViewModel(string caption, object content, bool closeCommandEnable)
		{
			m_Caption = caption;
			m_Content = content;
			m_CloseCommandEnable = closeCommandEnable;
		}
		/// <summary>
		/// Leaves the close button at its default of enabled.
		/// </summary>
		public DialogBoxViewModel(string caption, object content)
    {
			m_Caption = caption;
			m_Content = content;
    }

		#endregion
	}
}
