/// <summary>
/// Placeholder: this screen is not built yet.
/// </summary>
public static class OfficeScreen
{
    public static void Build()
    {
        throw new System.NotImplementedException();
    }
}
