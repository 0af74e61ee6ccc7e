namespace LanleVan.Framework.Log
{
    public interface ILogFormatter
    {
        /// <summary>
        /// Turns a message into the text that the handlers receive; trace may be null.
        /// </summary>
        string Parse(string msg, string className, MessageTypes severity, string trace);
    }
}
