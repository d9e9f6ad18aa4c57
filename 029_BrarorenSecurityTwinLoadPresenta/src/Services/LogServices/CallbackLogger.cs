/*
 * Buffers log entries in arrival order while Callback is unset and forwards each entry directly
 * once it is set; ReplaySavedLogs drains the buffer through Callback.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;

namespace Braroren.Security.TwinLoad.Presentation.TwinLoad.Services.LogServices
{
    public class CallbackLogger : ILoggerFacade
    {
        public Action<string, Category, Priority> Callback { get; set; }

        private readonly Queue<Tuple<string, Category, Priority>> _savedLogs = new Queue<Tuple<string, Category, Priority>>();

        /// <summary>
        /// Setting Callback does not flush the queue, so entries logged before ReplaySavedLogs is
        /// called reach Callback ahead of the older buffered ones.
        /// </summary>
        public void Log(string message, Category category, Priority priority)
        {
            if (Callback != null)
            {
                Callback(message, category, priority);
            }
            else
            {
                _savedLogs.Enqueue(new Tuple<string, Category, Priority>(message, category, priority));
            }
        }

        public void ReplaySavedLogs()
        {
            // Without a callback the queue is kept intact for a later call.
            if (Callback == null) return;

            while (_savedLogs.Count > 0)
            {
                var savedLog = _savedLogs.Dequeue();
                Callback(savedLog.Item1, savedLog.Item2, savedLog.Item3);
            }
        }
    }
}
