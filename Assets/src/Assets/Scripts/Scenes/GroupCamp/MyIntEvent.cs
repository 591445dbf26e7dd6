/*
 * Serializable UnityEvent whose listeners, set up in the inspector, receive a GameObject argument.
 */
using UnityEngine.Events;

namespace Assets.Scripts.Scenes.GroupCamp
{
    [System.Serializable]
    public class MyIntEvent : UnityEvent<UnityEngine.GameObject>
    {

    }
}
