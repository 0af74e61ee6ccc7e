/*
 * Reassigns a material's shader to the one found by the same name, returning whether a match was
 * found.
 */
using UnityEngine;

namespace LanleVan.Framework.Graphics
{
    public static class Shaders
    {
        public static bool ForceRefresh(Material mat)
        {
            if (mat == null) return false;
            string shaderName = mat.shader.name;
            // Shader.Find returns null when no shader of that name is available, leaving the
            // material unchanged.
            Shader found = Shader.Find(shaderName);
            if (found != null)
            {
                mat.shader = found;
                return true;
            }
            return false;
        }
    }      
}
