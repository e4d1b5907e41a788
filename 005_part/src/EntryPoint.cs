/// <summary>
/// This file was generated as part of the MEF caching feature.
/// </summary>
public static class EntryPoint
{
    /// <summary>
    /// Loading the cache begins at the stub this method names.
    /// </summary>
    public static string GetRootStub()
    {
        return "0";
    }
}
