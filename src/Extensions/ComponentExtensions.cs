/*
 * Looks up a component of type T on a Component or GameObject and calls the handler with it only
 * when one exists; otherwise nothing runs.
 */
using UnityEngine;

namespace LanleVan.Framework.Extensions {
    public static class ComponentExtensions {
        public delegate void ComponentHandler<T>(T component) where T : Component;

		public static void HasComponent<T>(this Component component, ComponentHandler<T> handler) where T : Component {
			T c = component.GetComponent<T>();
			if (c != null) handler(c);
		}

		public static void HasComponent<T>(this GameObject gameObject, ComponentHandler<T> handler) where T : Component {
			T c = gameObject.GetComponent<T>();
			if (c != null) handler(c);
		}
    }
}
