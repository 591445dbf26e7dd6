using UnityEngine;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// Интерфейс для слоя UI, который работает только с тачем.
    /// Его задача обработать клик/драг&дропу, а затем, если это имеет смысл
    /// вызвать в игровой сущности.
    /// </summary>
    public interface ITouchEvents
    {
        /// <summary>
        /// Receives both the object where the touch began and the object under it now.
        /// </summary>
        void TouchHover(GameObject startedObject, GameObject finishedObject);
        void TouchStarted();
        void TouchStopped();
        void TouchSuccess(GameObject finishedObject);
        /// <summary>
        /// Decides whether a touch on this object may start an interaction.
        /// </summary>
        bool CanSelectSource(GameObject startedGameObject);
        /// <summary>
        /// Decides whether the object under the finger may accept the drop.
        /// </summary>
        bool CanSelectDestination(GameObject finishedGameObject);
        void TouchHoverEnds();
    }
}
