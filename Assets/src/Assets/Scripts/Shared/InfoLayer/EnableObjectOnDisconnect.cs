/*
 * Shows the assigned object only while GameWorld is offline; Awake hides it, so it starts hidden
 * until the first Update decides.
 */
using Assets.Scripts.GameEntities;
using UnityEngine;

namespace Assets.Scripts.Shared.InfoLayer
{
    public class EnableObjectOnDisconnect : MonoBehaviour
    {

        public GameObject Object;

        private void Awake()
        {
            Object.SetActive(false);
        }

        private void Update()
        {
            Object.SetActive(!GameWorld.Instance.IsOnline);
        }
    }
}
