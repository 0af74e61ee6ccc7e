/*
 * Tests the debugging helpers. CrashLogRecorder keeps recent Unity log entries and builds a
 * CrashLog with error, game and system headers. LogCallbackManager relays Unity log messages to
 * registered handlers, and exceptions also go to a separate handler list. StopWatch measures
 * elapsed time, which freezes on Stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LanleVan.Framework.GameDebug;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class GameDebugTests : SceneTest
    {
        [Fact]
        public void CrashLogKeepsTheLastEntriesUnderItsHeader()
        {
            CrashLogRecorder recorder = new CrashLogRecorder();
            // With room for two entries, the oldest of the three logs, "loaded", is expected to be
            // dropped.
            recorder.MaximumEntries = 2;
            Debug.Log("loaded");
            Debug.LogWarning("slow frame");
            Debug.LogError("lost save");

            // 7 and "crashed" become the error ID and message, "1.2" the game version and
            // "analytics" the analytics URL.
            CrashLog log = recorder.GetCrashLog(7, "crashed", "1.2", "server", "analytics");

            Assert.Equal(new[] { "slow frame", "lost save" }, log.RuntimeTrace.Select(e => e.Condition));
            Assert.Equal(LogType.Error, log.RuntimeTrace[1].Type);
            Assert.Equal(7, log.Header.ErrorInfo.ID);
            Assert.Equal("crashed", log.Header.ErrorInfo.Message);
            Assert.Equal("1.2", log.Header.GameInfo.Version);
            Assert.Equal("analytics", log.Header.GameInfo.AnalyticsURL);
            // The system header copies the platform and processor count from the running
            // environment.
            Assert.Equal(Application.platform, log.Header.SystemInfo.UnityPlatform);
            Assert.Equal(Environment.ProcessorCount, log.Header.SystemInfo.ProcessorCount);
        }

        [Fact]
        public void ExceptionsReachBothHandlerListsAndMessagesOnlyMessageLogged()
        {
            List<string> messages = new List<string>();
            List<string> exceptions = new List<string>();
            ApplicationLogEventHandler onMessage = e => messages.Add(e.Condition);
            ApplicationLogEventHandler onException = e => exceptions.Add(e.Condition);
            LogCallbackManager.AddMessageLoggedHandler(onMessage);
            LogCallbackManager.AddUnhandledExceptionHandler(onException);

            Debug.Log("plain");
            Debug.LogException(new InvalidOperationException("broken"));
            LogCallbackManager.RemoveMessageLoggedHandler(onMessage);
            LogCallbackManager.RemoveUnhandledExceptionHandler(onException);
            Debug.Log("after");

            // An exception reaches the message handler as type name, colon and message. Removing
            // both handlers before "after" keeps that log out of both lists.
            Assert.Equal(new[] { "plain", "InvalidOperationException: broken" }, messages);
            Assert.Equal(new[] { "InvalidOperationException: broken" }, exceptions);
        }

        [Fact]
        public void StopWatchCountsLiveUntilStopped()
        {
            StopWatch watch = new StopWatch(true);
            Thread.Sleep(20);
            TimeSpan running = watch.Elapsed;
            Thread.Sleep(20);
            // Elapsed keeps growing while the watch runs.
            Assert.True(watch.Elapsed > running);
            watch.Stop();
            TimeSpan stopped = watch.Elapsed;
            Thread.Sleep(20);
            Assert.Equal(stopped, watch.Elapsed);
            // Two 20 ms sleeps passed before Stop, and Thread.Sleep waits at least that long, so
            // at least 40 ms were counted.
            Assert.True(stopped >= TimeSpan.FromMilliseconds(40));
        }
    }
}
