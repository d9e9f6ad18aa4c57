using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace Braroren.Security.TwinLoad.Helpers.Threading
{
    /// <summary>
    /// Runs work on a background thread or on the user interface thread.
    /// </summary>
    public static class ThreadingHelper
    {
        /// <summary>
        /// Runs the action on the dispatcher of the running WPF application, queued after the work
        /// already waiting there. Without an application (none started) the action runs
        /// at once on the calling thread.
        /// </summary>
        /// <param name="action">The action to run.</param>
        public static void ExecuteOnUiThread(Action action)
        {
            Application application = Application.Current;
            Dispatcher dispatcher = application != null ? application.Dispatcher : null;

            if (dispatcher != null && !dispatcher.HasShutdownStarted)
            {
                dispatcher.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Runs the action on a thread of the thread pool and returns at once. An exception thrown
        /// by the action is handed to <paramref name="errorAction"/> on that same thread; without
        /// one it is thrown again there.
        /// </summary>
        /// <param name="action">The action to run.</param>
        /// <param name="errorAction">Called with the exception thrown by the action.</param>
        public static void ExecuteAsyncAction(Action action, Action<Exception> errorAction = null)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    if (errorAction == null)
                    {
                        throw;
                    }

                    errorAction(exception);
                }
            });
        }
    }
}
