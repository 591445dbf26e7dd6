/*
 * Base for tutorial overlays that drive an Animator from taps on a RaycastThroughUi layer.
 * OnEnable destroys the object if the tutorial is fully completed. Otherwise it records the start
 * event, attaches ProcessTap and ClickCantPassThrough to the caster's click events and calls
 * OnEnableNvi; OnDisable detaches them and calls OnDisableNvi. A tap that passes through fires the
 * Tap trigger, moves the overlay to the front and runs RefreshTutorialState, which subclasses
 * override to pick the next trigger. Analytics events go to GameAnalytics and Unity Analytics,
 * each guarded by a PlayerPrefs key so it is sent once.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.Animation;
using ImmGate.Base.Extensions;
using UnityEngine;

namespace Assets.Scripts.Scenes.Tutorials.Shadow
{
    public abstract class ShadowTutorialBase : MonoBehaviour
    {
      [SerializeField]protected Animator animator;
      [SerializeField]protected RaycastThroughUi throughUiCaster;
      


      protected void ResetAnimatorToIdleState()
        {
            Debug.Log("Resetting to idle state");
            // Clears a pending Tap before Rebind puts the animator back in its default state.
            animator.ResetTrigger("Tap");
            animator.Rebind();
        }



        protected void InvokeSmoothTutorialUpdate()
        {
            // Calls RefreshTutorialState by name on this instance after 1.1 seconds, so a subclass
            // override is the one that runs; each call schedules a separate invocation.
            Invoke("RefreshTutorialState", 1.1f);
        }

        protected virtual void OnEnableNvi()
        {
            
        }

        protected bool IsAnimatorInConfirmationState()
        {
            // Any animator state other than Idle counts as a confirmation step.
            return !animator.IsInState("Idle");
        }

        protected bool IsTutorialCompleted()
        {
            return GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.FullyCompleted;
        }


        void Awake()
        {
            if (IsTutorialCompleted())
            {
                // A completed tutorial removes the overlay at once, before it can run.
                DestroyImmediate(gameObject);
            }

        }


        protected void CloseTutorialPanel()
        {
            // Stops the animator and hides the object at once; the destroy itself finishes later
            // in the frame.
            animator.enabled = false;
            gameObject.SetActive(false);
            DestroyObject(gameObject);
        }



        protected virtual void RefreshTutorialState()
        {
            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.Started)
            {
                SendTutorialStart();
            }

            if (GameWorld.Instance.Tutorial.CurrentState == StormTypes.Messages.FromServer.Tutorial.TutorialState.FullyCompleted)
            {
                SendTutorialComplete();
            }
        }


        protected virtual void OnDisableNvi()
        {
        }




        void OnEnable()
        {
            if (IsTutorialCompleted())
            {
                DestroyImmediate(gameObject);
                return;
            }
            // Recorded at most once, because SendTutorialStart checks its PlayerPrefs key.
            SendTutorialStart();
            // Listeners are added on every enable and removed in OnDisable, so each tap is
            // processed once.
            throughUiCaster.OnClickPassedThrough.AddListener(ProcessTap);
            throughUiCaster.OnClickCantPassThrough.AddListener(ClickCantPassThrough);
            OnEnableNvi();
        }

        protected void ProcessTap()
        {
            Debug.Log("ProcessTap");
            ProcessTapThroughTutorialLayer();
        }

        protected virtual void ClickCantPassThrough()
        {
            
        }

      

        void OnDisable()
        {
            throughUiCaster.OnClickPassedThrough.RemoveListener(ProcessTap);
            throughUiCaster.OnClickCantPassThrough.RemoveListener(ClickCantPassThrough);
            OnDisableNvi();
        }


        private void ProcessTapThroughTutorialLayer()
        {
            
            animator.SetTrigger("Tap");
            
            // Moves the overlay to the end of its parent's children so it renders above its UI
            // siblings.
            gameObject.transform.SetAsLastSibling();


            // Runs at once rather than through the delayed Invoke.
            RefreshTutorialState();
        }




        protected void SetTrigger(string triggerName)
        {
            // Rebinding first returns the animator to its default state, so the new trigger starts
            // from there.
            animator.Rebind();
            Debug.Log("Tutorial:: Setting State"+ triggerName);
            
            animator.SetTrigger(triggerName);
        }



        private static void SendGATutorEvent(string _event)
        {
            // The same key, placed into GATut, goes to both GameAnalytics and Unity Analytics.
            GameAnalyticsSDK.GameAnalytics.NewDesignEvent(GATut.Format(_event));
            UnityEngine.Analytics.Analytics.CustomEvent(GATut.Format(_event));
        }

        private const string GATut = "tutorial:{0}";
        private const string TutorCombiner = "First_Tutorial_{0}";

        public static void SendTutorialStart()
        {
            // While this PlayerPrefs key is stored, the start event is not sent again.
            if (!PlayerPrefs.HasKey("First_Tutorial_Start"))
            {
                PlayerPrefs.SetInt("First_Tutorial_Start", 1);
                SendGATutorEvent("start");
                UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialStart("First_Tutorial");
            }
        }



        protected void SendTutorialComplete()
        {
            if (!PlayerPrefs.HasKey("First_Tutorial_Complete"))
            {
                PlayerPrefs.SetInt("First_Tutorial_Complete", 1);
                SendGATutorEvent("complete");
                UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialComplete("First_Tutorial");
            }
        }



        public static void SendTutorAnalyticsEvent(string _key)
        {
            // ExitX_ is never reported and gets no PlayerPrefs flag.
            if (_key == TutorialTriggers.ExitX_)
            {
                return;
            }
            // Throws KeyNotFoundException for any key missing from TriggersOrder; every tutorial
            // state name has an entry.
            var devision = TutorialTriggers.TriggersOrder[_key];
            // Each trigger key is reported once, under its own First_Tutorial_ key, as its step
            // number from TriggersOrder, and followed by a TutorialComplete event.
            if (!PlayerPrefs.HasKey(TutorCombiner.Format(_key)))
            {
                PlayerPrefs.SetInt(TutorCombiner.Format(_key), 1);
                var key = devision.ToString();
                SendGATutorEvent(key);
                UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialStep(devision, "First_Tutorial");
                UnityEngine.Analytics.Experimental.AnalyticsEvent.TutorialComplete("First_Tutorial");
            }
        }


    }
}
