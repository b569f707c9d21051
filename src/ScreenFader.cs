/*
 * Listens for the fade event while enabled. For OutThenIn it raises the fade image's alpha from 0
 * to 1 over FadeTime, runs the callback, then lowers the alpha back to 0 over the same time.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public enum EFadeTypes
{
	OutThenIn
}

/// <summary>
/// Fades a full-screen image on the fade event; the callback runs while the screen is dark.
/// </summary>
public class ScreenFader : MonoBehaviour
{
	public Image FadeImage;
	public float FadeTime;

	public void OnEnable()
	{
		Events.UI.OnFadeScreen += FadeScreen;
	}

	public void OnDisable()
	{
		Events.UI.OnFadeScreen -= FadeScreen;
	}

	private void FadeScreen(EFadeTypes fadeType, Action callback)
	{
		if (fadeType == EFadeTypes.OutThenIn)
		{
			StartCoroutine(FadeOutThenIn(callback));
		}
	}

	private IEnumerator FadeOutThenIn(Action callback)
	{
		float i = 0.0f;
		float rate = 1.0f / FadeTime;

		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			// Mathf.Lerp clamps i, so an overshoot on the last frame still leaves the alpha at
			// exactly 1.
			SetAlpha(Mathf.Lerp(0.0f, 1.0f, i));
			yield return null;
		}

		// Runs once the screen is fully dark, before the fade back starts.
		callback();

		i = 0.0f;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			SetAlpha(Mathf.Lerp(1.0f, 0.0f, i));
			yield return null;
		}
	}

	private void SetAlpha(float alpha)
	{
		var color = FadeImage.color;
		FadeImage.color = new Color(color.r, color.g, color.b, alpha);
	}
}
