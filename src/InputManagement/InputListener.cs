/*
 * Abstract base for input handlers: subclasses must process tracked inputs, and may override
 * per-frame update, abandon and debug drawing, which do nothing by default.
 */
namespace LanleVan.Framework.InputManagement
{
    public abstract class InputListener
    {
        protected delegate bool ProcessUpdateDelegate(TrackedInput[] inputs);
        protected ProcessUpdateDelegate updater;
        /// <summary>
        /// Returns a bool to the caller; subclasses decide its meaning.
        /// </summary>
        public abstract bool ProcessInput(TrackedInput[] inputs);
        protected InputListener() {}
        public virtual void Update(float dt) {}
        public virtual void Abandon() {}
        public virtual void DrawDebugGUI(TrackedInput[] inputs, bool details) {}
    }
}
