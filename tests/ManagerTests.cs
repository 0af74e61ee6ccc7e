/*
 * Tests GlobalManager's registry of manager components. SaveManager records each lifecycle call
 * and becomes ready only after Start runs, which takes a frame. ErrorDetected follows the public
 * Failed flag. The constructor shuts down all managers, since registrations are static and would
 * otherwise carry over between tests.
 */
using System;
using System.Collections.Generic;
using LanleVan.Framework.Managers;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class SaveManager : MonoBehaviour, IBaseManager
    {
        public List<string> Calls = new List<string>();
        public bool Failed;
        private bool _ready;

        private void Start()
        {
            _ready = true;
        }

        public void Initialize() { Calls.Add("initialize"); }
        /// <summary>
        /// Register is expected to rename the manager's GameObject to this value.
        /// </summary>
        public string ObjectName { get { return "_saves"; } }
        public bool ErrorDetected { get { return Failed; } }
        public string ErrorDescription { get { return "disk full"; } }
        public bool IsReady { get { return _ready; } }
        public void Shutdown() { Calls.Add("shutdown"); }
        public void OnLevelUnloadComplete() { Calls.Add("unload"); }
        public void OnLevelLoadComplete() { Calls.Add("load"); }
    }

    public class ManagerTests : SceneTest
    {
        public ManagerTests()
        {
            GlobalManager.ShutdownAll();
        }

        [Fact]
        public void RegisteredManagerIsFoundCheckedRelayedAndShutDown()
        {
            GameObject root = new GameObject("managers");
            SaveManager saves = GlobalManager.Register<SaveManager>(root);

            Assert.Same(saves, GlobalManager.GetInstance<SaveManager>());
            Assert.Equal("_saves", saves.gameObject.name);
            Assert.Same(root.transform, saves.transform.parent);
            // Before any frame has run, Start has not set _ready, so the status is NotReady.
            Assert.Equal(ManagerStatus.NotReady, GlobalManager.CheckStatus());
            UnityHost.Frame(0.1f);
            Assert.Equal(ManagerStatus.Ready, GlobalManager.CheckStatus());
            saves.Failed = true;
            // A detected error outranks readiness, giving Failure even though the manager is
            // ready.
            Assert.Equal(ManagerStatus.Failure, GlobalManager.CheckStatus());
            Assert.Equal("disk full", GlobalManager.GetErrorDescription());

            UnityHost.LoadLevel();
            // The manager must survive a level load; Unity's overloaded != also reports a
            // destroyed object as null.
            Assert.True(saves != null);
            GlobalManager.OnLevelUnloadComplete();
            GlobalManager.OnLevelLoadComplete();
            GlobalManager.ShutdownAll();
            Assert.Equal(new[] { "initialize", "unload", "load", "shutdown" }, saves.Calls);
            // ShutdownAll also unregisters the type.
            Assert.False(GlobalManager.IsRegistered<SaveManager>());
        }

        [Fact]
        public void SecondRegistrationOfATypeThrows()
        {
            GlobalManager.Register<SaveManager>();
            // Registering without a parent is accepted, and a second registration of the same type
            // throws.
            Assert.Throws<InvalidOperationException>(() => GlobalManager.Register<SaveManager>());
        }
    }
}
