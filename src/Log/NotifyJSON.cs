/**
 * NotifyJSON
 * JSON deserialized container for Notify
 */
using System.Collections.Generic;
using LanleVan.Framework.Managers;

#pragma warning disable 1591
namespace LanleVan.Framework.Log
{
    
    /* This structure helps load up the needed classes for our Notify JSON structure */
    internal class NotifyJSONClassBuilder
    {
        public string Name;
        public string Class;
        public List<string> Parameters;
    }

    internal class NotifyJSONLogProcess
    {
        public List<string> LogHandlers;
        public string LogFormatter;
        public List<string> LogFilters;
        /// <summary>
        /// Starts as true, so it stays true unless a value is assigned after construction.
        /// </summary>
        public bool Propigate = true;
        public string ReportLevel;
    }

    /// <summary>
    /// Groups the handler, formatter and filter builders with the processes and a global level
    /// string.
    /// </summary>
    internal class NotifyJSONHelper
    {
        public List<NotifyJSONClassBuilder> LogHandlers;
        public List<NotifyJSONClassBuilder> LogFormatters;
        public List<NotifyJSONClassBuilder> LogFilters;
        public List<NotifyJSONLogProcess> LogProcesses;
        public string GlobalNotifyLevel;
    }

    /// <summary>
    /// Nests the helper under a single Notify member.
    /// </summary>
    internal class NotifyJSONSuperHelper
    {
        public NotifyJSONHelper Notify;
    }

}
