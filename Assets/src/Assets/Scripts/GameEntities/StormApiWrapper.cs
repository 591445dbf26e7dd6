using Assets.Scripts.Scenes.LoadingScreen;
using Assets.Scripts.Shared;
using ImmGate.Base.Events;
using StormTypes.BasicTypes.Developer;
using StormTypes.BasicTypes.Map;
using StormTypes.Messages.FromServer.World;
using UnityEngine;

namespace Assets.Scripts.GameEntities
{
    /// <summary>
    /// The scene's component on the object tagged "GameWorld": raises the world's server messages
    /// on the main thread in Update, and holds them while PauseApiEvents is in force.
    /// </summary>
    public class StormApiWrapper : MonoBehaviour
    {
        public enum ApiState
        {
            ProcessingEnabled,
            ProcessingDisabled
        }

        public static event ImmGateEventHandler<ApiState> OnApiProcessingStateChanged;

        public static bool ApiEventsPaused { get; private set; }

        public static void PauseApiEvents()
        {
            ApiEventsPaused = true;
            OnApiProcessingStateChanged?.Invoke(null, ApiState.ProcessingDisabled);
        }

        public static void ResumeApiEvents()
        {
            ApiEventsPaused = false;
            OnApiProcessingStateChanged?.Invoke(null, ApiState.ProcessingEnabled);
        }

        /// <summary>
        /// Writes the text to the log and reports it to the server.
        /// </summary>
        public static void LogEvent(string text)
        {
            Debug.Log(text);
            GameWorld.Instance.Debug.NotifyLogEvent(new ClientLogEvent { Condition = text, LogType = (int)LogType.Log });
        }

        /// <summary>
        /// Opens the world map centred on the city.
        /// </summary>
        public void LoatdMap(WorldCity city)
        {
            GameSettings.CentrateOnCity = city;
            AsyncLevelLoader.LoadSceneUsingLoadingScreen(GameScene.WorldMap);
        }

        protected virtual bool PumpingAllowed()
        {
            return !ApiEventsPaused;
        }

        protected virtual void StartNvi()
        {
        }

        protected virtual void DisableNvi()
        {
        }

        private void Start()
        {
            StartNvi();
        }

        private void OnDisable()
        {
            DisableNvi();
        }

        private void Update()
        {
            while (PumpingAllowed() && GameWorld.Instance.PumpEvent())
            {
            }
        }
    }
}
