using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[Serializable]
public class ConveyorBeltOptions
{
    // Seconds an item takes to move one station
    public float TransitionTime;
}

/// <summary>
/// A belt of stations indexed from 0: new items appear at 0 and land at 1, the last station is
/// ConveyorStationCount - 1, and index ConveyorStationCount is the point just off the belt.
/// </summary>
public class ConveyorBelt : MonoBehaviour
{
    [SerializeField]
    public ConveyorBeltOptions Options;

    public List<ConveyorSlot> ConveyorStations;
    public int ConveyorStationCount;
    public RectTransform ItemContainer;
    public List<GameObject> ItemPrefabs;

    public List<ConveyorItem> ActiveConveyorItems;
    public bool IsMoving;
    public Dictionary<EItemTypes, GameObject> ItemTypeDictionary;

    protected MaterialAttributes _matAttributes;
    protected int _itemCount;
    protected int _activeItems;

    public virtual void Awake()
    {
        _matAttributes = GetComponent<MaterialAttributes>();
        ActiveConveyorItems = new List<ConveyorItem>();
        ItemTypeDictionary = ItemPrefabs.ToDictionary(prefab => prefab.GetComponent<ConveyorItem>().ItemType);
    }

    /// <summary>
    /// Spawns the item at station 0. Returns null where the belt has no prefab of that type.
    /// </summary>
    public virtual ConveyorItem AddItemToBelt(EItemTypes itemType)
    {
        GameObject prefab;
        if (!ItemTypeDictionary.TryGetValue(itemType, out prefab)) return null;

        var item = TrashMan.spawn(prefab, Vector3.zero, Quaternion.identity).GetComponent<ConveyorItem>();
        item.transform.SetParent(ItemContainer, false);
        item.ConveyorRect.anchoredPosition = ConveyorStations[0].SlotRectTransform.anchoredPosition;
        item.ConveyorPosition = 0;
        item.Belt = this;

        _itemCount++;
        _activeItems++;
        ActiveConveyorItems.Add(item);
        return item;
    }

    public void MoveConveyorForItem(ConveyorItem item)
    {
        StartCoroutine(MoveItem(item));
    }

    public virtual void MoveConveyor()
    {
        foreach (var item in ActiveConveyorItems.ToList())
        {
            MoveConveyorForItem(item);
        }
    }

    /// <summary>
    /// Moves the item one station on; a machine there takes it, and the point off the belt removes it.
    /// </summary>
    public virtual IEnumerator MoveItem(ConveyorItem item)
    {
        IsMoving = true;
        return MoveItem(item, ConveyorStations[item.ConveyorPosition + 1].SlotRectTransform, () => ArriveAtNextStation(item));
    }

    /// <summary>
    /// Lerps the item to the target's position over TransitionTime, then calls onArrived.
    /// </summary>
    public IEnumerator MoveItem(ConveyorItem item, RectTransform target, Action onArrived)
    {
        float i = 0.0f;
        float rate = 1.0f / Options.TransitionTime;
        Vector3 from = item.transform.position;

        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            item.transform.position = Vector3.Lerp(from, target.position, i);
            yield return null;
        }

        onArrived();
    }

    private void ArriveAtNextStation(ConveyorItem item)
    {
        item.IncrementConveyorPosition();
        IsMoving = false;

        var newSlot = ConveyorStations[item.ConveyorPosition];
        if (newSlot.Machine != null)
        {
            newSlot.Machine.FillSlot(item);
            RemoveActiveItem(item, true);
        }

        if (item.ConveyorPosition == ConveyorStationCount)
            CheckForRemoval();
    }

    /// <summary>
    /// False when the next station's machine has no empty slot.
    /// </summary>
    public virtual bool ConveyorCanMove(ConveyorItem itemToCheck)
    {
        var nextStation = ConveyorStations[itemToCheck.ConveyorPosition + 1];
        return nextStation.Machine == null || nextStation.Machine.HasEmptySlot;
    }

    /// <summary>
    /// The item just off the end of the belt, or null.
    /// </summary>
    public virtual ConveyorItem CheckForRemoval()
    {
        return ActiveConveyorItems.FirstOrDefault(item => item.ConveyorPosition == ConveyorStationCount);
    }

    public void RemoveActiveItem(ConveyorItem item, bool despawn)
    {
        if (ActiveConveyorItems.Remove(item)) _activeItems--;
        if (despawn) TrashMan.despawn(item.gameObject);
    }
}
