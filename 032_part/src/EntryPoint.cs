/*
 * Exposes one static method, GetRootStub, which always returns the constant string "0".
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;

public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
