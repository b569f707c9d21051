/// <summary>
/// Placeholder: this screen is not built yet.
/// </summary>
public static class GoalsScreen
{
    public static void Build()
    {
        throw new System.NotImplementedException();
    }
}
