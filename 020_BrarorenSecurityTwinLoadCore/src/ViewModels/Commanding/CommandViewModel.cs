/*
 * Wraps a caption, a command and a default flag so that a button can be bound to them, and each
 * setter raises change notification only when the value actually changes.
 */
using System.Windows.Input;
using Braroren.Security.TwinLoad.Core.ViewModels.Common;

namespace Braroren.Security.TwinLoad.Core.ViewModels.Commanding
{
	public class CommandViewModel : BrarorenViewModelBase
	{
		private string m_Title;
		private ICommand m_Command;
		private bool m_IsDefaultComand;

    #region Properties

		public string Title
		{
			get { return m_Title; }
			set
			{
				if (m_Title != value)
				{
					m_Title = value;
					RaisePropertyChanged(() => Title);
				}
			}
		}
		public ICommand Command
		{
			get { return m_Command; }
			set
			{
				if (m_Command == value)
					return;

				m_Command = value;
				RaisePropertyChanged(() => Command);
			}
		}
		public bool IsDefaultComand
		{
			get { return m_IsDefaultComand; }
			set
			{
				if (m_IsDefaultComand != value)
				{
					m_IsDefaultComand = value;
					RaisePropertyChanged(() => IsDefaultComand);
				}
			}
		}

		#endregion

    #region Constructor(s) and destructor

    public CommandViewModel()
    {
    }

	  /// <summary>
	  /// Title and Command are written straight to their fields without notification, while the
	  /// default flag goes through its setter, which notifies only when the flag is true because it
	  /// starts out false.
	  /// </summary>
	  public CommandViewModel(string title, ICommand command, bool isDefaultComand)
	    : this()
    {
			m_Command = command;
			m_Title = title;
			IsDefaultComand = isDefaultComand;
    }

    #endregion
  }
}
