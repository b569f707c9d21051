/*
 * Sets the color of the Graphic on this object to one of a list of colors, chosen by index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SetGraphicColor : MonoBehaviour
{
    public List<Color> AvailableColors;

    public Graphic GraphicToSet
    {
        get
        {
            // Looked up on every access, not cached.
            return GetComponent<Graphic>();
        }
    }

    public void SetColor(int colorId)
    {
        // colorId must be a valid index into AvailableColors; otherwise the list throws
        // ArgumentOutOfRangeException.
        GraphicToSet.color = AvailableColors[colorId];
    }
}
