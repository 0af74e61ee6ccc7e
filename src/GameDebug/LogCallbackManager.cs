/*
 * Bridges Unity's single log callback to two multicast events: one for every logged message and
 * one only for exceptions. Each callback is wrapped in a LogEventArgs and handed to whichever
 * handlers are subscribed.
 */
using System;
using UnityEngine;

namespace LanleVan.Framework.GameDebug
{
    public static class LogCallbackManager
    {
        /// <summary>
        /// A static constructor runs on first use of the class, so Unity's callback is only
        /// registered once some code touches this class, for example by adding a handler.
        /// </summary>
        static LogCallbackManager()
        {
            Application.RegisterLogCallback(new Application.LogCallback(OnApplicationLog));
        }

        static ApplicationLogEventHandler MessageLogged;
        static ApplicationLogEventHandler UnhandledException;

        static void OnApplicationLog(string condition, string stackTrace, LogType type)
        {
            // Skips building the args object when nobody is listening.
            if (MessageLogged == null && UnhandledException == null) return;

            LogEventArgs le = new LogEventArgs();
            le.Condition = condition;
            le.StackTrace = stackTrace;
            le.Type = type;

            if (MessageLogged != null)
            {
                MessageLogged(le);
            }
            // Exception entries reach both events: message handlers first, then exception
            // handlers, with the same args instance.
            if (UnhandledException != null && le.Type == LogType.Exception)
            {
                UnhandledException(le);
            }
        }

        public static void AddMessageLoggedHandler(ApplicationLogEventHandler handler)
        {
            MessageLogged += handler;
        }

        public static void RemoveMessageLoggedHandler(ApplicationLogEventHandler handler)
        {
            MessageLogged -= handler;
        }


        public static void AddUnhandledExceptionHandler(ApplicationLogEventHandler handler)
        {
            UnhandledException += handler;
        }

        public static void RemoveUnhandledExceptionHandler(ApplicationLogEventHandler handler)
        {
            UnhandledException -= handler;
        }
    }
}
