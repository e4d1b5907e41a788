using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using System;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of an FXP.
    /// </summary>
    public class FixedPointType : NumberType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPointType"/> class.
        /// </summary>
        public FixedPointType()
        {
            // Min, Max, Delta and Flags are never null after construction, so Equals and
            // GetHashCode can dereference them.
            Min = new FixedPoint();
            Max = new FixedPoint();
            Delta = new FixedPoint();
            Flags = new FixedPointTypeFlags();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPointType"/> class.
        /// </summary>
        /// <param name="fixedPointType">Type of the fixed point.</param>
        public FixedPointType(FixedPointType fixedPointType)
        {
            // The copy is deep: the flags and range values get new objects, so changing the copy
            // leaves the source untouched.
            WordLength = fixedPointType.WordLength;
            IntegerWordLength = fixedPointType.IntegerWordLength;
            // A new flags object is built from the raw word so the two types do not share one
            // mutable instance.
            Flags = new FixedPointTypeFlags(fixedPointType.Flags.Flags);
            Min = new FixedPoint(fixedPointType.Min);
            Max = new FixedPoint(fixedPointType.Max);
            Delta = new FixedPoint(fixedPointType.Delta);
        }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>
        /// The flags.
        /// </value>
        public FixedPointTypeFlags Flags { get; set; }

        /// <summary>
        /// Gets or sets the length of the word.
        /// </summary>
        /// <value>
        /// The length of the word.
        /// </value>
        public ushort WordLength { get; set; }

        /// <summary>
        /// Gets or sets the length of the integer word.
        /// </summary>
        /// <value>
        /// The length of the integer word.
        /// </value>
        public int IntegerWordLength { get; set; }

        /// <summary>
        /// Gets the minimum.
        /// </summary>
        /// <value>
        /// The minimum.
        /// </value>
        public FixedPoint Min { get; internal set; }

        /// <summary>
        /// Gets the maximum.
        /// </summary>
        /// <value>
        /// The maximum.
        /// </value>
        public FixedPoint Max { get; internal set; }

        /// <summary>
        /// Gets the delta.
        /// </summary>
        /// <value>
        /// The delta.
        /// </value>
        public FixedPoint Delta { get; internal set; }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public int Version
        {
            // The version is read from the flags word, not stored separately.
            get { return Flags.Version; }
        }

        /// <summary>
        /// Gets the range format.
        /// </summary>
        /// <value>
        /// The range format.
        /// </value>
        public RangeFormat RangeFormat
        {
            get { return Flags.RangeFormat; }
        }

        /// <summary>
        /// Gets the data encoding.
        /// </summary>
        /// <value>
        /// The data encoding.
        /// </value>
        public DataEncoding DataEncoding
        {
            get { return Flags.DataEncoding; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is signed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is signed; otherwise, <c>false</c>.
        /// </value>
        public bool IsSigned
        {
            get
            {
                // Signedness comes from the encoding bit in Flags, not from a separate field.
                return DataEncoding == NationalInstruments.Conversion.Classic.Types.DataEncoding.Signed;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="FixedPointType"/> has bits reserved
        /// for overflow status.
        /// </summary>
        /// <value>
        ///   <c>true</c> if has overflow status; otherwise, <c>false</c>.
        /// </value>
        public bool HasOverflowStatus
        {
            get
            {
                // This reads bit 11 of the flags word.
                return Flags.HasOverflowStatus;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            FixedPointType other = obj as FixedPointType;
            // Equality compares Min, Max, both lengths and Flags. Delta is not compared.
            return other != null && Min.Equals(other.Min) && Max.Equals(other.Max) && WordLength == other.WordLength && IntegerWordLength == other.IntegerWordLength && Flags.Equals(other.Flags);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash uses the same fields that Equals compares.
            return Min.GetHashCode() ^ Max.GetHashCode() ^ WordLength.GetHashCode() ^ IntegerWordLength.GetHashCode() ^ Flags.GetHashCode();
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see FixedPointType rather than the NumberType
            // base.
            visitor.VisitFixedPointType(this);
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitFixedPointType(this);
        }

        /// <summary>
        /// Identifier for Classic Command Generation Type Qualified Name
        /// </summary>
        internal override string QualifiedNameIdentifier => "FXP";
    }
}
