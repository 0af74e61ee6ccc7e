namespace LanleVan.Framework.Log
{
    public interface ILogFilter
    {
        /// <summary>
        /// True when the message may go on to the formatter and handlers.
        /// </summary>
        bool Passes(string msg, string className, MessageTypes severity);
    }
}
