/*
 * Exposes one static method that returns a fixed root string and needs no state or input.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Diagnostics.CodeAnalysis;

public static class EntryPoint
{
    public static global::System.String GetRootStub()
    {
        return "0";
    }
}
