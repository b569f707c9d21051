/*
 * Builds a multiple-choice question at Awake by creating one answer object per string in
 * QuestionAnswers. Each answer is labelled with its text, joined to this object's ToggleGroup and
 * parented under ChoiceRectTransform. ConfirmSelection finds the toggled answer and stores its
 * position in QuestionAnswers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class MultipleChoiceQuestion : MonoBehaviour {
    public Text QuestionText;
    public ToggleGroup QuestionToggleGroup{
        get { return GetComponent<ToggleGroup>(); }
    }

    public int SelectedAnswerIndex;

    //Might be a better way to do this.
    public GameObject AnswerPrefab;
    public RectTransform ChoiceRectTransform;

    public List<string> QuestionAnswers;

    private List<MultipleChoiceAnswer> _possibleAnswers;

    public void Awake() {
        InitQuestionAnswers();
    }

    private void InitQuestionAnswers() {
        _possibleAnswers = new List<MultipleChoiceAnswer>();

        foreach (string text in QuestionAnswers) {
            GameObject newAnswerObject = GameObject.Instantiate(AnswerPrefab, Vector3.zero, Quaternion.identity);
            MultipleChoiceAnswer newAnswer = newAnswerObject.GetComponent<MultipleChoiceAnswer>();
            
            //Set text
            newAnswer.AnswerText.text = text;
            //Set Toggle Group
            newAnswer.ChoiceToggle.group = QuestionToggleGroup;
            //Set Transform
            newAnswer.transform.SetParent(ChoiceRectTransform, false);
            //Add to list
            _possibleAnswers.Add(newAnswer);
        }
    }

    public void ConfirmSelection() {
        MultipleChoiceAnswer selectedAnswer = _possibleAnswers.FirstOrDefault((answer) => { return answer.ChoiceToggle.isOn; });
        // The index is found by matching the label text, so if two answers share the same string,
        // the earlier one's index is stored.
        SelectedAnswerIndex = QuestionAnswers.IndexOf(selectedAnswer.AnswerText.text);
        Debug.LogError(String.Format("Selected answer is {0}", selectedAnswer.AnswerText.text));
    }
}
