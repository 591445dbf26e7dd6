/*
 * Shows vendor text inside a pivot object in one of two ways: permanently, with the ShowPermanent
 * flag held on, or once, by firing the Show trigger after clearing that flag.
 */
using Assets.ThirdParty.Zenlenia.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Shared.Tooltips
{
	public class VendorTooltips : PivotObject
	{
	    private const string AnimShowPermanent = "ShowPermanent";
		private const string AnimShow = "Show";

		public bool Hidden
		{
			get
			{
				// Also true when the pivot itself is active but one of its parents is not.
				return !Pivot.activeInHierarchy;
			}
		}

		public void Hide()
		{
			animator.SetBool(AnimShowPermanent, false);
			Pivot.SetActive(false);
		}

		public void ShowPermanent(string text)
		{
			VendorText.text = text;
			Pivot.SetActive(true);

			animator.SetBool(AnimShowPermanent, true);
		}

		public void ShowText(string text)
		{
			animator.SetBool(AnimShowPermanent, false);
			
			VendorText.text = text;
			Pivot.SetActive(true);
			animator.SetTrigger(AnimShow);
		}

		public Text VendorText;

	public Animator animator;
	}
}
