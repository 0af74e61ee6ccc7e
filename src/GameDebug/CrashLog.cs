/*
 * Plain data classes for a crash report: a report holds a header and the array of recorded log
 * entries, and the header holds game, system and error sections. Each constructor creates its
 * child sections up front, so a report's header and sections are never null. Section properties
 * have internal setters, so code in this assembly, such as the recorder, fills them in.
 */
using System;

namespace LanleVan.Framework.GameDebug
{
    public class CrashLog
    {
        /// <summary>
        /// The trace array is stored as given, so the report reflects whatever array the caller
        /// passes, including null.
        /// </summary>
        public CrashLog(LogEventArgs[] logTrace)
        {
            Header = new CrashLogHeader();
            RuntimeTrace = logTrace;
        }

        /// <summary>
        /// Private setter: outside code cannot swap the header, only fill the sections it already
        /// holds.
        /// </summary>
        public CrashLogHeader Header { get; private set; }
        public LogEventArgs[] RuntimeTrace { get; private set; }
    }

    public class CrashLogHeader
    {
        public CrashLogHeader()
        {
            GameInfo = new CrashLogGameInfo();
            SystemInfo = new CrashLogSysInfo();
            ErrorInfo = new CrashLogErrorInfo();
        }

        public CrashLogGameInfo GameInfo { get; private set; }
        public CrashLogSysInfo SystemInfo { get; private set; }
        public CrashLogErrorInfo ErrorInfo { get; private set; }
    }

    public class CrashLogSysInfo
    {
        public CrashLogSysInfo()
        {

        }

        /// <summary>
        /// Filled from UnityEngine.Application and UnityEngine.SystemInfo when the recorder builds
        /// a report.
        /// </summary>
        public UnityEngine.RuntimePlatform UnityPlatform { get; internal set; }
        public string UnityVersion { get; internal set; }
        public string OperatingSystem { get; internal set; }
        public int SystemMemorySize { get; internal set; }
        public string ProcessorType { get; internal set; }
        public int ProcessorCount { get; internal set; }
        public int GraphicsDeviceVendorID { get; internal set; }
        public int GraphicsDeviceID { get; internal set; }
        public string GraphicsDeviceVersion { get; internal set; }
        public int GraphicsShaderLevel { get; internal set; }
        public int GraphicsMemorySize { get; internal set; }
    }

    public class CrashLogGameInfo
    {
        public CrashLogGameInfo()
        {

        }

        public string Version { get; internal set; }
        /// <summary>
        /// The recorder sets this to Application.dataPath rather than a network address.
        /// </summary>
        public string HostURL { get; internal set; }
        public string ServerURL { get; internal set; }
        public string AnalyticsURL { get; internal set; }
    }

    public class CrashLogErrorInfo
    {
        public CrashLogErrorInfo()
        {

        }

        /// <summary>
        /// ID and Message are copied straight from the caller's arguments to GetCrashLog.
        /// </summary>
        public int ID { get; internal set; }
        public string Message { get; internal set; }
    }
}
