/*
 * Base for game windows. Show pauses API events for windows that must appear one at a time. It
 * then parents the window under the canvas tagged OverlayCanvas when modal or MainCanvas
 * otherwise, adds a screen-covering click zone behind the content and activates the window.
 * Closing destroys the object, and OnDisable then runs the OnClosing hook, balances the pause and
 * raises OnWindowClosed. The static CreateWindow helpers instantiate prefabs, bring them to the
 * front and can bind a model through IViewFor.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Extensions;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.Shared.Windows
{
    public class BasicWindow : MonoBehaviour, IPointerClickHandler
    {
        public event System.EventHandler OnWindowClosed;

        private GameObject clickZone;

        private bool apiEventsPaused;

        protected virtual void OnClosing()
        {
        }

        /// <summary>
        /// Alpha of the click-zone image, 0 by default: the zone is invisible but is still an Image
        /// that receives raycasts, so outside clicks land on it.
        /// </summary>
        public virtual float ClickZoneNormalizedAlphaColor
        {
            get { return .0f; }
        }

        protected void CreateClickZoneObject()
        {
            // Windows that override ClickOutsideMustCloseWindow to false get no click zone at all.
            if (ClickOutsideMustCloseWindow)
            {
                var newZone = new GameObject("ClickZone");
                var parent = clickZone = newZone.FitTo(gameObject);
                // First sibling, so it sits behind the window content and only clicks that miss
                // the content reach it.
                parent.transform.SetAsFirstSibling();

                // Scaled 1000 times around the window so it covers the screen whatever the window
                // size.
                parent.transform.localScale = new Vector3(1000, 1000);
                var image = parent.AddComponent<Image>();
                image.color = new Color(0, 0, 0, ClickZoneNormalizedAlphaColor);
            }
        }

        public virtual bool ClickOutsideMustCloseWindow
        {
            get { return true; }
        }

        public virtual bool IsModal
        {
            get { return false; }
        }

        /// <summary>
        /// В игре может одновременно присутствовать только одно такое окно, остальные должны быть закрыты.
        /// </summary>
        public virtual bool ShowOneByOneRequired
        {
            get { return true; }
        }

        /// <summary>
        /// Runs on disable, which includes destroy, so a window that paused API events always
        /// resumes them on close; one that was never shown leaves them as they are.
        /// </summary>
        private void OnDisable()
        {
            OnClosing();

            if (ShowOneByOneRequired && apiEventsPaused)
            {

                StormApiWrapper.ResumeApiEvents();
            }
          
            DoWindowClosed();
        }

        public void CloseWindow()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Always parents under MainCanvas; Show later moves the window to the overlay canvas if
        /// IsModal is true.
        /// </summary>
        public static T CreateWindow<T>(PrefabName pn) where T : BasicWindow
        {

            var parent = GameObject.FindGameObjectWithTag("MainCanvas");
            var instance = PrefabList.InstantiateUsingPrefabName<T>(pn, parent);

            ResetWindowInstance(instance.gameObject);

            return instance;
        }

        private static void ResetWindowInstance(GameObject instance)
        {
            instance.ResetPosition();
            // Last sibling draws the window above the other children of its canvas.
            instance.transform.SetAsLastSibling();
        }

        public static BasicWindow CreateWindow(BasicWindow windowPrefab)
        {
            // IsModal is read from the prefab before instantiating, so the instance is created
            // directly under the right canvas.
            bool isModal = windowPrefab.gameObject.GetComponent<BasicWindow>().IsModal;

            var parent = GetCanvasForWindow(isModal);

            var instance = windowPrefab.gameObject.InstantiateWithFitTo(parent);

            ResetWindowInstance(instance);

            return instance.GetComponent<BasicWindow>();
        }

        /// <summary>
        /// Creates the window by prefab name, then passes the model to SetupFrom before anything
        /// shows it.
        /// </summary>
        public static T CreateWindow<T, TModel>(PrefabName pn, TModel m) where T : BasicWindow, IViewFor<TModel>
        {
            var instance = CreateWindow<T>(pn);
            instance.SetupFrom(m);
            return instance;
        }

        /// <summary>
        /// Copying the event to a local keeps the null test and the call on the same handler list
        /// even if a handler unsubscribes in between.
        /// </summary>
        protected virtual void DoWindowClosed()
        {
            var handler = OnWindowClosed;
            if (handler != null)
                handler(this, System.EventArgs.Empty);
        }


        /// <summary>
        /// A click on the window's content bubbles up here too: only one that hit the click zone or
        /// the window's own graphic is outside it.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            var hit = eventData.pointerPressRaycast.gameObject;
            if (ClickOutsideMustCloseWindow && (hit == gameObject || hit == clickZone))
            {
                Destroy(gameObject);
            }
        }

        public void Show()
        {

            if (ShowOneByOneRequired)
            {
                // Recorded so that OnDisable pairs this pause with a resume.
                apiEventsPaused = true;
                StormApiWrapper.PauseApiEvents();
            }

            var parent = GetCanvasForWindow(IsModal);


            // The click zone is a child of the window, so it moves with it when the window is
            // reparented below.
            CreateClickZoneObject();

            gameObject.transform.SetParent(parent.transform, false);
            gameObject.ResetPosition();
            // Activated last, once parent and position are final.
            gameObject.SetActive(true);
        }

        private static GameObject GetCanvasForWindow(bool isModal)
        {
            return GameObject.FindGameObjectWithTag(isModal ? "OverlayCanvas" : "MainCanvas");
        }


    }
}
