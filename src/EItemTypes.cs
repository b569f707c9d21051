/// <summary>
/// What an item on a belt is, from raw material to the packaged product.
/// </summary>
public enum EItemTypes
{
    RawMaterialCardboard,
    RawMaterialMetal,
    RawMaterialBrokenMetal,
    RefinedMaterial,
    FittedMaterial,
    PackagedMaterial
}
