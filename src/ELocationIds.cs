/// <summary>
/// The places on the hotspot map.
/// </summary>
public enum ELocationIds
{
    LocationA,
    LocationB,
    LocationC,
    LocationD,
    LocationE,
    LocationF,
    LocationG,
    LocationH,
    LocationI,
    LocationJ
}
