/// <summary>
/// Exposes one static method that always returns the constant string "0".
/// </summary>
public static class EntryPoint
{
   public static string GetRootStub()
   {
      return "0";
   }
}
