/*
 * Fills in and shows the module 2 score popup whenever OnShowScorePopupModule2 fires while this
 * component is enabled. InitPopup activates the content object, lights the first starCount stars
 * and writes the header plus the intro, conversation, goal selection and overall texts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ISeeYouModule2
{
	public class ScorePopup : Popup
	{
		public GameObject[] Stars;
		public GameObject PopupContent;
		public int StarCount;

		public Text HeaderText;
		public Text IntroText;
		public Text ConversationText;
		public Text GoalSelectionText;
		public Text OverallText;

		public void OnEnable()
		{
			Events.Popup.OnShowScorePopupModule2 += InitPopup;
		}

		public void OnDisable()
		{
			Events.Popup.OnShowScorePopupModule2 -= InitPopup;
		}

		private void InitPopup(int starCount, string introText, string conversationText, string goalSelectionText, string overallText)
		{
			StarCount = starCount;
			// PopupObject is assigned here rather than in Awake, so the base Show and Hide act on
			// PopupContent only after this has run once.
			PopupObject = PopupContent;
			PopupObject.SetActive(true);

			SetStars(starCount);

			PopupType = EPopupTypes.Scoring;
			HeaderText.text = Strings.PopupTextStrings.ScoreHeader;
			IntroText.text = introText;
			ConversationText.text = conversationText;
			GoalSelectionText.text = goalSelectionText;
			OverallText.text = overallText;
		}

		private void SetStars(int num)
		{
			foreach (var star in Stars)
			{
				star.SetActive(false);
			}

			// Every star is hidden first, so a lower count clears earlier ones. For example, 3
			// with five stars shows indices 0 to 2. starCount must stay within Stars.Length.
			for (int i = 0; i < num; i++)
			{
				Stars[i].SetActive(true);
			}
		}
	}
}
