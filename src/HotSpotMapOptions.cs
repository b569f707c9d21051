/*
 * Holds the inspector settings for the map's main info panel: duration, target size, and the
 * easing choice that SetTimeStep turns into an interpolation factor.
 */
using UnityEngine;

[System.Serializable]
public class HotSpotMapOptions {

    public float ExpandTime;
    public Vector2 WindowSize;
    public EWaveFunction WaveFunction;

    public HotSpotMapOptions() { }

    public float SetTimeStep(float currentTime, float lerpTime)
    {
        // Each listed enum case calls TimeWaveFunctions.Sinerp with the same arguments. HotSpotMap
        // calls this with lerpTime 1.0.
        switch (WaveFunction)
        {
            case EWaveFunction.Sinerp:
                return TimeWaveFunctions.Sinerp(currentTime, lerpTime);
            case EWaveFunction.Cosinerp:
                return TimeWaveFunctions.Sinerp(currentTime, lerpTime);
            case EWaveFunction.Exponetial:
                return TimeWaveFunctions.Sinerp(currentTime, lerpTime);
            case EWaveFunction.Smoothstep:
                return TimeWaveFunctions.Sinerp(currentTime, lerpTime);
            case EWaveFunction.Smootherstep:
                return TimeWaveFunctions.Sinerp(currentTime, lerpTime);
        }
        // Reached only for a value outside the listed cases, giving a factor of 0.
        return 0f;
    }
}
