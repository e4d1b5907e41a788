using System;

namespace NationalInstruments.LabVIEW.VI.SourceModel.PropertyEditing
{
    /// <summary>
    /// Defines representations for numeric types.
    /// </summary>
    public enum NumericRepresentation
    {
        /// <summary>I8 type of representation of numerics.</summary>
        I8,
        /// <summary>I16 type of representation of numerics.</summary>
        I16,
        /// <summary>I32 type of representation of numerics.</summary>
        I32,
        /// <summary>I64 type of representation of numerics.</summary>
        I64,
        /// <summary>U8 type of representation of numerics.</summary>
        U8,
        /// <summary>U16 type of representation of numerics.</summary>
        U16,
        /// <summary>U32 type of representation of numerics.</summary>
        U32,
        /// <summary>U64 type of representation of numerics.</summary>
        U64,
        /// <summary>Single type of representation of numerics.</summary>
        Single,
        /// <summary>Double type of representation of numerics.</summary>
        Double,
    }
}
