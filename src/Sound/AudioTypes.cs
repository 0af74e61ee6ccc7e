/*
 * Two audio categories; Music, being zero, is the default.
 */
namespace LanleVan.Framework.Sound
{
    public enum AudioTypes
    {
        Music,
        Effects
    }
}
