using UnityEngine;

namespace Assets.Scripts.AudioEngine
{
    /// <summary>
    /// The game's sound and music volumes (0 to 1, set from the settings window and saved by
    /// GameSettings), and sound playing at the sound volume.
    /// </summary>
    public static class StormAudioEngine
    {
        private static float soundVolume = 1f;
        private static float musicVolume = 1f;

        public static float SoundVolume
        {
            get { return soundVolume; }
            set { soundVolume = Mathf.Clamp01(value); }
        }

        public static float MusicVolume
        {
            get { return musicVolume; }
            set { musicVolume = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// Plays the clip once through source, scaled by SoundVolume; a missing clip or source
        /// plays nothing.
        /// </summary>
        public static void PlayClip(AudioClip clip, AudioSource source)
        {
            if (clip != null && source != null)
            {
                source.PlayOneShot(clip, SoundVolume);
            }
        }
    }
}
