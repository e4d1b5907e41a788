/// <summary>
/// Returns the constant "0", the same string GetCatalogIdentifier returns.
/// </summary>
public static class EntryPoint
{
	public static string GetRootStub() => "0";
}
