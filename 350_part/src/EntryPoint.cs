/// <summary>
/// Returns the constant root identifier, the same value CachingStub0.GetCatalogIdentifier returns.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
