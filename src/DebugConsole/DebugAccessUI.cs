/*
 * Creates its host GameObject when Instance is first read and none exists; on each GUI pass it
 * draws a button that toggles DebugConsole's enabled flag.
 */
using UnityEngine;

namespace LanleVan.Framework.DebugConsole {
	public class DebugAccessUI : MonoBehaviour {
		private static DebugAccessUI instance;
		
		private GUIStyle buttonStyle;

		private DebugAccessUI() {
			buttonStyle = new GUIStyle();
		}

		public static DebugAccessUI Instance {
			get {
				if (instance == null) {
					GameObject go = new GameObject("DebugAccessGUI");
					instance = go.AddComponent<DebugAccessUI>();
				}

				return instance;
			}
		}

		void OnGUI() {
			// A default GUIStyle draws no background or text, so the button is an invisible 20x20
			// clickable area.
			if (GUILayout.Button(string.Empty, buttonStyle, GUILayout.Width(20), GUILayout.Height(20))) {
				DebugConsole.Instance.enabled = !DebugConsole.Instance.enabled;
			}
		}
	}
}
