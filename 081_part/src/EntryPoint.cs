/*
 * GetRootStub holds no state and always returns the constant string "0".
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
public static class EntryPoint 
{
    public static string GetRootStub()
    {
        return "0";
    }
}
