/*
 * Attribute carrying an optional path; HasPath is false when Path is empty or null.
 */
namespace LanleVan.Framework.ScriptableObjectHelper {
	public class ScriptableObjectInfo : System.Attribute {
	
		public ScriptableObjectInfo() {
			this.Path = string.Empty;
		}
	
		public string Path {
			get;
			set;
		}
	
		public bool HasPath {
			get {
				return !string.IsNullOrEmpty(this.Path);
			}
		}
	}
}
