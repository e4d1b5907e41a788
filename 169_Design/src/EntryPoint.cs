/// <summary>
/// Returns the same fixed string "0" on every call; it takes no input and reads no state.
/// </summary>
public static class EntryPoint
{
  public static string GetRootStub() { return "0"; }
}
