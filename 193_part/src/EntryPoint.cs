/// <summary>
/// Returns the constant "0", matching CachingStub0.GetCatalogIdentifier.
/// </summary>
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
