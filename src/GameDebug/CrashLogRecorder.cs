/*
 * Keeps a rolling buffer of the most recent log messages and turns it into a crash report on
 * request. The constructor subscribes to LogCallbackManager, so every message Unity logs after
 * construction is appended here. GetCrashLog snapshots the buffer and fills the report's sections
 * with the caller's error and game details plus the current Unity and hardware values.
 */
using System;
using System.Collections.Generic;

namespace LanleVan.Framework.GameDebug
{
    public class CrashLogRecorder
    {
        public const int DefaultMaxEntries = 200;
        /// <summary>
        /// Oldest entry at index 0, newest at the end.
        /// </summary>
        List<LogEventArgs> _log;

        public CrashLogRecorder()
        {
            MaximumEntries = DefaultMaxEntries;
            _log = new List<LogEventArgs>();
            // Subscribing here makes the recorder start collecting as soon as it exists; messages
            // logged earlier are not captured.
            LogCallbackManager.AddMessageLoggedHandler(new ApplicationLogEventHandler(OnApplicationLog));
        }

        private void OnApplicationLog(LogEventArgs args)
        {
            // At most one entry is dropped per message, so with 200 entries and a limit of 200 the
            // oldest goes and the count stays 200; if the limit is lowered below the count, the
            // buffer stays at its current size instead of shrinking, and a limit of zero or less
            // keeps one entry.
            if (_log.Count > 0 && _log.Count >= MaximumEntries)
            {
                _log.RemoveAt(0);
            }
            _log.Add(args);
        }

        public int MaximumEntries { get; set; }

        public CrashLog GetCrashLog(int errorID, string errorMsg, string clientVersion, string serverUrl, string analyticsUrl)
        {
            // ToArray copies the buffer, so later logging doesn't change the report; the nested
            // Header = { ... } initializers set members on the sections the constructors already
            // created rather than replacing them.
            return new CrashLog(_log.ToArray()) 
            { 
                Header = 
                    { 
                        ErrorInfo = 
                        { 
                            ID = errorID, 
                            Message = errorMsg 
                        },
                        GameInfo =
                        {
                            Version = clientVersion,
                            HostURL = UnityEngine.Application.dataPath,
                            ServerURL = serverUrl,
                            AnalyticsURL = analyticsUrl
                        },
                        SystemInfo =
                        {
                            UnityPlatform = UnityEngine.Application.platform,
                            UnityVersion = UnityEngine.Application.unityVersion,
                            OperatingSystem = UnityEngine.SystemInfo.operatingSystem,
                            SystemMemorySize = UnityEngine.SystemInfo.systemMemorySize,
                            ProcessorCount = UnityEngine.SystemInfo.processorCount,
                            ProcessorType = UnityEngine.SystemInfo.processorType,
                            GraphicsDeviceVendorID = UnityEngine.SystemInfo.graphicsDeviceVendorID,
                            GraphicsDeviceID = UnityEngine.SystemInfo.graphicsDeviceID,
                            GraphicsDeviceVersion = UnityEngine.SystemInfo.graphicsDeviceVersion,
                            GraphicsShaderLevel = UnityEngine.SystemInfo.graphicsShaderLevel,
                            GraphicsMemorySize = UnityEngine.SystemInfo.graphicsMemorySize
                        }
                    }
            };
        }
    }
}
