/*
 * Checks that ParticleKeyframer copies its emission rate and start colour onto the ParticleSystem
 * on its GameObject each frame. Only values whose Update flag is set are copied. The component
 * must also run without failing when no particle system is present.
 */
using LanleVan.Framework.Effects;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class EffectsTests : SceneTest
    {
        [Fact]
        public void KeyframerPushesOnlyTheFlaggedValuesEachFrame()
        {
            GameObject go = new GameObject("sparks");
            ParticleSystem particles = go.AddComponent<ParticleSystem>();
            ParticleKeyframer keyframer = go.AddComponent<ParticleKeyframer>();
            keyframer.UpdateEmmisionRate = true;
            keyframer.EmmisionRate = 5;
            keyframer.StartColor = Color.red;
            UnityHost.Frame(0.1f);
            Assert.Equal(5, particles.emissionRate);
            // The start colour was set but not flagged, so the system keeps its all-zero default
            // colour.
            Assert.Equal(new Color(), particles.startColor);

            keyframer.EmmisionRate = 7;
            keyframer.UpdateStartColor = true;
            UnityHost.Frame(0.1f);
            // Flags and values are read every frame, so both the new rate and the newly flagged
            // colour apply on the next frame.
            Assert.Equal(7, particles.emissionRate);
            Assert.Equal(Color.red, particles.startColor);
        }

        [Fact]
        public void KeyframerWithoutAParticleSystemRunsWithoutFailing()
        {
            ParticleKeyframer keyframer = new GameObject("empty").AddComponent<ParticleKeyframer>();
            keyframer.UpdateEmmisionRate = true;
            UnityHost.Frame(0.1f);
        }
    }
}
