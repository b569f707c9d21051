/// <summary>
/// The goal statements that the goal definition activity offers.
/// </summary>
public enum EGoalDefinitions
{
    DefinitionA,
    DefinitionB,
    DefinitionC,
    DefinitionD,
    DefinitionE,
    DefinitionF,
    DefinitionG,
    DefinitionH,
    DefinitionI,
    DefinitionJ,
    DefinitionK,
    DefinitionL
}
