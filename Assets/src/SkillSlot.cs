/*
 * UI slot for one skill: SetupFrom stores the StormSkill and shows its icon in skillImage; Start
 * and Update do nothing.
 */
using Assets.Scripts.GameEntities;
using Assets.Scripts.Scenes.Shared.Extensions;
using StormTypes.Entities.SkillShared;
using UnityEngine;
using UnityEngine.UI;

public class SkillSlot : MonoBehaviour
{
    public Image skillImage;

    StormSkill skill;

    void Start ()
    {

	}

	void Update ()
    {
		
	}

    public void SetupFrom(StormSkill skill)
    {
        this.skill = skill;
        skillImage.sprite = skill.ToIcon();
    }


}
