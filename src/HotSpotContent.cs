/*
 * On Awake, fills the title and body texts with the preview strings stored for LocationId; that id
 * must have an entry in MapHotSpotContent.
 */
using UnityEngine;
using UnityEngine.UI;

using Strings;

public class HotSpotContent : MonoBehaviour {

    public ELocationIds LocationId;
    public Text Title;
    public Text Body;

    public void Awake()
    {
        Title.text = MapHotSpotContent.HotSpotContent[LocationId].PreviewTitle;
        Body.text = MapHotSpotContent.HotSpotContent[LocationId].PreviewContent;
    }
}
