using System.Reflection;
using LanleVan.Framework;
using UnityEngine;
using Xunit;

// The framework and the stand-in keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleVan.Framework.Tests
{
    /// <summary>
    /// Each test starts on an empty scene, as after a level load.
    /// </summary>
    public abstract class SceneTest
    {
        protected SceneTest()
        {
            UnityHost.Clear();
        }

        /// <summary>
        /// Runs on another platform: PlatformInfo reads the platform once, so its instance is
        /// dropped to read it again.
        /// </summary>
        protected static void SetPlatform(RuntimePlatform platform)
        {
            Application.platform = platform;
            typeof(PlatformInfo).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }
}
