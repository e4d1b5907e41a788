using System;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Lifetime storage classes of operands
    /// </summary>
    [Serializable]
    public enum StorageClass
    {
        /// <summary>
        /// The type is serializable, so reordering members changes the stored numeric values.
        /// </summary>
        None,
        Global,
        Local,
        Nested,
        Constant
    }
}
