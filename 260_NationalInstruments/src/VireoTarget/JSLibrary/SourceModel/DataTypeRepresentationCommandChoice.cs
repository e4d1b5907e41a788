namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// Identifies the data type representation displayed by the Select Data Type Representation Node
    /// </summary>
    public enum DataTypeRepresentationCommandChoice
    {
        /// <summary>An 8 bit signed integer</summary>
        Int8,
        /// <summary>A 16 bit signed integer</summary>
        Int16,
        /// <summary>A 32 bit signed integer</summary>
        Int32,
        /// <summary>An 8 bit unsigned integer</summary>
        UInt8,
        /// <summary>A 16 bit unsigned integer</summary>
        UInt16,
        /// <summary>An 32 bit unsigned integer</summary>
        UInt32,
        /// <summary>A 32 bit floating point number</summary>
        Single,
        /// <summary>A 64 bit floating point number</summary>
        Double,
        /// <summary>A string</summary>
        String,
        /// <summary>A boolean</summary>
        Boolean,
        /// <summary>An 8 bit signed integer 1D array</summary>
        Int8Array1D,
        /// <summary>A 16 bit signed integer 1D array</summary>
        Int16Array1D,
        /// <summary>A 32 bit signed integer 1D array</summary>
        Int32Array1D,
        /// <summary>An 8 bit unsigned integer 1D array</summary>
        UInt8Array1D,
        /// <summary> A 16 bit unsigned integer 1D array</summary>
        UInt16Array1D,
        /// <summary>An 32 bit unsigned integer 1D array</summary>
        UInt32Array1D,
        /// <summary>A 32 bit floating point 1D array</summary>
        SingleArray1D,
        /// <summary>A 64 bit floating point 1D array</summary>
        DoubleArray1D,
        /// <summary>An undefined value</summary>
        Undefined
    }
}
