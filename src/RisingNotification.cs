using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating text that rises, fades, then returns itself to the pool.
/// </summary>
public class RisingNotification : MonoBehaviour
{
    public float TransitionTime;
    public Vector2 EndPosition;
    public Text WasteText { get { return GetComponent<Text>(); } }

    /// <summary>
    /// Reads the current position each access, so every frame's lerp starts from the last step and
    /// eases toward the end.
    /// </summary>
    private Vector2 _startPos { get { return WasteText.rectTransform.anchoredPosition; } }

    public void InitNotification(string notifcationText)
    {
        WasteText.text = notifcationText;

        StartCoroutine(LerpPositionAndAlpha());
    }

    private IEnumerator LerpPositionAndAlpha()
    {
        float i = 0.0f;
        float rate = 1.0f / TransitionTime;

        // A pooled notification keeps the alpha its last fade left, so it is made opaque again
        // first. The fade lasts 2 seconds whatever TransitionTime is, so the text may despawn
        // before it fully fades.
        WasteText.CrossFadeAlpha(1.0f, 0.0f, false);
        WasteText.CrossFadeAlpha(0.0f, 2, false);

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            WasteText.rectTransform.anchoredPosition = Vector2.Lerp(_startPos, EndPosition, i);
            yield return new WaitForEndOfFrame();
        }

        // Despawned rather than destroyed, so it can be reused by later notifications.
        TrashMan.despawn(gameObject);
    }
}
