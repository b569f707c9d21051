/*
 * Sets the button's child text to the shared close label on Awake and passes every click of the
 * button on to OnButtonPress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CloseButton : MonoBehaviour {

    public UnityEvent OnButtonPress;

    private Button _theButton;
    private Text _buttonText;

    public void Awake()
    {
        _theButton = GetComponent<Button>();
        _buttonText = GetComponentInChildren<Text>();

        _buttonText.text = Strings.Buttons.CloseButton;

        _theButton.onClick.AddListener(OnButtonPress.Invoke);
    }
}
