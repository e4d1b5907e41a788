/// <summary>
/// Holds one static method whose result is always the constant string "0".
/// </summary>
public static class EntryPoint
{
  public static string GetRootStub()
  {
    return "0";
  }
}
