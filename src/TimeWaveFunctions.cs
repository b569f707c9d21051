using UnityEngine;

/// <summary>
/// Easing curves that map linear progress onto a smoother one.
/// </summary>
public static class TimeWaveFunctions
{
    /// <summary>
    /// Sine ease-out: 0 at 0 and 1 at lerpTime, fast at first and slow at the end.
    /// </summary>
    public static float Sinerp(float currentTime, float lerpTime)
    {
        return Mathf.Sin(Mathf.Lerp(0f, 1f, currentTime / lerpTime) * Mathf.PI * 0.5f);
    }
}
