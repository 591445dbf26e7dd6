/*
 * An intro screen that needs two taps to skip. The first tap anywhere shows the skip prompt, and
 * the second loads the tutorial scene through the scene proxy.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Scripts.Scenes;

namespace Assets.Scripts.Scenes.Intro
{
	public class IntroScene : MonoBehaviour, IPointerClickHandler
	{
		public GameObject SkipIntro;
		public SceneProxyManager SceneManager;

		void Start()
		{
			SkipIntro.SetActive(false);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!SkipIntro.activeInHierarchy) {
				SkipIntro.SetActive(true);
			}
			else {
				SceneManager.LoadTutorialBearScene();
			}
		}

	}
}
