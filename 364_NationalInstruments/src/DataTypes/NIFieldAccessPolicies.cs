using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The accesses a field of a class allows.
    /// </summary>
    [Flags]
    public enum NIFieldAccessPolicies
    {
        None = 0,
        Read = 1,
        Write = 2,
        ReadWrite = Read | Write,
        Reset = 4,
        /// <summary>A field that is read and never set (a .NET readonly or const field).</summary>
        DoNotSet = Read | 8,
        /// <summary>A field that is read and set, but not reset (a writable .NET field).</summary>
        SetOnce = ReadWrite | 16,
    }
}
