/*
 * Cycles the loading label through four strings, changing every half second for as long as the
 * object's coroutines run.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class LoadingScreen : MonoBehaviour
{
    public Text LoadingText;

    string[] _loadingStrings = { "Loading", "Loading.", "Loading..", "Loading...", };

    void Start()
    {
        StartCoroutine(AnimateLoadingText());
    }

    IEnumerator AnimateLoadingText()
    {
        int textArrayIndex = 0;
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            textArrayIndex++;
            // After index 3 it wraps to 0, so a full cycle of four strings takes two seconds.
            if (textArrayIndex >= _loadingStrings.Length)
            {
                textArrayIndex = 0;
            }

            LoadingText.text = _loadingStrings[textArrayIndex];
            yield return new WaitForEndOfFrame();
        }
    }
}
