using UnityEngine;

/// <summary>
/// Corner toward which the preview panel grows from its icon.
/// </summary>
public enum EExpandDirection
{
    UpLeft,
    UpRight,
    DownLeft,
    DownRight
}

/// <summary>
/// Per-hotspot settings edited in the inspector.
/// </summary>
[System.Serializable]
public class HotSpotOptions
{
    //Direction of where the info panel should expand
    public EExpandDirection ExpansionDirection;
    public Vector2 PreviewSize;
    public float ExpandTime;

    public HotSpotOptions() { }
}
