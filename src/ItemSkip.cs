/*
 * Collects finished items from the lower belt. Each item raises OnBrokenItemFound if flagged
 * broken, always raises OnItemAddedToSkip, and is kept in FinishedItems. Its weight is added to a
 * running score, which is shown and logged to the DataManager under ApplicationMaster.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ItemSkip : MonoBehaviour
{
    public UnityEvent OnBrokenItemFound;
    public UnityEvent OnItemAddedToSkip;

    public List<ConveyorItem> FinishedItems;
    public Text SkipWeight;

    private ISeeYouModule3.DataManager _data;

    private int _skipWeight;

    private void Awake()
    {
        // Looks the object up by name, so ApplicationMaster must exist when this component wakes.
        _data = GameObject.Find("ApplicationMaster").GetComponentInChildren<ISeeYouModule3.DataManager>();
        FinishedItems = new List<ConveyorItem>();
    }

    public void AddItemToSkip(ConveyorItem item)
    {
        if (item.ItemIsBroken && OnBrokenItemFound != null)
        {
            OnBrokenItemFound.Invoke();
        }

        if (OnItemAddedToSkip != null) OnItemAddedToSkip.Invoke();

        FinishedItems.Add(item);

        CalculateSkipWeight(item.ItemWeight);
    }

    public void CalculateSkipWeight(int itemWeight)
    {
        _skipWeight += itemWeight;

        SkipWeight.text = string.Format("Score: {0}", _skipWeight);

        // Logs the running total, not the single weight: items of 6 then 9 log 6, then 15.
        _data.LogCompletedProductWeight(_skipWeight);
    }
}
