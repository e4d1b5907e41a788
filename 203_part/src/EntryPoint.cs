/*
 * Exposes a fixed root stub identifier, the string "0".
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
