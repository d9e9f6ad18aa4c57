// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Commands): DelegateCommand and DelegateCommand<T>,
// commands running delegates, whose CanExecuteChanged is raised by RaiseCanExecuteChanged alone.
using System;
using System.Threading;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// What both commands share: the delegates and the CanExecuteChanged event.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> m_ExecuteMethod;
        private readonly Func<object, bool> m_CanExecuteMethod;

        /// <summary>
        /// The thread the command was made on (the UI thread for a bound command) and its
        /// synchronization context: CanExecuteChanged raised from another thread is posted there.
        /// </summary>
        private readonly Thread m_Thread = Thread.CurrentThread;
        private readonly SynchronizationContext m_SynchronizationContext = SynchronizationContext.Current;

        protected DelegateCommandBase(Action<object> executeMethod, Func<object, bool> canExecuteMethod)
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
            m_ExecuteMethod = executeMethod;
            m_CanExecuteMethod = canExecuteMethod;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Tells the bound controls to ask CanExecute again.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = CanExecuteChanged;
            if (handler == null)
            {
                return;
            }
            if (m_SynchronizationContext != null && Thread.CurrentThread != m_Thread)
            {
                m_SynchronizationContext.Post(state => handler(this, EventArgs.Empty), null);
            }
            else
            {
                handler(this, EventArgs.Empty);
            }
        }

        protected void Execute(object parameter)
        {
            m_ExecuteMethod(parameter);
        }

        protected bool CanExecute(object parameter)
        {
            return m_CanExecuteMethod == null || m_CanExecuteMethod(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute(parameter);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return CanExecute(parameter);
        }
    }

    /// <summary>
    /// A command without parameter.
    /// </summary>
    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(parameter => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod())
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
        }

        public void Execute()
        {
            Execute(null);
        }

        public bool CanExecute()
        {
            return CanExecute(null);
        }
    }

    /// <summary>
    /// A command taking a parameter of type <typeparamref name="T"/>.
    /// </summary>
    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(parameter => executeMethod((T)parameter), canExecuteMethod == null ? (Func<object, bool>)null : parameter => canExecuteMethod((T)parameter))
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
        }

        public void Execute(T parameter)
        {
            base.Execute(parameter);
        }

        public bool CanExecute(T parameter)
        {
            return base.CanExecute(parameter);
        }
    }
}
