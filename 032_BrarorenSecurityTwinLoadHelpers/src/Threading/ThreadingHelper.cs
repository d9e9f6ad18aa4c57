using System;
using System.Threading;
using System.Windows.Threading;

namespace Braroren.Security.TwinLoad.Helpers.Threading
{
    /// <summary>
    /// Runs work on a background thread or on the user interface thread.
    /// </summary>
    public static class ThreadingHelper
    {
        /// <summary>
        /// Name of the WPF application type. It is looked up by name so that this library does
        /// not depend on PresentationFramework and still loads where there is no WPF.
        /// </summary>
        private const string APPLICATION_TYPE_NAME = "System.Windows.Application, PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";

        /// <summary>
        /// Runs the action on the dispatcher of the running WPF application, queued after the work
        /// already waiting there. Without an application (no WPF, or none started) the action runs
        /// at once on the calling thread.
        /// </summary>
        /// <param name="action">The action to run.</param>
        public static void ExecuteOnUiThread(Action action)
        {
            Dispatcher dispatcher = GetUiDispatcher();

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

        /// <summary>
        /// Gets the dispatcher of the current WPF application, or null when there is none.
        /// </summary>
        private static Dispatcher GetUiDispatcher()
        {
            Type applicationType = Type.GetType(APPLICATION_TYPE_NAME, false);
            if (applicationType == null)
            {
                return null;
            }

            DispatcherObject application = applicationType.GetProperty("Current").GetValue(null, null) as DispatcherObject;
            return application != null ? application.Dispatcher : null;
        }
    }
}
