/*
 * Fills in and shows the module 3 score popup whenever OnShowScorePopupModule3 fires while this
 * component is enabled. InitPopup activates the content object, lights the first starCount stars
 * and writes the header plus the product, waste, repair and overall texts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ISeeYouModule3
{
	public class ScorePopup : Popup
	{
		public GameObject[] Stars;
		public GameObject PopupContent;
		public int StarCount;

		public Text HeaderText;
		public Text ProductText;
		public Text WasteText;
		public Text RepairText;
		public Text OverallText;

		public void OnEnable()
		{
			Events.Popup.OnShowScorePopupModule3 += InitPopup;
		}

		public void OnDisable()
		{
			Events.Popup.OnShowScorePopupModule3 -= InitPopup;
		}

		private void InitPopup(int starCount, string productText, string wasteText, string repairText, string overallText)
		{
			StarCount = starCount;
			// PopupObject is assigned here rather than in Awake, so the base Show and Hide act on
			// PopupContent only after this has run once.
			PopupObject = PopupContent;
			PopupObject.SetActive(true);

			SetStars(starCount);

			PopupType = EPopupTypes.Scoring;
			HeaderText.text = Strings.PopupTextStrings.ScoreHeader;
			ProductText.text = productText;
			WasteText.text = wasteText;
			RepairText.text = repairText;
			OverallText.text = overallText;
		}

		private void SetStars(int num)
		{
			foreach (var star in Stars)
			{
				star.SetActive(false);
			}

			// Every star is hidden first, so a lower count clears earlier ones. starCount must
			// stay within Stars.Length, and 0 leaves all off.
			for (int i = 0; i < num; i++)
			{
				Stars[i].SetActive(true);
			}
		}
	}
}
