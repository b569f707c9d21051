/// <summary>
/// The office's rooms that the office map can visit.
/// </summary>
public enum EOfficeLocations
{
    Reception,
    MeetingRoom,
    ManagersOffice,
    BreakRoom
}
