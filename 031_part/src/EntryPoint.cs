/// <summary>
/// Holds GetRootStub, which always returns the fixed string "0".
/// </summary>
public static class EntryPoint {
    public static string GetRootStub() {
        return "0";
    }
}
