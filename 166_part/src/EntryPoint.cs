/*
 * Exposes one method that returns the constant string "0" on every call.
 */
using System.ComponentModel.Composition;

public static class EntryPoint
{
    public static string GetRootStub() => "0";
}
