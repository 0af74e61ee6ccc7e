/*
 * Builds a logging pipeline from JSON: handler, formatter and filter objects are created by
 * reflection from class names and kept under their configured names, then each process looks its
 * pieces up by those names, so one object can serve several processes. Log walks the processes in
 * configuration order, and a level that the configuration leaves out counts as Debug.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace LanleVan.Framework.Log
{
    /// <summary>
    /// Runs logged messages through the processes that a JSON configuration (NotifyJSON) names.
    /// </summary>
    public class Notify
    {
        /// <summary>
        /// One configured process: the lowest severity it reports and whether the message goes on
        /// to later processes once this one has handled it.
        /// </summary>
        private class Process
        {
            public NotifyProcess Pipeline;
            public MessageTypes ReportLevel;
            public bool Propigate;
        }

        private List<Process> _processes = new List<Process>();
        private MessageTypes _globalLevel;

        public Notify(string json)
        {
            NotifyJSONHelper config = JsonConvert.DeserializeObject<NotifyJSONSuperHelper>(json).Notify;
            // All objects exist before any process is built, so a process may name any of them; a
            // repeated name throws from Dictionary.Add.
            Dictionary<string, object> handlers = CreateAll(config.LogHandlers);
            Dictionary<string, object> formatters = CreateAll(config.LogFormatters);
            Dictionary<string, object> filters = CreateAll(config.LogFilters);
            _globalLevel = ParseLevel(config.GlobalNotifyLevel);

            foreach (NotifyJSONLogProcess logProcess in config.LogProcesses)
            {
                // Filters may be left out and give an empty array, which TrueForAll passes; a
                // handler or formatter name not created above throws KeyNotFoundException.
                List<string> filterNames = logProcess.LogFilters ?? new List<string>();
                Process process = new Process();
                process.Pipeline = new NotifyProcess(
                    logProcess.LogHandlers.ConvertAll(name => (ILogHandler)handlers[name]).ToArray(),
                    (ILogFormatter)formatters[logProcess.LogFormatter],
                    filterNames.ConvertAll(name => (ILogFilter)filters[name]).ToArray());
                process.ReportLevel = ParseLevel(logProcess.ReportLevel);
                process.Propigate = logProcess.Propigate;
                _processes.Add(process);
            }
        }

        /// <summary>
        /// Below GlobalNotifyLevel nothing happens; otherwise each process, in order, that the
        /// severity reaches and whose filters all pass formats the message for its handlers. One
        /// that does not propigate keeps the message from the processes after it.
        /// </summary>
        public void Log(string msg, string className, MessageTypes severity, string trace = null)
        {
            if (severity < _globalLevel)
                return;
            foreach (Process process in _processes)
            {
                // A skipped process does not stop the walk. Example, with the global level at
                // Debug and processes [Error, not propagating] then [Debug]: an Error message
                // reaches only the first, while a Warning skips the first and reaches the second.
                if (severity < process.ReportLevel || !Array.TrueForAll(process.Pipeline._logFilters, f => f.Passes(msg, className, severity)))
                    continue;
                string formatted = process.Pipeline._logFormatter.Parse(msg, className, severity, trace);
                foreach (ILogHandler handler in process.Pipeline._logHandlers)
                    handler.Handle(formatted, severity);
                if (!process.Propigate)
                    return;
            }
        }

        private static MessageTypes ParseLevel(string level)
        {
            // Case is ignored, so "warning" gives Warning; an unknown name throws.
            return level == null ? default(MessageTypes) : (MessageTypes)Enum.Parse(typeof(MessageTypes), level, true);
        }

        /// <summary>
        /// Creates each named class, from whichever loaded assembly holds it, with its parameters.
        /// </summary>
        private static Dictionary<string, object> CreateAll(List<NotifyJSONClassBuilder> builders)
        {
            Dictionary<string, object> created = new Dictionary<string, object>();
            foreach (NotifyJSONClassBuilder builder in builders ?? new List<NotifyJSONClassBuilder>())
            {
                Type type = null;
                // The first loaded assembly that knows the full class name wins.
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    type = type ?? assembly.GetType(builder.Class);
                if (type == null)
                    throw new TypeLoadException("Notify class not found: " + builder.Class);
                // Activator needs a constructor that fits these values' runtime types, else it
                // throws MissingMethodException.
                object[] parameters = builder.Parameters == null ? new object[0] : builder.Parameters.ToArray();
                created.Add(builder.Name, Activator.CreateInstance(type, parameters));
            }
            return created;
        }
    }
}
