namespace LanleVan.Framework.Log
{
    /// <summary>
    /// Severities in rising order: a message reaches a level when its severity is that level or above.
    /// </summary>
    public enum MessageTypes
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
