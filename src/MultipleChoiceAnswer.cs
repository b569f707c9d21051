/*
 * Exposes the Toggle on an answer object and the first Text in its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultipleChoiceAnswer : MonoBehaviour {

    public Toggle ChoiceToggle {
        get { return GetComponent<Toggle>(); }
    }

    public Text AnswerText {
        get { return GetComponentInChildren<Text>(); }
    }
}
