/*
 * Lets the player drag a goal phrase into a slot or back to its home position, with hover and drag
 * visuals. Dragging starts by leaving any slot and handing control to the activity manager as its
 * SelectedPhrase. When the drag ends, the manager decides where the phrase lands. It then calls
 * back AssignToSlot or SetToBase, which re-parent the phrase and turn raycast blocking back on.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraggablePhrase : MonoBehaviour, IPointerEnterHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerExitHandler
{
    public GoalDefinitionActivity ActivityManager;

    public RectTransform PhraseTransform;
    public Text PhraseText;
    public GoalDefinitionSlot ContainingSlot;

    public EGoalDefinitions GoalId;

    //outline and shadow effects
    public Outline HoverOutline;
    public Shadow DropShadow;

    //scale effects
    public float ExpandTime;
    public float SizeMultiplier;
    private Vector3 _basePos;
    private Vector3 _startPos;
    private Vector2 _startSize;
    private Vector2 _endSize;

    private CanvasGroup _canvasGroup;

    public void Awake()
    {
        PhraseTransform = GetComponent<RectTransform>();
        _canvasGroup = GetComponent<CanvasGroup>();
        // The home position is captured once here and restored by SetToBase, so it is the layout
        // position the phrase has at Awake.
        _basePos = PhraseTransform.anchoredPosition;
        _startSize = PhraseTransform.sizeDelta;
    }

    public void InitPhrase(EGoalDefinitions goalId, string goalText)
    {
        GoalId = goalId;
        PhraseText.text = goalText;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Debug.LogError("DRAGGING");
        _startPos = transform.position;
        if (ContainingSlot != null)
        {
            // Only the slot's reference is cleared here; ContainingSlot itself stays set until
            // SetToBase resets it or AssignToSlot overwrites it when the drag ends.
            RemoveFromSlot();
        }
        ActivityManager.SelectedPhrase = this;
        // With raycasts off, the pointer passes through the dragged phrase, so the slot underneath
        // gets pointer enter/exit and can set HoveringOver, which the manager reads on drop.
        _canvasGroup.blocksRaycasts = false;
        // Passing true keeps the world position, so the phrase does not jump when it leaves its
        // slot or container.
        transform.SetParent(ActivityManager.transform, true);
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Puts the phrase's pivot at the pointer's screen position each drag event.
        transform.position = eventData.position;
        HoverOutline.enabled = false;
        DropShadow.enabled = true;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // Must run before anything else reads the drop result, because the manager re-parents the
        // phrase and restores raycasts during this call.
        ActivityManager.RequestEndpoint();
        DropShadow.enabled = false;
    }
    public void SetToBase()
    {
        _canvasGroup.blocksRaycasts = true;
        transform.SetParent(ActivityManager.PhraseContainer);
        ContainingSlot = null;
        PhraseTransform.anchoredPosition = _basePos;
    }

    public void AssignToSlot(GoalDefinitionSlot selectedSlot)
    {
        ContainingSlot = selectedSlot;
        PhraseTransform.SetParent(selectedSlot.Container);
        // Zero anchored position centres the phrase on the slot container's anchor.
        PhraseTransform.anchoredPosition = Vector2.zero;
        _canvasGroup.blocksRaycasts = true;
    }

    public void RemoveFromSlot()
    {
        ContainingSlot.PhraseInSlot = null;
    }

    //Scale
    System.Collections.IEnumerator Scale(Vector2 from, Vector2 to)
    {
        float i = 0f;
        // A rate of 1/ExpandTime makes i reach 1 after ExpandTime seconds; for 0.5 s at 60 fps, i
        // grows about 0.033 per frame, about 30 frames. Vector2.Lerp clamps, so overshooting 1
        // ends exactly at the target.
        float rate = 1f / ExpandTime;

        while (i < 1f)
        {
            i += Time.deltaTime * rate;
            PhraseTransform.sizeDelta = Vector2.Lerp(from, to, i);
            yield return new WaitForEndOfFrame();
        }
    }


    //Outline
    public void OnPointerEnter(PointerEventData eventData)
    {
        HoverOutline.enabled = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        HoverOutline.enabled = false;
    }
}
