/// <summary>
/// The popups that PopupManager can show by type.
/// </summary>
public enum EPopupTypes
{
    BrokenConveyorBelt,
    Scoring,
    IncorrectAction,
    Tutorial,
    Confirmation,
    ForceGoalSelection
}
