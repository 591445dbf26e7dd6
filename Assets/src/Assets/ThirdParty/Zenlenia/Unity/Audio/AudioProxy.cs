using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;

namespace Assets.ThirdParty.Zenlenia.Unity.Audio
{
    /// <summary>
    /// Plays clips through the AudioSource on its object, so a scene can point UI events at one
    /// sound player.
    /// </summary>
    [RequireComponent(typeof(AudioSource))]
    public class AudioProxy : MonoBehaviour
    {
        [Range(0f, 1f)]
        public float Volume = 1f;

        public void PlayClip(AudioClip clip)
        {
            if (clip != null)
            {
                gameObject.GetOrAddComponent<AudioSource>().PlayOneShot(clip, Volume);
            }
        }
    }
}
