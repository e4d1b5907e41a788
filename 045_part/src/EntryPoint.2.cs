/*
 * Supplies one static method that returns the fixed string "0" on every call.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics.CodeAnalysis;

public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
