/*
 * Sets the button's child text to the shared continue label on Awake and passes every click of the
 * button on to OnButtonPress.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ContinueButton : MonoBehaviour {

    public UnityEvent OnButtonPress;

    private Button _theButton;
    private Text _buttonText;

	public void Awake()
	{
	    _theButton = GetComponent<Button>();
        _buttonText = GetComponentInChildren<Text>();

        _buttonText.text = Strings.Buttons.ContinueButton;

        _theButton.onClick.AddListener(OnButtonPress.Invoke);
    }
}
