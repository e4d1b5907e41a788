/*
 * Exposes one static method that always returns the string "0".
 */
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
public static class EntryPoint
{
    public static string GetRootStub() { return "0"; }
}
