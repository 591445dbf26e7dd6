using Assets.Scripts.Scenes.LoadingScreen;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets.Scripts.Scenes
{
    /// <summary>
    /// unity event only has warning when atached to non-static function
    /// so thats why this proxy needed
    /// </summary>
    public class SceneProxyManager : MonoBehaviour
    {
        /// <summary>
        /// Gives UnityEvent bindings instance methods to call, since the loader's methods are
        /// static.
        /// </summary>
        public void LoadWorldMapScene()
        {
            LoadSceneUsingLoadingScreen("WorldMap");
        }

        public void LoadLoadingScreenScene()
        {
            // Loads the loading screen directly, without queuing any target scene.
            SceneManager.LoadScene("LoadingScreen");
        }

        public void LoadTutorialBearScene()
        {
            LoadSceneUsingLoadingScreen("TutorialBear");
        }

        public void LoadSceneUsingLoadingScreen(string sceneName)
        {
            AsyncLevelLoader.LoadSceneUsingLoadingScreen(sceneName);
        }


    }
}
