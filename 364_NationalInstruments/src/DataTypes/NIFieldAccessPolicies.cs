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
    }
}
