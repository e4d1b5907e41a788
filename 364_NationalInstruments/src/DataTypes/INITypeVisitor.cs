namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// An interface for a VnDataTypes visitor pattern to accept entities
    /// which visit the ValriTor object model.
    /// </summary>
    public interface INITypeVisitor
    {
        /// <summary>
        /// Called when visiting an unknwon ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUnknown(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an incorrect ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitIncorrect(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Boolean ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitBoolean(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UnicodeChar ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUnicodeChar(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Bit ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitBit(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Int8 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitInt8(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Int16 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitInt16(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Int32 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitInt32(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Int64 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitInt64(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UInt8 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUInt8(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UInt16 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUInt16(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UInt32 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUInt32(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UInt64 ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUInt64(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Single ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSingle(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Double ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitDouble(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Extended ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitExtended(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a ComplexSingle ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitComplexSingle(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a ComplexDouble ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitComplexDouble(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a ComplexExtended ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitComplexExtended(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Void ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitVoid(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a String ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitString(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Pointer ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitPointer(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a VariableArray ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitVariableArray(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a SizedArray ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSizedArray(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Enumeration ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitEnumeration(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Field ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitField(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Property ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitProperty(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Parameter ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitParameter(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Function ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitFunction(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an Event ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitEvent(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an EnumerationMember ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitEnumerationMember(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Composite ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitComposite(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Union ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUnion(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a SignedFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSignedFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a SignedComplexFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSignedComplexFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a BigFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitBigFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a BigComplexFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitBigComplexFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UnsignedFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUnsignedFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a UnsignedComplexFixedPoint ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitUnsignedComplexFixedPoint(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a SizedInt ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSizedInt(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a BigInt ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitBigInt(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a SizedUInt ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitSizedUInt(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Generic ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitGeneric(VisitedValriTor type);

        /// <summary>
        /// Called when visiting a Typedef ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitTypedef(VisitedValriTor type);

        /// <summary>
        /// Called when visiting an AttributedType ValriTor instance.
        /// </summary>
        /// <param name="type">Type to visit.</param>
        void VisitAttributed(VisitedValriTor type);
    }
}
