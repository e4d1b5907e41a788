/// <summary>
/// Exposes GetRootStub, which takes no input and always returns "0".
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
