/*
 * Sets volume relative to a stored base: base 0.8, adjustment 0.5 gives 0.4.
 */
namespace LanleVan.Framework.Sound {

	using UnityEngine;

	public class AudioSourceInfo {
		public AudioSource audioSource;
		public float originalVolume;

		public void AdjustVolume(float volumeAdjustment) {
			this.audioSource.volume = this.originalVolume * volumeAdjustment;
		}
	}
}
