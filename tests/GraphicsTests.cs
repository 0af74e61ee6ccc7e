/*
 * Checks that Shaders.ForceRefresh replaces a material's shader with the loaded shader of the same
 * name and returns true. It must return false when no such shader is loaded or the material is
 * null.
 */
using LanleVan.Framework.Graphics;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class GraphicsTests : SceneTest
    {
        [Fact]
        public void ForceRefreshReassignsTheLoadedShaderOfTheSameName()
        {
            Shader loaded = new Shader("Unlit/Glow");
            UnityHost.Shaders.Add(loaded);
            Material material = new Material(new Shader("Unlit/Glow"));

            Assert.True(Shaders.ForceRefresh(material));
            Assert.Same(loaded, material.shader);
            Assert.False(Shaders.ForceRefresh(new Material(new Shader("Missing"))));
            Assert.False(Shaders.ForceRefresh(null));
        }
    }
}
