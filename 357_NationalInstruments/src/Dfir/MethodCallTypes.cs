/*
 * Flag set of method call kinds; the values combine by bitwise OR.
 */
using System;

namespace NationalInstruments.Dfir
{
    [Flags]
    public enum MethodCallTypes
    {
        None = 0,
        CallLibraryFunctionNode = 1,
        CallByReference = 2,
    }
}
