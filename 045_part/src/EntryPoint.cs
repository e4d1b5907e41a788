/// <summary>
/// Exposes one method that returns the constant string "0" on every call.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
