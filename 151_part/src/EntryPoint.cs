/// <summary>
/// GetRootStub returns the constant string "0" on every call, with no state.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
