/// <summary>
/// Returns the constant string "0" from one static method and holds no state.
/// </summary>
public static class EntryPoint
{
	public static string GetRootStub()
	{
		return "0";
	}
}
