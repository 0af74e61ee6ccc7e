/*
 * Finds the ParticleSystem on the same GameObject in Start, then every frame copies the public
 * emission rate and start color onto it, each only while its matching flag is set.
 */
using UnityEngine;

namespace LanleVan.Framework.Effects {
    public class ParticleKeyframer : MonoBehaviour {

        public bool UpdateEmmisionRate;
        public float EmmisionRate;

        public bool UpdateStartColor;
        public Color StartColor;

        // Private

        private ParticleSystem particles;

        /**
		 *	Use this for initialization
		 */
        private void Start() {
            this.particles = GetComponent<ParticleSystem>();
        }

        /**
		 *	Update is called once per frame
		 */
        private void Update() {
            // With no ParticleSystem on this object, Update returns before writing anything.
            if (this.particles == null) return;

            if (this.UpdateEmmisionRate)
                this.particles.emissionRate = this.EmmisionRate;

            if (this.UpdateStartColor)
                this.particles.startColor = this.StartColor;
        }

    }
}
