/*
 * Handles the metal belt. New items take lengths from the attribute pool in turn. A MoveItem
 * coroutine slides an item one station and hands it to any machine there; an item reaching the
 * second-to-last station is pushed off the end. Machines return their output through
 * ReaddItemToBelt. CheckForRemoval scores the final item in the skip and despawns it. IsMoving
 * stays true during each slide.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class LowerConveyorBelt : ConveyorBelt
{
    public ItemSkip PackagedItemSkip;

    // The anchor position that the re-added item should start at
    private Vector2 _readdItemPos = new Vector2(125, 15);

    public override void Awake()
    {
        base.Awake();
    }

    public override ConveyorItem AddItemToBelt(EItemTypes itemType)
    {
        var itemToAdd = base.AddItemToBelt(itemType);
        // A null result means the base refused the item.
        if (itemToAdd == null) return null;

        // Once _itemCount reaches the pool size, 100 by default, it restarts at 0, so ids and
        // lengths cycle through the pool.
        if (_itemCount >= _matAttributes.LengthPool.Length)
            _itemCount = 0;

        itemToAdd.ItemId = _itemCount;

        itemToAdd.InitMaterial(_matAttributes.LengthPool[_itemCount]);
        MoveConveyorForItem(itemToAdd);
        // Callers always get null, even when the item was added.
        return null;
    }

    public override IEnumerator MoveItem(ConveyorItem item)
    {
        float i = 0.0f;
        // Progress grows by deltaTime times rate. With TransitionTime 0.5 the slide takes about
        // half a second, and Lerp clamps any overshoot past 1 to the target.
        float rate = 1.0f/Options.TransitionTime;
        Vector2 from = item.ConveyorRect.anchoredPosition;
        Vector2 to = ConveyorStations[item.ConveyorPosition + 1].SlotRectTransform.anchoredPosition;

        IsMoving = true;

        while (i < 1.0f)
        {
            i += Time.deltaTime*rate;
            item.ConveyorRect.anchoredPosition = Vector2.Lerp(from, to, i);
            yield return null;
        }

        // The position advances only after the slide ends.
        item.IncrementConveyorPosition();

        IsMoving = false;

        var newSlot = ConveyorStations[item.ConveyorPosition];

        // A machine at the new station takes the item, and the item leaves the active list.
        if (newSlot.Machine != null)
        {
            // Spawn material for row next to the machine since it's about to be used
            newSlot.Machine.FillSlot(item);
            RemoveActiveItem(item, true);
        }

        // At the second-to-last station, the overload moves the item one more station, to
        // ConveyorStationCount.
        if (item.ConveyorPosition == ConveyorStationCount - 1)
        {
            StartCoroutine(MoveItem(item, 8));
        }
    }

    // Item movement just for the metal to be moved off the belt
    public IEnumerator MoveItem(ConveyorItem item, int conveyorPosition)
    {
        float i = 0.0f;
        float rate = 1.0f/Options.TransitionTime;
        Vector2 from = item.ConveyorRect.anchoredPosition;
        Vector2 to = ConveyorStations[item.ConveyorPosition + 1].SlotRectTransform.anchoredPosition;

        IsMoving = true;

        while (i < 1.0f)
        {
            i += Time.deltaTime*rate;
            item.ConveyorRect.anchoredPosition = Vector2.Lerp(from, to, i);
            yield return null;
        }

        item.IncrementConveyorPosition();

        IsMoving = false;

        var newSlot = ConveyorStations[item.ConveyorPosition];

        if (newSlot.Machine != null)
        {
            // Spawn material for row next to the machine since it's about to be used
            newSlot.Machine.FillSlot(item);
            RemoveActiveItem(item, true);
        }

        // Reaching ConveyorStationCount triggers removal into the skip.
        if (item.ConveyorPosition == ConveyorStationCount)
        {
            Debug.LogError("SHOULDREMOVE");
            CheckForRemoval();
        }
    }

    public void ReaddItemToBelt(int conveyorPos, EItemTypes itemProduced, int machineWeight, bool itemIsBroken)
    {
        var product = TrashMan.spawn(ItemTypeDictionary[itemProduced], Vector3.zero, Quaternion.identity);
        var item = product.GetComponent<ConveyorItem>();

        item.Belt = this;
        item.ItemIsBroken = itemIsBroken;
        item.ConveyorPosition = conveyorPos;
        item.transform.localScale = Vector3.one;
        // Parenting to the station first places the item at _readdItemPos relative to that
        // station. Reparenting with world position kept leaves it there inside the item container.
        item.transform.SetParent(ConveyorStations[item.ConveyorPosition].transform, false);
        item.ConveyorRect.localPosition = _readdItemPos;
        item.transform.SetParent(ItemContainer.transform, true);
        item.ItemWeight = machineWeight;

        // The count and the list are both updated so they stay in step.
        _activeItems += 1;
        ActiveConveyorItems.Add(item);
    }

    public override ConveyorItem CheckForRemoval()
    {
        Debug.LogError("Do lower removal");
        // Scores the item at the final position in the skip before removing and despawning it, and
        // always returns null.
        var itemToRemove = ActiveConveyorItems.FirstOrDefault(x => x.ConveyorPosition == ConveyorStationCount);

        Debug.LogError(string.Format("Adding item {0} to skip", itemToRemove.name));

        PackagedItemSkip.AddItemToSkip(itemToRemove);

        ActiveConveyorItems.Remove(itemToRemove);
        TrashMan.despawn(itemToRemove.gameObject);

        return null;
    }
}
