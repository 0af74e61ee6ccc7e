/*
 * Serializable pairing of one resolution with its suffix string.
 */
namespace LanleVan.Framework {
	[System.Serializable]
	public class ResolutionSuffixPair {
		public ResolutionWrapper resolution;
		public string suffix;
	}
}
