/// <summary>
/// The one source of chance for the game's rules.
/// </summary>
public static class RandomNumberGenerator
{
    private static readonly System.Random _random = new System.Random();

    /// <summary>
    /// A whole number from min up to, but not including, max.
    /// </summary>
    public static int RequestRandomInt(int min, int max)
    {
        return _random.Next(min, max);
    }

    /// <summary>
    /// True with the given percent chance: always at 100, never at 0.
    /// </summary>
    public static bool RequestProbablityCheck(int percentage)
    {
        return _random.Next(0, 100) < percentage;
    }
}
