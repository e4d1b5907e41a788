/// <summary>
/// Returns the constant string "0" on every call, with no inputs or state.
/// </summary>
public static class EntryPoint {
	public static string GetRootStub() {
		return "0";
	}
}
