/*
 * Exposes only GetRootStub, which returns "0", the same string as
 * CachingStub0.GetCatalogIdentifier.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;

public static class EntryPoint
{
    public static string GetRootStub() { return "0"; }
}
