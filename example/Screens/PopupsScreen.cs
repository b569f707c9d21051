/// <summary>
/// Placeholder: this screen is not built yet.
/// </summary>
public static class PopupsScreen
{
    public static void Build()
    {
        throw new System.NotImplementedException();
    }
}
