/*
 * Returns the fixed identifier "0", the same value GetCatalogIdentifier returns.
 */
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition;

public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
