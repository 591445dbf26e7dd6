/*
 * Turns a press, drag and release of the pointer into a source-to-destination selection between 2D
 * objects that carry ITouchEvents. On the first held frame it raycasts for a start object, asks
 * whether it may be a source, notifies it, starts the arrow chain in the UiPointerDrawer on this
 * object and enlarges it. Later frames track one accepted hovered destination, enlarging it and
 * sending hover events. On release the arrows are removed, stop and success events go out, sizes
 * are restored and the gesture state resets, and Disable and Enable pause and resume this
 * per-frame logic.
 */
namespace Scenes.Battle
{
    using Assets.Scripts.GameEntities;
    using Assets.Scripts.Scenes.Battle;
    using Assets.ThirdParty.Zenlenia.Unity.Extensions;
    using Assets.ThirdParty.Zenlenia.Unity.InputSystem;
    using Assets.ThirdParty.Zenlenia.Unity.Physics;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.EventSystems;

    [RequireComponent(typeof(UiPointerDrawer))]
    public class TouchControl : MonoBehaviour
    {
        /// <summary>
        /// Factor applied to the start and hovered objects while they are selected. Their original
        /// sizes are stored and put back on release.
        /// </summary>
        public float HoverScaleFactor = 1f;
        /// <summary>
        /// When false, release leaves the arrows in place. While they remain, a new press does not
        /// run the start setup, because that setup needs an empty drawer.
        /// </summary>
        public bool CallUiPointerDestroy = true;
        public bool Disabled = false;
        private GameObject StartedGameObject;
        private GameObject FinishedGameObject;
        private UiPointerDrawer pointerDrawer;
        private Vector3 originalStartedObjectSize;
        private Vector3 originalFinishedObjectSize;
        private bool startedObjectScaled;
        /// <summary>
        /// Screen position of the press that began the current gesture, and zero when idle. A press
        /// that starts over empty space still sets it, so dragging onto an object later in the same
        /// press does not pick that object as the start.
        /// </summary>
        private Vector2 touchedAt = Vector2.zero;

        public void Start()
        {
            this.pointerDrawer = this.GetComponent<UiPointerDrawer>();
        }

        private void Update()
        {
            if (this.Disabled)
            {
                return;
            }

            this.EntityMoveLogic();
        }

        private void EntityMoveLogic()
        {
            if (InputAbstractionLayer.IsPointerButtonDown())
            {
                // While the pointer is over a UI element the whole frame is skipped, so no gesture
                // starts or updates there.
                if (EventSystem.current.IsPointerOverUiObject())
                {
                    return;
                }

                if (this.StartedGameObject == null && this.touchedAt == Vector2.zero)
                {
                    this.touchedAt = InputAbstractionLayer.GetCurrentInputPosition();
                    RaycastHit2D hit;
                    this.StartedGameObject = ColliderHelper.Get2DGameObjectByInputPos(out hit);
                    if (this.StartedGameObject != null && this.pointerDrawer.IsEmpty())
                    {
                        var startObject = this.StartedGameObject.GetComponent<ITouchEvents>();
                        var isAbleToGo = startObject.CanSelectSource(this.StartedGameObject);
                        if (!isAbleToGo)
                        {
                            this.StartedGameObject = null;
                            return;
                        }

                        this.NotifyTouchStarted(this.StartedGameObject);
                        this.pointerDrawer.CreateNew(hit.point);

                        // The flag keeps the object from being enlarged more than once and tells
                        // the release branch to restore the stored size.
                        if (!this.startedObjectScaled)
                        {
                            this.originalStartedObjectSize = this.StartedGameObject.transform.localScale;
                            this.startedObjectScaled = true;
                            this.StartedGameObject.transform.localScale = Vector3.Scale(this.StartedGameObject.transform.localScale,
                                new Vector3(this.HoverScaleFactor, this.HoverScaleFactor));
                        }
                    }
                }

                if (this.StartedGameObject == null)
                {
                    return;
                }

                RaycastHit2D localHit;
                var colliderGameObject = ColliderHelper.Get2DGameObjectByInputPos(out localHit);
                // Over nothing, or back over the start object, any current destination loses its
                // enlargement and gets TouchHoverEnds.
                if (colliderGameObject == null || colliderGameObject == this.StartedGameObject)
                {
                    if (this.FinishedGameObject == null)
                    {
                        return;
                    }

                    this.FinishedGameObject.transform.localScale = this.originalFinishedObjectSize;
                    var endHover = this.FinishedGameObject.GetComponent<ITouchEvents>();
                    endHover.TouchHoverEnds();
                    this.FinishedGameObject = null;
                }
                else
                {
                    var startObject = this.StartedGameObject.GetComponent<ITouchEvents>();
                    var isAbleToGo = startObject.CanSelectDestination(colliderGameObject);
                    // A rejected object leaves any current destination unchanged, because this
                    // returns before the swap below.
                    if (!isAbleToGo)
                    {
                        return;
                    }

                    // Moving straight from one accepted destination to another ends the old hover
                    // before the new one starts.
                    if (this.FinishedGameObject != null && colliderGameObject != this.FinishedGameObject)
                    {
                        var endHover = this.FinishedGameObject.GetComponent<ITouchEvents>();
                        endHover.TouchHoverEnds();
                        this.FinishedGameObject.transform.localScale = this.originalFinishedObjectSize;
                        this.FinishedGameObject = null;
                    }

                    if (this.FinishedGameObject == null)
                    {
                        this.FinishedGameObject = colliderGameObject;
                        // The size is stored before scaling, so the restores above can put it back
                        // exactly.
                        this.originalFinishedObjectSize = this.FinishedGameObject.transform.localScale;
                        this.FinishedGameObject.transform.localScale = Vector3.Scale(this.FinishedGameObject.transform.localScale,
                                new Vector3(this.HoverScaleFactor, this.HoverScaleFactor));

                        var touchEvents = this.FinishedGameObject.GetComponent<ITouchEvents>();
                        if (touchEvents != null)
                        {
                            touchEvents.TouchHover(this.StartedGameObject, this.FinishedGameObject);
                        }
                    }
                }
            }
            else
            {
                // This branch runs on every frame the button is up, so DestroyAll and the resets
                // below repeat while idle.
                if (this.CallUiPointerDestroy)
                {
                    this.pointerDrawer.DestroyAll();
                }

                if (this.StartedGameObject != null)
                {
                    this.NotifyTouchStopped(this.StartedGameObject);

                    // Success needs a destination hovered at release. The start object gets
                    // TouchStopped first, then the target gets TouchStopped and its size back, and
                    // the start's components get TouchSuccess with the target.
                    if (this.FinishedGameObject != null)
                    {
                        var endHover = this.FinishedGameObject.GetComponent<ITouchEvents>();
                        endHover.TouchStopped();
                        this.FinishedGameObject.transform.localScale = this.originalFinishedObjectSize;
                        this.NotifyTouchSuccess(this.StartedGameObject, this.FinishedGameObject);
                        this.FinishedGameObject = null;
                    }

                    if (this.startedObjectScaled)
                    { 
                        this.StartedGameObject.transform.localScale = this.originalStartedObjectSize;
                    }
                }


                this.startedObjectScaled = false;
                this.StartedGameObject = null;
                this.touchedAt = Vector2.zero;
            }
        }

        private void NotifyTouchSuccess(GameObject startedGameObject, GameObject finishedGameObject)
        {
            // Every ITouchEvents that EnumerateAllChildComponents yields for the start object is
            // listed first, then each one receives the destination.
            var notify = startedGameObject.EnumerateAllChildComponents<ITouchEvents>().ToList();

            notify.ForEach(t => t.TouchSuccess(finishedGameObject));
        }

        private void NotifyTouchStopped(GameObject startedGameObject)
        {
            var notify = startedGameObject.EnumerateAllChildComponents<ITouchEvents>().ToList();
            notify.ForEach(t => t.TouchStopped());
        }

        private void NotifyTouchStarted(GameObject startedGameObject)
        {
            var notify = startedGameObject.EnumerateAllChildComponents<ITouchEvents>().ToList();
             
            notify.ForEach(t => t.TouchStarted());
        }

        public void Enable()
        {
            this.Disabled = false;
        }

        /// <summary>
        /// Disabling mid-gesture freezes the state, so objects stay enlarged until Update runs
        /// again after Enable.
        /// </summary>
        public void Disable()
        {
            this.Disabled = true;
        }
    }
}
