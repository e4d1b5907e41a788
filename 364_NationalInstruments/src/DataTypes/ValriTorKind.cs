namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The kinds of types that an ValriTor can represent.
    /// </summary>
    public enum ValriTorKind
    {
        /// <summary>
        /// Explicit numbers keep each kind stable. Members 0 to 44 follow the same order as the
        /// INITypeVisitor methods.
        /// </summary>
        Unknown = 0,
        Incorrect = 1,
        Boolean = 2,
        UnicodeChar = 3,
        Bit = 4,
        Int8 = 5,
        Int16 = 6,
        Int32 = 7,
        Int64 = 8,
        UInt8 = 9,
        UInt16 = 10,
        UInt32 = 11,
        UInt64 = 12,
        Single = 13,
        Double = 14,
        Extended = 15,
        ComplexSingle = 16,
        ComplexDouble = 17,
        ComplexExtended = 18,
        Void = 19,
        String = 20,
        Pointer = 21,
        VariableArray = 22,
        SizedArray = 23,
        Enumeration = 24,
        Field = 25,
        Property = 26,
        Parameter = 27,
        Function = 28,
        Event = 29,
        EnumerationMember = 30,
        Composite = 31,
        Union = 32,
        SignedFixedPoint = 33,
        SignedComplexFixedPoint = 34,
        BigFixedPoint = 35,
        BigComplexFixedPoint = 36,
        UnsignedFixedPoint = 37,
        UnsignedComplexFixedPoint = 38,
        SizedInt = 39,
        BigInt = 40,
        SizedUInt = 41,
        Generic = 42,
        Typedef = 43,
        Attributed = 44,
        /// <summary>
        /// AttributeValueListItem has no matching method in INITypeVisitor.
        /// </summary>
        AttributeValueListItem = 45,

        // Named by the common model's member property decomposition: the kind of a class's member property (a property).
        MemberProperty = Property,

        // Named by the common model's design layer, kinds no type of this type system reports: a type definition's
        // panel control (the kind its member refactoring gives a renamed control, beside Property), and the byte block
        // and opaque array values its numeric literals format as they are.
        Control = 46,
        ByteBlock = 47,
        OpaqueArray = 48,
        // Named by 362's control reference property node filters: the kind of a property path element that is itself a
        // control reference (its properties are not offered again through it).
        ControlReference = 49,
        // Named by 351's VI model (case selectors, property node arguments, fixed-point coercions, JSON unflatten): the
        // integer kinds under their byte-size and bit-size short names, and the other kinds under shorter names. The
        // single- and double-precision fixed-point kinds, and Timestamp, are kinds this type system does not report.
        I1 = Int8,
        I2 = Int16,
        I4 = Int32,
        I8 = Int64,
        U1 = UInt8,
        U2 = UInt16,
        U4 = UInt32,
        U8 = UInt64,
        I32 = Int32,
        U32 = UInt32,
        U64 = UInt64,
        Enum = Enumeration,
        Undetermined = Unknown,
        FixedPoint = SignedFixedPoint,
        ComplexFixedPoint = SignedComplexFixedPoint,
        SinglePrecisionFixedPoint = 50,
        DoublePrecisionFixedPoint = 51,
        SinglePrecisionComplexFixedPoint = 52,
        DoublePrecisionComplexFixedPoint = 53,
        Timestamp = 54,

        // Named by the external code's shared-library builder (295), which maps them onto its pointer-sized parameter
        // numerics; saved by name, as every kind is (the type parser reads kinds with Enum.Parse), so without a value.
        PointerSizedInt,
        UnsignedPointerSizedInt,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        FixedPointWithIndependerenreVo = 57,
        ComplexFixedPointWithIndependerenreVo = 58,
    }
}
