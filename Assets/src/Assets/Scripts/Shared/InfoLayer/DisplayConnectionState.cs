/*
 * Swaps an Image's sprite every frame between an online and an offline picture, following
 * GameWorld's connection flag; Start must run first so the Image is found.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.GameEntities;

namespace Assets.Scripts.Shared.InfoLayer
{
    [RequireComponent(typeof(Image))]
    public class DisplayConnectionState : MonoBehaviour
    {
        public Sprite OnlineState;

        public Sprite OfflineState;

        private Image component;

        private void Start()
        {
            component = GetComponent<Image>();
        }

        private void Update()
        {
            component.sprite = GameWorld.Instance.IsOnline ? OnlineState : OfflineState;
        }
    }
}
