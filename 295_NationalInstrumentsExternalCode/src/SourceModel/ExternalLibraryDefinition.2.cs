namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Binding keywords used by external libraries and their entry points.
    /// </summary>
    public static class ExternalLibraryBindingKeywords
    {
        /// <summary>
        /// Keyword for palette support of an external library.
        /// </summary>
        public const string LibraryPaletteSupport = "ExternalLibraryPaletteSupport";

        /// <summary>
        /// Keyword for palette support of an external entry point.
        /// </summary>
        public const string EntryPointPaletteSupport = "ExternalEntryPointPaletteSupport";
    }

    /// <summary>
    /// Enum representing Parameter data type.
    /// </summary>
    public enum ParameterDataTypeCategory
    {
        /// <summary>
        /// Parameter of this type represents void.
        /// </summary>
        Void,
        
        /// <summary>
        /// Parameter of this type represents a numeric type.
        /// </summary>
        Numeric,

        /// <summary>
        /// Parameter of this type represents a boolean type.
        /// </summary>
        Boolean,

        /// <summary>
        /// Parameter of this type represents an array type.
        /// </summary>
        Array,

        /// <summary>
        /// Parameter of this type represents a string type.
        /// </summary>
        String,

        /// <summary>
        /// Parameter of this type represents a path type.
        /// </summary>
        Path,

        /// <summary>
        /// Parameter of this type represents a waveform type.
        /// </summary>
        Waveform,

        /// <summary>
        /// Parameter of this type represents a digital waveform type.
        /// </summary>
        DigitalWaveform,

        /// <summary>
        /// Parameter of this type represents an Adapt to Type type.
        /// </summary>
        AdaptToType,

        /// <summary>
        /// Parameter of this type represents an instance data pointer resolution layer.
        /// </summary>
        InstanceDataPointer,

        /// <summary>
        /// Parameter of this type represents a refnum that is attributed to a .NET type
        /// </summary>
        UserDefinedRefnum
    }

    /// <summary>
    /// Enum representing Parameter data type.
    /// </summary>
    public enum ParameterNumericType
    {
        /// <summary>
        /// Numeric type Int8.
        /// </summary>
        Int8,

        /// <summary>
        /// Numeric type Int16.
        /// </summary>
        Int16,

        /// <summary>
        /// Numeric type Int32.
        /// </summary>
        Int32,

        /// <summary>
        /// Numeric type Int64.
        /// </summary>
        Int64,

        /// <summary>
        /// Numeric type UInt8.
        /// </summary>
        UInt8,

        /// <summary>
        /// Numeric type UInt16.
        /// </summary>
        UInt16,

        /// <summary>
        /// Numeric type UInt32.
        /// </summary>
        UInt32,

        /// <summary>
        /// Numeric type UInt64.
        /// </summary>
        UInt64,

        /// <summary>
        /// Numeric type Single.
        /// </summary>
        Single,

        /// <summary>
        /// Numeric type Double.
        /// </summary>
        Double,

        /// <summary>
        /// Numeric type CSingle.
        /// </summary>
        ComplexSingle,

        /// <summary>
        /// Numeric type CDouble.
        /// </summary>
        ComplexDouble,

        /// <summary>
        /// Numeric type CExtended.
        /// </summary>
        ComplexExtended,
        
        /// <summary>
        /// Native Pointer-sized signed integer
        /// </summary>
        PointerSizedInt,
        
        /// <summary>
        /// Native Pointer-sized unsigned integer
        /// </summary>
        UnsignedPointerSizedInt
    }

    /// <summary>
    /// Enum that represents numeric passing mode
    /// </summary>
    public enum ParameterNumericPassingMode
    {
        /// <summary>
        /// Numeric passing by value
        /// </summary>
        Value,

        /// <summary>
        /// Numeric passing by pointer to value
        /// </summary>
        PointerToValue
    }

    /// <summary>
    /// Enum that represents refnum passing mode
    /// </summary>
    public enum ParameterRefnumPassingMode
    {
        /// <summary>
        /// Refnum passed as refnum object
        /// </summary>
        RefnumObject,

        /// <summary>
        /// Refnum passed by name
        /// </summary>
        Name,

        /// <summary>
        /// Refnum passed as session
        /// </summary>
        Session
    }

    /// <summary>
    /// Enum that represents boolean type
    /// </summary>
    public enum ParameterBooleanType
    {
        /// <summary>
        /// Represents boolean as 8-bit boolean
        /// </summary>
        LVBoolean,

        /// <summary>
        /// Represents boolean as 16-bit boolean
        /// </summary>
        LVBooleanU16,

        /// <summary>
        /// Represents boolean as 32-bit unsigned integer
        /// </summary>
        UInt32
    }

    /// <summary>
    /// Enum that represents array format
    /// </summary>
    public enum ParameterArrayFormat
    {
        /// <summary>
        /// Represents array as array data pointer
        /// </summary>
        ArrayDataPtr,

        /// <summary>
        /// Represents array as array handle
        /// </summary>
        ArrayHandle,

        /// <summary>
        /// Represents array as array handle pointer
        /// </summary>
        ArrayHandlePtr
    }

    /// <summary>
    /// Enum that represents Adapt to Type data format
    /// </summary>
    public enum ParameterAdaptToTypeFormat
    {
        /// <summary>
        /// Represents data as handles by value
        /// </summary>
        HandlesByValue,

        /// <summary>
        /// Represents data as pointers to handles
        /// </summary>
        PointersToHandles,

        /// <summary>
        /// Represents data as array data pointer
        /// </summary>
        ArrayDataPtr,

        /// <summary>
        /// Represents data as interface to data
        /// </summary>
        InterfaceToData,

        /// <summary>
        /// Named by the conversion's shared library parameter types (133): adapt to a generic array, a generic type
        /// or a pointer to a generic type; the numbers are not in the tree (the next free values).
        /// </summary>
        AdaptToGenericArrayType,
        AdaptToGenericType,
        AdaptToGenericPointerType
    }

    /// <summary>
    /// Enum that represents  string type
    /// </summary>
    public enum ParameterStringType
    {
        /// <summary>
        /// Represents string type as C string pointer
        /// </summary>
        CStringPtr,

        /// <summary>
        /// Represents string type plain pascal string
        /// </summary>
        PStringPtr,

        /// <summary>
        /// Represents string type pascal handle string
        /// </summary>
        StringHandle,

        /// <summary>
        /// Represents string type as pascal handle pointer
        /// </summary>
        StringHandlePtr
    }

    /// <summary>
    /// Enum that represents  Path type
    /// </summary>
    public enum ParameterPathType
    {
        /// <summary>
        /// Represents C string path type
        /// </summary>
        CStringPtr,

        /// <summary>
        /// Respresents path object
        /// </summary>
        Path,

        /// <summary>
        /// Represents path as path pointer
        /// </summary>
        PathPtr
    }

    /// <summary>
    /// Enum that represents  Waveform type
    /// </summary>
    public enum ParameterWaveformType
    {
        /// <summary>
        /// Enum value indicating Int8 Waveform Format
        /// </summary>
        Int8,
        /// <summary>
        /// Enum value indicating Int16 Waveform Format
        /// </summary>
        Int16,
        /// <summary>
        /// Enum value indicating Int32 Waveform Format
        /// </summary>
        Int32,
        /// <summary>
        /// Enum value indicating Int64 Waveform Format
        /// </summary>
        Int64,
        /// <summary>
        /// Enum value indicating UInt8 Waveform Format
        /// </summary>
        UInt8,
        /// <summary>
        /// Enum vaLue indicating UInt16 Waveform Format
        /// </summary>
        UInt16,
        /// <summary>
        /// Enum value indicating UInt32 Waveform Format
        /// </summary>
        UInt32,
        /// <summary>
        /// Enum value indicating UInt64 Waveform Format
        /// </summary>
        UInt64,
        /// <summary>
        /// Enum value indicating Single Waveform Format
        /// </summary>
        Single,
        /// <summary>
        /// Enum value indicating Double Waveform Format
        /// </summary>
        Double,
        /// <summary>
        /// Enum value indicating ComplexSingle Waveform Format
        /// </summary>
        ComplexSingle,
        /// <summary>
        /// Enum value indicating ComplexDouble Waveform Format
        /// </summary>
        ComplexDouble,
    }

    /// <summary>
    /// implementations of this interface are required to ensure that when a required attribute is deleted,
    /// an ExternalLibraryMoc is properly initialized afterwards
    /// </summary>
    internal interface IDotNetEntryPointModelInitialization
    {
        /// <summary>
        /// bool indicated whether the IDotNetEntryPointModelInitialization is already initialized
        /// </summary>
        bool IsInitialized { get; }

        /// <summary>
        /// bool indicating whether ExternalLibraryMoc has already been marked for deletion
        /// </summary>
        bool IsMarkedForDelete { set; get; }
        
        /// <summary>
        /// This method ensures the required attributes are created.
        /// </summary>
        void Initialize();
    }
}
