// Stand-in for Prism 4.1 (Microsoft.Practices.Prism.Logging): ILoggerFacade with its Category and
// Priority, and TextLogger, the logger used when the bootstrapper is given none.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    /// <summary>
    /// Writes each message as one line to a text writer (the console by default).
    /// </summary>
    public class TextLogger : ILoggerFacade
    {
        private readonly TextWriter m_Writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            m_Writer = writer;
        }

        public void Log(string message, Category category, Priority priority)
        {
            m_Writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:u} {1} ({2}): {3}", DateTime.Now, category, priority, message));
        }
    }
}
