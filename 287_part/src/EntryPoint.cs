/// <summary>
/// Returns the constant string "0" whenever GetRootStub is called.
/// </summary>
public static class EntryPoint
{
     public static string GetRootStub()
     {
         return "0";
     }
}
