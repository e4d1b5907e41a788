/// <summary>
/// Holds a single method that returns the fixed string "0".
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
