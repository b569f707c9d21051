/*
 * Sets the button's child text to the shared yes label on Awake and passes every click on to
 * OnButtonPress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class YesButton : MonoBehaviour
{

    public UnityEvent OnButtonPress;

    private Button _theButton;
    private Text _buttonText;

    public void Awake()
    {
        _theButton = GetComponent<Button>();
        _buttonText = GetComponentInChildren<Text>();

        _buttonText.text = Strings.Buttons.YesButton;

        _theButton.onClick.AddListener(OnButtonPress.Invoke);
    }
}
