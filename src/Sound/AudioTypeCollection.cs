/*
 * Groups the audio sources of one audio type so that one volume setting and one stop call reach
 * every source in the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LanleVan.Framework.Sound
{
    public class AudioTypeCollection
    {
        public AudioTypes audioType;

        public List<AudioSourceInfo> audioSourceInfos = new List<AudioSourceInfo>();

        private float	_volume;

        public float Volume
        {
            get
            {
                return _volume;
            }
            set
            {
                this._volume = value;
                // Each source gets the new group volume through AdjustVolume; with an empty list
                // the value is only stored.
                foreach (AudioSourceInfo aInfo in this.audioSourceInfos)
                    aInfo.AdjustVolume(this._volume);
            }
        }

        public void Stop()
        {
            foreach (AudioSourceInfo aInfo in this.audioSourceInfos)
                aInfo.audioSource.Stop();
        }
    }
}
