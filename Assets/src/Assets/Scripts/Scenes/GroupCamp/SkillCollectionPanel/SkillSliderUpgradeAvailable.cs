/*
 * Each frame sets the animator's CanImpruve flag to true when the experience slider is at or past
 * its maximum value, and to false otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Scenes.GroupCamp.SkillCollectionPanel
{
	public class SkillSliderUpgradeAvailable : MonoBehaviour
	{
		[SerializeField]
		Animator animator;
		[SerializeField]
		Slider ExperienceSlider;

		public void Update()
		{
			animator.SetBool("CanImpruve", ExperienceSlider.value >= ExperienceSlider.maxValue);
		}

	}
}
