using UnityEngine;

namespace LanleVan.Framework.Log
{
    /// <summary>
    /// Writes to Unity's log, where the crash log and the log callbacks see the message.
    /// </summary>
    public class UnityLogHandler : ILogHandler
    {
        public UnityLogHandler()
        {
        }

        public void Handle(string formattedMsg, MessageTypes severity)
        {
            if (severity >= MessageTypes.Error)
                Debug.LogError(formattedMsg);
            else if (severity == MessageTypes.Warning)
                Debug.LogWarning(formattedMsg);
            else
                Debug.Log(formattedMsg);
        }
    }
}
