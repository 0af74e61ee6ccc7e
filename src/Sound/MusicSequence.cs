/*
 * Pairs an optional opening clip with a loop clip and reports their lengths, counting a missing
 * clip as zero seconds so the total stays defined.
 */
using UnityEngine;

namespace LanleVan.Framework.Sound
{
    public struct MusicSequence
    {
        public AudioClip opening;
        public AudioClip loop;

        public MusicSequence(AudioClip opening, AudioClip loop)
        {
            this.opening = opening;
            this.loop = loop;
        }

        public float OpeningLength
        {
            get
            {
                if (this.opening == null)
                    return 0f;

                return this.opening.length;
            }
        }

        public float LoopLength
        {
            get
            {
                if (this.loop == null)
                    return 0f;

                return this.loop.length;
            }
        }

        public float TotalLength
        {
            get
            {
                // For example, a 2.5 s opening and a 10 s loop give 12.5, and with no opening the
                // total is 10.
                return this.OpeningLength + this.LoopLength;
            }
        }

        public bool HasSameClips(object other)
        {
            // Any other type, including null, gives false instead of throwing.
            if (!(other is MusicSequence))
                return false;

            MusicSequence otherSequence = (MusicSequence)other;
            // Clips are compared as objects, not by their audio content.
            return this.opening == otherSequence.opening && this.loop == otherSequence.loop;
        }
    }
}
