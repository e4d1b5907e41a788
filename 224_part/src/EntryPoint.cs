/// <summary>
/// Exposes GetRootStub, which always returns the fixed string "0" and takes no input.
/// </summary>
public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
