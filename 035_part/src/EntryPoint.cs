/// <summary>
/// Provides one static accessor, GetRootStub, which always returns the string "0".
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
