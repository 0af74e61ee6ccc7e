/*
 * Lazily builds one shared record of how the running Unity platform takes input, whether it is a
 * touch device and whether it is a web player.
 */
namespace LanleVan.Framework {

	using UnityEngine;
	
	using LanleVan.Framework.InputManagement;

	public class PlatformInfo {
		private static PlatformInfo instance;
		private PlatformInfo() {
			switch(Application.platform) {
				case RuntimePlatform.IPhonePlayer:
				case RuntimePlatform.Android:
					this.PlatformInputType = InputManager.InputType.MultiTouch;
					this.IsTouchDevice = true;
					break;
					
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor:
					this.PlatformInputType = InputManager.InputType.Mouse;
					break;
				
				case RuntimePlatform.OSXWebPlayer:
				case RuntimePlatform.WindowsWebPlayer:
					this.PlatformInputType = InputManager.InputType.Mouse;
					this.IsWebPlayer = true;
					break;
					
				default:
					this.PlatformInputType = InputManager.InputType.Invalid;
					// The type is set before the throw, but the throw stops the instance from
					// being stored, so every later Instance read retries and throws again.
					throw new System.Exception("Platform " + Application.platform + " is not supported!");
			}
			// Running in the editor forces touch off, whatever the case above set.
			if(Application.isEditor) {
				this.IsTouchDevice = false;
			}
		}
		
		public static PlatformInfo Instance {
			get {
				if(instance == null) {
					instance = new PlatformInfo();
				}
				return instance;
			}
		}
		
		public InputManager.InputType PlatformInputType {
			get;
			private set;
		}
		
		public bool IsTouchDevice {
			get;
			private set;
		}

		public bool IsWebPlayer {
			get;
			private set;
		}
	}
}
