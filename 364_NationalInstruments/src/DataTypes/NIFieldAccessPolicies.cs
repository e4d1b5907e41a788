using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The accesses a field of a class allows (and the actions of a property node). The compiler's files name some
    /// accesses more than one way; each such name stands for the access it is set equal to.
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
        /// <summary>Another name of <see cref="Read"/> (a property's getter).</summary>
        Get = Read,
        /// <summary>Another name of <see cref="Write"/> (a property's setter).</summary>
        Set = Write,
        /// <summary>Another name of <see cref="Read"/>.</summary>
        ReadOnly = Read,
        /// <summary>Another name of <see cref="Write"/>.</summary>
        WriteOnly = Write,
        /// <summary>Another name of <see cref="ReadWrite"/>.</summary>
        Both = ReadWrite,
        /// <summary>The member is invoked (a method a property node launches).</summary>
        Launch = 32,
        /// <summary>A bundle's write of a cluster's fields (the cluster it writes comes in on its instance terminal).</summary>
        WriteCreatingIf0 = Write,
        // Named by the common model's member property decomposition: an assignment (a write), beside Get.
        Assign = Write,
        // Named by 351's waveform replace-array-subset node: the DFIR get and set of a field.
        DFIR_GetVal = Get,
        DFIR_SetVal = Set,
    }
}
