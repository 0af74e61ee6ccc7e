using LanleVan.Framework.Sound;
using UnityEngine;
using Xunit;

namespace LanleVan.Framework.Tests
{
    public class SoundTests : SceneTest
    {
        [Fact]
        public void CollectionScalesEachSourceFromItsOriginalVolumeAndStopsThem()
        {
            GameObject go = new GameObject("band");
            AudioTypeCollection music = new AudioTypeCollection { audioType = AudioTypes.Music };
            foreach (float original in new[] { 0.8f, 0.5f })
            {
                AudioSource source = go.AddComponent<AudioSource>();
                source.isPlaying = true;
                music.audioSourceInfos.Add(new AudioSourceInfo { audioSource = source, originalVolume = original });
            }

            music.Volume = 0.5f;
            // Setting the volume twice gives the same result because each source is scaled from
            // its original volume, not its current one: 0.8 × 0.5 = 0.4 rather than 0.2.
            music.Volume = 0.5f;
            Assert.Equal(0.4f, music.audioSourceInfos[0].audioSource.volume);
            Assert.Equal(0.25f, music.audioSourceInfos[1].audioSource.volume);
            music.Stop();
            Assert.DoesNotContain(music.audioSourceInfos, i => i.audioSource.isPlaying);
        }

        [Fact]
        public void SequenceLengthsAndClipComparison()
        {
            AudioClip opening = new AudioClip { length = 4 };
            AudioClip loop = new AudioClip { length = 10 };
            MusicSequence sequence = new MusicSequence(opening, loop);

            Assert.Equal(14, sequence.TotalLength);
            // A missing opening clip counts as zero length, leaving the loop's 10.
            Assert.Equal(10, new MusicSequence(null, loop).TotalLength);
            Assert.True(sequence.HasSameClips(new MusicSequence(opening, loop)));
            // Clips are compared by reference, so a different clip of the same length does not
            // match, and an object that is not a sequence never matches.
            Assert.False(sequence.HasSameClips(new MusicSequence(opening, new AudioClip { length = 10 })));
            Assert.False(sequence.HasSameClips("not a sequence"));
        }
    }
}
