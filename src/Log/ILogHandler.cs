/*
 * Receives each formatted message, with its severity, from a Notify process.
 */
namespace LanleVan.Framework.Log
{
    public interface ILogHandler
    {
        void Handle(string formattedMsg, MessageTypes severity);
    }
}
