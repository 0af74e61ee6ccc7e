/*
 * Checks PlatformInfo's input type and device flags for several platforms, clearing its cached
 * instance with SetPlatform before each read. Also checks that ScriptableObjectInfo reports a path
 * only once one is set.
 */
using System;
using LanleVan.Framework.InputManagement;
using LanleVan.Framework.ScriptableObjectHelper;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class PlatformInfoTests : SceneTest
    {
        [Fact]
        public void PlatformsGiveTheirInputType()
        {
            SetPlatform(RuntimePlatform.Android);
            Assert.Equal(InputManager.InputType.MultiTouch, PlatformInfo.Instance.PlatformInputType);
            Assert.True(PlatformInfo.Instance.IsTouchDevice);

            SetPlatform(RuntimePlatform.WindowsWebPlayer);
            Assert.Equal(InputManager.InputType.Mouse, PlatformInfo.Instance.PlatformInputType);
            Assert.True(PlatformInfo.Instance.IsWebPlayer);
            Assert.False(PlatformInfo.Instance.IsTouchDevice);
        }

        [Fact]
        public void TheEditorIsNeverATouchDevice()
        {
            // The result is read before isEditor is restored, and restored before asserting, so a
            // failed assert cannot leave editor mode on for later tests.
            Application.isEditor = true;
            SetPlatform(RuntimePlatform.IPhonePlayer);
            bool touch = PlatformInfo.Instance.IsTouchDevice;
            Application.isEditor = false;
            Assert.False(touch);
        }

        [Fact]
        public void UnlistedPlatformThrowsUntilAListedOneIsRead()
        {
            SetPlatform(RuntimePlatform.LinuxPlayer);
            // LinuxPlayer is not a listed platform, so reading Instance throws.
            Assert.Throws<Exception>(() => PlatformInfo.Instance);
            // The platform is changed without clearing the instance, so this successful read shows
            // that the failed read left nothing cached.
            Application.platform = RuntimePlatform.OSXPlayer;
            Assert.Equal(InputManager.InputType.Mouse, PlatformInfo.Instance.PlatformInputType);
        }
    }

    public class ScriptableObjectInfoTests
    {
        [Fact]
        public void HasPathOnlyForANonEmptyPath()
        {
            ScriptableObjectInfo info = new ScriptableObjectInfo();
            Assert.False(info.HasPath);
            info.Path = "Assets/Levels";
            Assert.True(info.HasPath);
        }
    }
}
