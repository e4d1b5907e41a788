/// <summary>
/// Returns the fixed string "0" from GetRootStub and computes nothing else.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
