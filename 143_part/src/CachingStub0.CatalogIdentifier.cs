public static partial class CachingStub0
{
    /// <summary>
    /// Always returns the constant "0" and reads no state, so every call gives the same identifier.
    /// </summary>
    public static string GetCatalogIdentifier()
    {
        return "0";
    }
}
