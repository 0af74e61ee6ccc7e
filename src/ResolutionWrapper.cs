/*
 * A serializable pair of whole-number width and height fields.
 */
namespace LanleVan.Framework {
	[System.Serializable]
	public class ResolutionWrapper {
		public int width;
		public int height;
	}
}
