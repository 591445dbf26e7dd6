/*
 * Drives the loading screen scene. A static call stores the target scene name and switches to the
 * loading screen. There, Update starts an async load of the target with activation held back. The
 * bar shows the average of prefab-list progress and scene progress. Once both are done and the
 * player is online and not empty, the scene is activated after a short pause; going offline resets
 * the bar and drops the target.
 */
using Assets.Scripts.GameEntities;
using Assets.ThirdParty.Zenlenia.Unity.PrefabCache;
using UnityEngine;
using StormTypes.Messages.FromServer.World;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.LoadingScreen
{
	public class AsyncLevelLoader : MonoBehaviour
	{
		[SerializeField]
		public Slider Progress;

		public static string LoadingScreenSceneName = "LoadingScreen";
		public static string SceneToLoad;
		public float PauseBetweenFinalLoad = 0.5f;// we have to give a time to sprites and animations 
		private AsyncOperation asyncOperation;
		private string asyncOperationScene;
		private bool loadingFinished = false;

		bool IsLoadingDone()
		{
			// Unity holds an async load at 0.9 progress while allowSceneActivation is false, so
			// 0.9 counts as done.
			return PrefabListLoader.IsLoadingDone && asyncOperation.progress >= 0.9f;
		}

		float GetNormalizedLoadingProgress()
		{
			if (!PrefabListLoader.IsLoadingDone) {
				return PrefabListLoader.LoadingProgress / 2;
			}
			// Example: with prefabs at 0.6 the bar shows 0.3; once prefabs reach 1.0 and the scene
			// is at 0.9, it shows 0.95.
			return (asyncOperation.progress + PrefabListLoader.LoadingProgress) / 2;
		}

		public static void LoadSceneUsingLoadingScreen(GameScene scene)
		{
			LoadSceneUsingLoadingScreen(scene.ToString());
		}

		public static void LoadSceneUsingLoadingScreen(string sceneName)
		{
			SceneToLoad = sceneName;
			// If the loading screen is already active, only the static target changes, and the
			// running loader picks it up in Update.
			var isLoadingScreenLoaded = SceneManager.GetActiveScene().name == LoadingScreenSceneName;
			if (!isLoadingScreenLoaded)
				SceneManager.LoadScene(LoadingScreenSceneName);
		}

		void ActivateScene()
		{
			asyncOperation.allowSceneActivation = true;
			// Clearing the target makes later Update calls return early.
			SceneToLoad = string.Empty;
		}

		bool HasSomeSceneToLoad()
		{
			return !string.IsNullOrEmpty(SceneToLoad);
		}

		void Awake()
		{
			// API processing is turned off only when a target is already pending as the loader
			// wakes.
			if (HasSomeSceneToLoad()) {
				DisableApiProcessing();
			}
		}

		static void DisableApiProcessing()
		{
			var apiWrapper = FindObjectOfType<StormApiWrapper>();
			if (apiWrapper != null) {
				apiWrapper.enabled = false;
			}
		}

		public void Update()
		{
			if (!HasSomeSceneToLoad() || loadingFinished)
				return;
			// A load for another scene, such as one asked for after the offline branch dropped the
			// earlier one, is replaced by a load of the scene asked for now.
			if (!string.IsNullOrEmpty(SceneToLoad) && (asyncOperation == null || asyncOperationScene != SceneToLoad)) {
				asyncOperationScene = SceneToLoad;
				asyncOperation = SceneManager.LoadSceneAsync(SceneToLoad);
				asyncOperation.allowSceneActivation = false;
			}

			var progress = GetNormalizedLoadingProgress(); 
			Progress.value = progress;
			if (!GameWorld.Instance.IsOnline) {
				Progress.value = 0;
				SceneToLoad = string.Empty;
				return;
			}
			if (GameWorld.Instance.Player.IsEmpty())
				return;

			if (IsLoadingDone()) {
				Progress.value = 1.0f;
				// This is set before the delayed Invoke, so later frames return early and do not
				// schedule activation again.
				loadingFinished = true;
				Invoke("ActivateScene", PauseBetweenFinalLoad);
			}
		}

	}
}
