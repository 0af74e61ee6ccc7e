/*
 * Defines the log event delegate and the data it carries: message text, stack trace and Unity log
 * type.
 */
using System;
using UnityEngine;

namespace LanleVan.Framework.GameDebug
{
    public delegate void ApplicationLogEventHandler(LogEventArgs args);

    public class LogEventArgs
    {
        public LogEventArgs()
        {

        }

        /// <summary>
        /// Setters are limited to this assembly and subclasses, so handlers receive read-only
        /// values.
        /// </summary>
        public string Condition { get; protected internal set; }
        public string StackTrace { get; protected internal set; }
        public LogType Type { get; protected internal set; }
    }
}
