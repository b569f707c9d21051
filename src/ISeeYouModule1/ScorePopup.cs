/*
 * Fills in and shows the module 1 score popup whenever OnShowScorePopupModule1 fires while this
 * component is enabled. InitPopup activates the content object, lights the first starCount stars
 * and writes the header and the interaction, location and grading texts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ISeeYouModule1
{
	public class ScorePopup : Popup
	{
		public GameObject[] Stars;
		public GameObject PopupContent;
		public int StarCount;

		public Text HeaderText;
		public Text InteractionText;
		public Text LocationText;
		public Text GradingText;

		public void OnEnable()
		{
			Events.Popup.OnShowScorePopupModule1 += InitPopup;
		}

		public void OnDisable()
		{
			Events.Popup.OnShowScorePopupModule1 -= InitPopup;
		}

		public void InitPopup(int starCount, string interactionText, string locationText, string gradingText)
		{
			StarCount = starCount;
			// PopupObject is assigned here rather than in Awake, so the base Show and Hide act on
			// PopupContent only after this has run once.
			PopupObject = PopupContent;
			PopupObject.SetActive(true);

			SetStars(starCount);

			PopupType = EPopupTypes.Scoring;
			HeaderText.text = Strings.PopupTextStrings.ScoreHeader;
			InteractionText.text = interactionText;
			LocationText.text = locationText;
			GradingText.text = gradingText;
		}

		private void SetStars(int num)
		{
			foreach (var star in Stars)
			{
				star.SetActive(false);
			}

			// Every star is hidden first, so a lower count clears stars left from an earlier call.
			// For example, 2 with three stars shows indices 0 and 1, and 0 leaves all off.
			// starCount must not exceed Stars.Length.
			for (int i = 0; i < num; i++)
			{
				Stars[i].SetActive(true);
			}
		}
	}
}
