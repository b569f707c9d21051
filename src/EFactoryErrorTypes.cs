/// <summary>
/// The factory mistakes that the incorrect-action popup explains.
/// </summary>
public enum EFactoryErrorTypes
{
    BlockedCardboard,
    BlockedMetal,
    BlockedCuttingMachine,
    BlockedFittingMachine,
    BlockedPackagingMachine,
    TooMuchCardboard
}
