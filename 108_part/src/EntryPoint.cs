/// <summary>
/// Exposes the root identifier "0", the same value CachingStub0.GetCatalogIdentifier returns.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
