/*
 * Sets the title label's text from the title-screen string once, at Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainTitle : MonoBehaviour
{
    public Text MainTitleText;

    public void Awake()
    {
        MainTitleText.text = Strings.TitleScreen.MainTitle;
    }
}
