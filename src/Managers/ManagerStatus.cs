/*
 * Three manager statuses; Ready, being first, is the default value.
 */
namespace LanleVan.Framework.Managers
{
    public enum ManagerStatus
    {
        Ready,
        NotReady,
        Failure
    }
}
