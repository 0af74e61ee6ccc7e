namespace LanleVan.Framework.Managers
{
    /// <summary>
    /// A game's manager, registered with and driven by GlobalManager.
    /// </summary>
    public interface IBaseManager
    {
        /// <summary>
        /// Called once on registration, before ObjectName is read.
        /// </summary>
        void Initialize();
        string ObjectName { get; }
        bool ErrorDetected { get; }
        string ErrorDescription { get; }
        bool IsReady { get; }
        void Shutdown();
        void OnLevelUnloadComplete();
        void OnLevelLoadComplete();
    }
}
