namespace LanleVan.Framework.Log
{
    /// <summary>
    /// Severities in rising order, so a level reaches every level below it.
    /// </summary>
    public enum MessageTypes
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
