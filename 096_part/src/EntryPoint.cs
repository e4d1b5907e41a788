public static class EntryPoint {
    /// <summary>
    /// The root key is a constant, so every caller gets "0".
    /// </summary>
    public static string GetRootStub() {
        return "0";
    }
}
