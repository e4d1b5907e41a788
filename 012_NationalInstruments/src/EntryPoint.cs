/*
 * Exposes one static method that returns the fixed string "0", taking no input and keeping no
 * state.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using Tuple = System.Tuple;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
public static class EntryPoint
{
    public static string GetRootStub()
    {
        return "0";
    }
}
