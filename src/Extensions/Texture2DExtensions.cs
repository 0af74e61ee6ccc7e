/*
 * Fills every pixel of a texture with one color and uploads the result, with an RGBA-component
 * overload that forwards to the Color version.
 */
using UnityEngine;
using System;

namespace LanleVan.Framework.Extensions
{
    public static class Texture2DExtensions
    {
        public static void Fill(this Texture2D instance, Color color)
        {
            if (instance == null) throw new NullReferenceException();
            for (int x = 0; x < instance.width; x++)
            {
                for (int y = 0; y < instance.height; y++)
                {
                    instance.SetPixel(x, y, color);
                }
            }
            // SetPixel only changes the CPU-side copy; Apply is needed once after the loops so the
            // GPU texture shows the new color.
            instance.Apply();
        }

        public static void Fill(this Texture2D instance, float r, float g, float b, float a)
        {
            instance.Fill(new Color(r, g, b, a));
        }
    }
}
