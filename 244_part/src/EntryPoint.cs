/// <summary>
/// Returns the constant string "0" on every call, reading no state or input.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
