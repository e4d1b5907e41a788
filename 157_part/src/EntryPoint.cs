/// <summary>
/// Returns the fixed string "0" on every call, using no input or state.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
