/*
 * Forwards animation-driven calls to the scene's Battle, found once at Start, and plays audio
 * clips through this object's AudioSource.
 */
using Assets.Scripts.AudioEngine;
using Assets.Scripts.Scenes.Battle;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using UnityEngine;

namespace Assets.Scripts.Shared
{
    [RequireComponent(typeof(AudioSource))]
    public class AnimationEventCaller : MonoBehaviour
    {

        Battle battle;

        void Start()
        {
            battle = FindObjectOfType<Battle>();
        }

        public void ProcessNextChainLink()
        {
            // Without a Battle in the scene at Start, the call does nothing.
            if (battle != null)
            {
                battle.ProcessNextChainLink();
            }
        }

        public void PlayAudioClip(AudioClip clip)
        {
            // The RequireComponent attribute keeps an AudioSource on this object, so this call
            // normally finds the existing one.
            AudioSource source = gameObject.GetOrAddComponent<AudioSource>();
            StormAudioEngine.PlayClip(clip, source);
        }

        
    }
}
