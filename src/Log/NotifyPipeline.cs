/*
 * Bundles log handlers, one formatter and filters into a NotifyProcess value, and supplies two
 * ILogFormatter implementations that turn a message, class name, severity and optional trace into
 * one string.
 */
#pragma warning disable 1591, 659
namespace LanleVan.Framework.Log
{
    /// <summary>
    /// Being a struct, a copy gets its own fields but shares the same handler and filter arrays.
    /// </summary>
    public struct NotifyProcess
    {
        public ILogHandler[] _logHandlers;
        public ILogFormatter _logFormatter;
        public ILogFilter[] _logFilters;

        public NotifyProcess(ILogHandler[] logHandlers, ILogFormatter logFormatter, ILogFilter[] logFilters)
        {
            this._logHandlers = logHandlers;
            this._logFormatter = logFormatter;
            this._logFilters = logFilters;
        }
    }

    public class DefaultFormat : ILogFormatter
    {
        public DefaultFormat()
        {
        }

        public string Parse(string msg, string className, MessageTypes severity, string trace)
        {
            // Severity "Warning", class "Player" and message "hit" give "Warning:Player|hit"; a
            // non-null trace is added after a newline.
            return trace != null ? severity + ":" + className + "|" + msg + "\n" + trace : severity + ":" + className + "|" + msg;
        }
    }

    public class RawFormat : ILogFormatter
    {
        public RawFormat()
        {
        }

        public string Parse(string msg, string className, MessageTypes severity, string trace)
        {
            // Severity and class name are dropped, so only the message and any trace on the next
            // line appear.
            return trace != null ? msg + "\n" + trace : msg;
        }
    }
}
