/// <summary>
/// Returns a fixed string value and keeps no state.
/// </summary>
public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
