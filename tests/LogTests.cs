/*
 * Tests Notify, which is configured from a JSON-like string naming log handlers, formatters,
 * filters and processes. Each message is routed through the processes whose levels and filters let
 * it pass. Configure builds that string with one Unity handler, two formatters and a filter that
 * rejects one class. Output is captured from Unity's log through LogCallbackManager. Because that
 * registration is static, Dispose removes it after each test.
 */
using System;
using System.Collections.Generic;
using LanleVan.Framework.GameDebug;
using LanleVan.Framework.Log;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    /// <summary>
    /// Loaded by class name from the configuration; its 'Parameters' list gives the constructor
    /// argument, so messages from class "Ai" fail it.
    /// </summary>
    public class ClassFilter : ILogFilter
    {
        private string _rejected;

        public ClassFilter(string rejected)
        {
            _rejected = rejected;
        }

        public bool Passes(string msg, string className, MessageTypes severity)
        {
            return className != _rejected;
        }
    }

    public class LogTests : IDisposable
    {
        private readonly List<string> _logged = new List<string>();
        private readonly ApplicationLogEventHandler _onLog;

        public LogTests()
        {
            // Records Unity's log type and the text, so an Info message appears under Unity's
            // "Log" type.
            _onLog = e => _logged.Add(e.Type + " " + e.Condition);
            LogCallbackManager.AddMessageLoggedHandler(_onLog);
        }

        public void Dispose()
        {
            LogCallbackManager.RemoveMessageLoggedHandler(_onLog);
        }

        private static Notify Configure(string globalLevel, string processes)
        {
            return new Notify("{'Notify': {'GlobalNotifyLevel': '" + globalLevel + "', "
                + "'LogHandlers': [{'Name': 'unity', 'Class': 'LanleVan.Framework.Log.UnityLogHandler'}], "
                + "'LogFormatters': [{'Name': 'default', 'Class': 'LanleVan.Framework.Log.DefaultFormat'}, "
                + "{'Name': 'raw', 'Class': 'LanleVan.Framework.Log.RawFormat'}], "
                + "'LogFilters': [{'Name': 'noAi', 'Class': 'LanleVan.Framework.Tests.ClassFilter', 'Parameters': ['Ai']}], "
                + "'LogProcesses': [" + processes + "]}}");
        }

        [Fact]
        public void MessageIsFormattedIntoUnitysLog()
        {
            Notify notify = Configure("Debug", "{'LogHandlers': ['unity'], 'LogFormatter': 'default', 'ReportLevel': 'Debug'}");
            notify.Log("hp low", "Player", MessageTypes.Warning, "at Player.Hit");
            notify.Log("saved", "Saves", MessageTypes.Info);
            notify.Log("lost", "Saves", MessageTypes.Error);
            // The default format is severity, colon, class, bar and message, plus the trace on a
            // new line when one is given. Warning, Info and Error map to Unity's Warning, Log and
            // Error.
            Assert.Equal(new[] { "Warning Warning:Player|hp low\nat Player.Hit", "Log Info:Saves|saved", "Error Error:Saves|lost" }, _logged);
        }

        [Fact]
        public void GlobalAndReportLevelsCutOffLowerMessages()
        {
            // The global level of Warning drops this Info message before any process sees it.
            Configure("Warning", "{'LogHandlers': ['unity'], 'LogFormatter': 'raw', 'ReportLevel': 'Debug'}").Log("global", "A", MessageTypes.Info);
            Notify notify = Configure("Debug", "{'LogHandlers': ['unity'], 'LogFormatter': 'raw', 'ReportLevel': 'Warning'}");
            notify.Log("report", "A", MessageTypes.Info);
            notify.Log("shown", "A", MessageTypes.Warning);
            Assert.Equal(new[] { "Warning shown" }, _logged);
        }

        [Fact]
        public void RejectedMessagesSkipTheProcessAndANonPropigatingProcessKeepsTheRest()
        {
            Notify notify = Configure("Debug",
                "{'LogHandlers': ['unity'], 'LogFormatter': 'raw', 'LogFilters': ['noAi'], 'ReportLevel': 'Info', 'Propigate': false}, "
                + "{'LogHandlers': ['unity'], 'LogFormatter': 'default', 'ReportLevel': 'Info'}");
            notify.Log("kept", "Player", MessageTypes.Info);
            notify.Log("passed on", "Ai", MessageTypes.Info);
            // "Player" passes the first process, and since that process does not propagate, the
            // second never gets it. "Ai" fails the first process's filter, so it moves on and the
            // second formats it.
            Assert.Equal(new[] { "Log kept", "Log Info:Ai|passed on" }, _logged);
        }
    }
}
