/*
 * Holds static events grouped by area: popups, UI fades and previews, map locations and goal
 * selection. Each event has a static raiser of the same name that checks for subscribers before
 * invoking, so raising an event with no subscribers does nothing. Listeners such as ScreenFader
 * add their handlers in OnEnable and remove them in OnDisable.
 */
using System;

/// <summary>
/// The game's shared events: scripts subscribe in OnEnable, and anything may raise them.
/// </summary>
public static class Events
{
	public static class Popup
	{
		public static event Action<EFactoryErrorTypes> OnErrorPopup;
		public static event Action<EPopupTypes> OnTogglePopup;
		/// <summary>
		/// The score events differ by module. Module 1 carries three texts after the star count;
		/// modules 2 and 3 each carry four.
		/// </summary>
		public static event Action<int, string, string, string> OnShowScorePopupModule1;
		public static event Action<int, string, string, string, string> OnShowScorePopupModule2;
		public static event Action<int, string, string, string, string> OnShowScorePopupModule3;

		public static void ToggleErrorPopup(EFactoryErrorTypes type)
		{
			// Because of the null check, an error raised while no popup handler is attached is
			// dropped without an exception.
			if (OnErrorPopup != null) OnErrorPopup.Invoke(type);
		}

		public static void TogglePopup(EPopupTypes type)
		{
			if (OnTogglePopup != null) OnTogglePopup.Invoke(type);
		}

		public static void ShowScorePopupModule1(int starCount, string interactionText, string locationText, string gradingText)
		{
			if (OnShowScorePopupModule1 != null) OnShowScorePopupModule1.Invoke(starCount, interactionText, locationText, gradingText);
		}

		public static void ShowScorePopupModule2(int starCount, string introText, string conversationText, string goalSelectionText, string overallText)
		{
			if (OnShowScorePopupModule2 != null) OnShowScorePopupModule2.Invoke(starCount, introText, conversationText, goalSelectionText, overallText);
		}

		public static void ShowScorePopupModule3(int starCount, string productText, string wasteText, string repairText, string overallText)
		{
			if (OnShowScorePopupModule3 != null) OnShowScorePopupModule3.Invoke(starCount, productText, wasteText, repairText, overallText);
		}
	}

	public static class UI
	{
		public static event Action OnHotSpotPreview;
		public static event Action<EFadeTypes, Action> OnFadeScreen;

		public static void HotSpotPreview()
		{
			if (OnHotSpotPreview != null) OnHotSpotPreview.Invoke();
		}

		/// <summary>
		/// The callback runs while the screen is faded out.
		/// </summary>
		public static void FadeScreen(EFadeTypes type, Action callback)
		{
			// The callback is passed on only to subscribers, so if no fader is listening it never
			// runs.
			if (OnFadeScreen != null) OnFadeScreen.Invoke(type, callback);
		}
	}

	public static class Location
	{
		public static event Action<ELocationIds> OnLocationViewed;

		public static void LocationViewed(ELocationIds locationId)
		{
			if (OnLocationViewed != null) OnLocationViewed.Invoke(locationId);
		}
	}

	public static class GoalDefinition
	{
		public static event Action<EGoalDefinitions, EGoalDefinitions, EGoalDefinitions> OnGoalsSelected;

		/// <summary>
		/// The three chosen goals, in slot order.
		/// </summary>
		public static void GoalsSelected(EGoalDefinitions first, EGoalDefinitions second, EGoalDefinitions third)
		{
			// Three separate arguments rather than a list, so a subscriber always receives exactly
			// three goals.
			if (OnGoalsSelected != null) OnGoalsSelected.Invoke(first, second, third);
		}
	}
}
