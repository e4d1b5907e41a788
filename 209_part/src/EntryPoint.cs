public static class EntryPoint
{
  /// <summary>
  /// Always returns the constant "0"; nothing is read or computed.
  /// </summary>
  public static string GetRootStub()
  {
    return "0";
  }
}
