/*
 * Builds the quiz screen in code: an answer object under the Prefabs holder, then a question under
 * the Quiz root with a toggle group, its prompt, four answer strings, a choices area and a confirm
 * button wired to ConfirmSelection. The root is switched on only after everything is attached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A multiple-choice question: one toggle per answer, made from the answer prefab, and a confirm
/// button.
/// </summary>
public static class QuizScreen
{
    public static void Build()
    {
        var root = Scene.Root("Quiz");
        var prefabs = Scene.Holder("Prefabs");

        // This sits under the Prefabs holder, not the Quiz root, so it is the template assigned as
        // AnswerPrefab below.
        var answer = Scene.Add<MultipleChoiceAnswer>("Answer", prefabs);
        answer.gameObject.AddComponent<Toggle>();
        Scene.Text("AnswerText", answer.gameObject);

        var question = Scene.Add<MultipleChoiceQuestion>("Question", root);
        question.gameObject.AddComponent<ToggleGroup>();
        question.QuestionText = Scene.Text("QuestionText", question.gameObject);
        question.QuestionText.text = "Who should you tell first about a safety hazard?";
        question.AnswerPrefab = answer.gameObject;
        question.ChoiceRectTransform = Scene.Rect(Scene.Add("Choices", question.gameObject));
        question.QuestionAnswers = new List<string> { "Nobody", "Your line manager", "A customer", "The press" };
        Scene.Button("Confirm", question.gameObject, question.ConfirmSelection);

        root.SetActive(true);
    }
}
