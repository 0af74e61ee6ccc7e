/*
 * Keeps one manager component per type in a static dictionary keyed by type, each on its own
 * GameObject marked DontDestroyOnLoad. Register creates the object, adds and initializes the
 * component, then records it, and GetInstance looks it up by type. CheckStatus polls managers in
 * dictionary order, stops at the first error or first not-ready manager, and sets IsReady only
 * when all pass. Level load and unload notices and shutdown go to every registered manager, and
 * ShutdownAll then empties the registry so types can be registered again.
 */
using System;
using System.Collections.Generic;
using LanleVan.Framework.Extensions;
using UnityEngine;

namespace LanleVan.Framework.Managers
{
    public static class GlobalManager
    {
        /// <summary>
        /// Runs before the first use of the class, so the registry starts empty with no error text.
        /// </summary>
        static GlobalManager()
        {
            _managers = new Dictionary<Type, IBaseManager>();
            _errorDesc = string.Empty;
            IsReady = false;
        }

        public static bool IsReady
        {
            get;
            private set;
        }

        public static T Register<T>(GameObject parentGO) where T : Component, IBaseManager
        {
            T manager = null;

            // Duplicates are rejected before any GameObject is created, so the failed call leaves
            // nothing in the scene.
            if (IsRegistered<T>())
            {
                string msg = string.Format("Type '{0}' already registed with global manager!", typeof(T));
                throw new InvalidOperationException(msg);
            }

            // New go
            var go = new GameObject("_newManager");

            // reparent if needed
            if (parentGO != null)
                go.ReparentTo(parentGO);
            // A child is kept through level loads only with its root, so the root is marked
            // persistent after any reparenting.
            UnityEngine.Object.DontDestroyOnLoad(go.transform.root.gameObject);  // lets manager persists always

            // Add and init
            manager = go.AddComponent<T>();
            manager.Initialize();
            // The name is read after Initialize, so ObjectName can depend on initialization.
            go.name = manager.ObjectName;

            // Keyed by the generic argument T, not the component's runtime type.
            _managers.Add(typeof(T), manager);
            return manager;
        }

        public static T Register<T>() where T : Component, IBaseManager
        {
            return Register<T>(null);
        }

        public static bool IsRegistered<T>() where T : Component, IBaseManager
        {
            return _managers.ContainsKey(typeof(T));
        }

        public static T GetInstance<T>() where T : Component, IBaseManager
        {
            // The dictionary indexer throws KeyNotFoundException when T was never registered, so
            // call IsRegistered first when unsure.
            return _managers[typeof(T)] as T;
        }

        public static ManagerStatus CheckStatus()
        {
            bool isReady = true;

            foreach (var item in _managers)
            {
                if (item.Value.ErrorDetected)
                {
                    // Only the first failing manager's description is kept.
                    _errorDesc = item.Value.ErrorDescription;
                    return ManagerStatus.Failure;
                }

                // enter deep logical expression ... all manager need to be ready
                isReady = isReady && item.Value.IsReady;
                // With managers A ready and B not ready, this returns NotReady at B, and managers
                // after B are not checked for errors.
                if (isReady == false)
                {
                    return ManagerStatus.NotReady;
                }
            }

            // all fine, return good for everybody
            _errorDesc = string.Empty;
            // With no managers registered the loop is skipped and Ready is returned.
            IsReady = true;
            return ManagerStatus.Ready;
        }

        public static string GetErrorDescription()
        {
            return _errorDesc;
        }

        public static void ShutdownAll()
        {
            // loop trough items
            foreach (var item in _managers)
                item.Value.Shutdown();

            // delete list
            _managers.Clear();
        }

        public static void OnLevelUnloadComplete()
        {
            foreach (var item in _managers)
                item.Value.OnLevelUnloadComplete();
        }

        public static void OnLevelLoadComplete()
        {
            foreach (var item in _managers)
                item.Value.OnLevelLoadComplete();
        }

        private static IDictionary<Type, IBaseManager> _managers;
        private static string _errorDesc;
    }
}
