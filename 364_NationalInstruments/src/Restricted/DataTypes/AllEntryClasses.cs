/*
 * Defines one concrete entry class per kind, each deriving from TypeTableEntry and handing the
 * ValriTorFactory it is given straight to the base constructor. Each entry reports its kind
 * through Kind and implements double dispatch in AcceptVisitor by calling the visitor method that
 * matches that kind, passing on the VisitedValriTor it received. The bit and fixed-width integer
 * entries pin Left and Right to constants whose Left value matches the number in the kind's name,
 * and reject any assignment. The array, field, property and parameter entries add settable
 * properties and override the equality check, the difference description and the hash so that all
 * three cover the same properties in the same order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.DataTypes;
using System.Text;

namespace NationalInstruments.Restricted.DataTypes
{
    internal class IncorrectTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// The factory is only forwarded to the base constructor; like every entry here, this class
        /// keeps no reference of its own to it.
        /// </summary>
        public IncorrectTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Incorrect;

        /// <summary>
        /// Double dispatch: the entry already knows its kind, so the visitor is sent to the
        /// matching Visit method without any switch on Kind, and the wrapped type is passed through
        /// unchanged.
        /// </summary>
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitIncorrect(type);
        }
    }

    internal class BooleanTypeTableEntry : TypeTableEntry
    {
        public BooleanTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Boolean;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBoolean(type);
        }
    }

    internal class UnicodeCharTypeTableEntry : TypeTableEntry
    {
        public UnicodeCharTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.UnicodeChar;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUnicodeChar(type);
        }
    }

    /// <summary>
    /// The bit entry is the only fixed-width entry whose Left is 1 rather than a multiple of 8.
    /// </summary>
    internal class BitTypeTableEntry : TypeTableEntry
    {
        public BitTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Bit;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitBit(type);
        }

        /// <summary>
        /// Sealed and constant: the getter always returns 1 and the setter throws
        /// InvalidOperationException, so neither callers nor subclasses can change the pair (1, 0).
        /// </summary>
        public sealed override Int16 Left
        {
            get { return 1; }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Right is 0 for every fixed-width entry in this file, so only Left tells those kinds
        /// apart.
        /// </summary>
        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class Int8TypeTableEntry : TypeTableEntry
    {
        public Int8TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Int8;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt8(type);
        }

        /// <summary>
        /// Int8 and UInt8 both report the pair (8, 0); signedness is carried only by Kind, never by
        /// Left or Right.
        /// </summary>
        public sealed override Int16 Left
        {
            get { return 8; }
            // Assignment always throws InvalidOperationException, even when the assigned value
            // equals 8.
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class Int16TypeTableEntry : TypeTableEntry
    {
        public Int16TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Int16;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt16(type);
        }

        /// <summary>
        /// The same (16, 0) pair is returned by UInt16TypeTableEntry, so code that reads only Left
        /// and Right cannot tell the signed and unsigned kinds apart.
        /// </summary>
        public sealed override Int16 Left
        {
            get { return 16; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class Int32TypeTableEntry : TypeTableEntry
    {
        public Int32TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Int32;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt32(type);
        }

        /// <summary>
        /// Returns the constant 32 for Int32 and for UInt32 alike; the setter throws rather than
        /// silently ignoring the value.
        /// </summary>
        public sealed override Int16 Left
        {
            get { return 32; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class Int64TypeTableEntry : TypeTableEntry
    {
        public Int64TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Int64;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitInt64(type);
        }

        /// <summary>
        /// The widest fixed pair here is (64, 0), shared with UInt64TypeTableEntry.
        /// </summary>
        public sealed override Int16 Left
        {
            get { return 64; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class UInt8TypeTableEntry : TypeTableEntry
    {
        public UInt8TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.UInt8;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt8(type);
        }

        public sealed override Int16 Left
        {
            get { return 8; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class UInt16TypeTableEntry : TypeTableEntry
    {
        public UInt16TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.UInt16;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt16(type);
        }

        public sealed override Int16 Left
        {
            get { return 16; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class UInt32TypeTableEntry : TypeTableEntry
    {
        public UInt32TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.UInt32;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt32(type);
        }

        public sealed override Int16 Left
        {
            get { return 32; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    internal class UInt64TypeTableEntry : TypeTableEntry
    {
        public UInt64TypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.UInt64;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitUInt64(type);
        }

        public sealed override Int16 Left
        {
            get { return 64; }
            set { throw new InvalidOperationException(); }
        }

        public sealed override Int16 Right
        {
            get { return 0; }
            set { throw new InvalidOperationException(); }
        }
    }

    /// <summary>
    /// The floating-point and complex entries, like Boolean, UnicodeChar, Void and String, override
    /// neither Left nor Right, so they keep whatever the base class provides.
    /// </summary>
    internal class SingleTypeTableEntry : TypeTableEntry
    {
        public SingleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Single;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSingle(type);
        }
    }

    internal class DoubleTypeTableEntry : TypeTableEntry
    {
        public DoubleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Double;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitDouble(type);
        }
    }

    internal class ExtendedTypeTableEntry : TypeTableEntry
    {
        public ExtendedTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Extended;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitExtended(type);
        }
    }

    internal class ComplexSingleTypeTableEntry : TypeTableEntry
    {
        public ComplexSingleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.ComplexSingle;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexSingle(type);
        }
    }

    internal class ComplexDoubleTypeTableEntry : TypeTableEntry
    {
        public ComplexDoubleTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.ComplexDouble;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexDouble(type);
        }
    }

    internal class ComplexExtendedTypeTableEntry : TypeTableEntry
    {
        public ComplexExtendedTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.ComplexExtended;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitComplexExtended(type);
        }
    }

    internal class VoidTypeTableEntry : TypeTableEntry
    {
        public VoidTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Void;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitVoid(type);
        }
    }

    internal class StringTypeTableEntry : TypeTableEntry
    {
        public StringTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.String;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitString(type);
        }
    }

    /// <summary>
    /// The pointer entry adds only DereferenceType and overrides neither the non-type equality nor
    /// the hash, so it keeps the base behaviour for both.
    /// </summary>
    internal class PointerTypeTableEntry : TypeTableEntry
    {
        public PointerTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Pointer;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitPointer(type);
        }

        /// <summary>
        /// Settable and starting at default(ValriTor) until a caller assigns the target; sealed so
        /// no subclass can redefine how it is stored.
        /// </summary>
        public sealed override ValriTor DereferenceType { get; set; } = default;
    }

    /// <summary>
    /// Holds no bounds, unlike SizedArrayTypeTableEntry; its only non-type data is Flags.
    /// </summary>
    internal class VariableArrayTypeTableEntry : TypeTableEntry
    {
        public VariableArrayTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.VariableArray;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitVariableArray(type);
        }

        /// <summary>
        /// Compares only Flags, so DereferenceType plays no part here; any other entry class yields
        /// false even when its Flags match, so entries of different classes never count as equal.
        /// </summary>
        public override Boolean CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            if (other is VariableArrayTypeTableEntry castOther)
            {
                return Flags.Equals(castOther.Flags);
            }

            return false;
        }

        /// <summary>
        /// Reads other.Flags through TypeTableEntry with no type test, unlike the equality check;
        /// the result is an empty string when the flags match, and each difference line ends with a
        /// newline.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder builder = new StringBuilder();
            if (!Flags.Equals(other.Flags))
            {
                // InvariantCulture keeps the formatted numbers identical under any thread culture.
                builder.Append(String.Format(CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n", Flags, other.Flags));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Bit 0 of Flags marks the array as multi-dimensional; any other bits are stored, compared
        /// and hashed but not interpreted by this class.
        /// </summary>
        private const Int32 MultiDimensionalFlag = 1 << 0;

        public sealed override ValriTor DereferenceType { get; set; } = default;
        public sealed override Int32 Flags { get; set; } = 0;

        /// <summary>
        /// Because the flag is bit 0, the masked value can only be 0 or 1, so comparing with 1
        /// works: Flags = 3 gives 3 &amp; 1 = 1, true; Flags = 2 gives 0, false.
        /// </summary>
        public override Boolean MultiDimensional => (Flags & MultiDimensionalFlag) == 1;

        /// <summary>
        /// Sets bit 0 and keeps the other bits; calling it twice leaves Flags unchanged, and the
        /// bit can only be cleared by assigning Flags directly.
        /// </summary>
        public override void SetMultiDimensional() => Flags |= MultiDimensionalFlag;

        public override Int32 ComputeNonTypePropertiesHashCode()
        {
            // Starts the stable hash from the base class's non-type hash and then folds in Flags,
            // which keeps the hash in step with the equality check that also looks only at Flags.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()), Flags.GetHashCode());
        }
    }

    internal class SizedArrayTypeTableEntry : TypeTableEntry
    {
        public SizedArrayTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.SizedArray;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitSizedArray(type);
        }

        /// <summary>
        /// Both bounds and Flags must match and other must be a SizedArrayTypeTableEntry; for
        /// example bounds 0..9 against 1..10 fail on LowerBound before UpperBound is read.
        /// </summary>
        public override Boolean CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            return other is SizedArrayTypeTableEntry castOther && LowerBound.Equals(castOther.LowerBound)
                                                               && UpperBound.Equals(castOther.UpperBound)
                                                               && Flags.Equals(castOther.Flags);
        }

        /// <summary>
        /// Lists every mismatch, not just the first, in the same order as the equality check;
        /// bounds 0..9 against 0..4 yield a single UpperBound line.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder builder = new StringBuilder();
            if (!LowerBound.Equals(other.LowerBound))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "LowerBound different: {0} and {1}\n", LowerBound, other.LowerBound));
            }

            if (!UpperBound.Equals(other.UpperBound))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "UpperBound different: {0} and {1}\n", UpperBound, other.UpperBound));
            }

            if (!Flags.Equals(other.Flags))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n", Flags, other.Flags));
            }

            return builder.ToString();
        }

        private const Int32 MultiDimensionalFlag = 1 << 0;

        public sealed override ValriTor DereferenceType { get; set; } = default;
        /// <summary>
        /// Both bounds start at 0, so a new entry compares and hashes as 0..0 until they are set;
        /// they are Int64 and are never checked against each other here.
        /// </summary>
        public sealed override Int64 LowerBound { get; set; } = 0;
        public sealed override Int64 UpperBound { get; set; } = 0;
        public sealed override Int32 Flags { get; set; } = 0;

        /// <summary>
        /// Same bit-0 test as the variable array entry: Flags = 1 gives true, Flags = 4 gives
        /// false.
        /// </summary>
        public override Boolean MultiDimensional => (Flags & MultiDimensionalFlag) == 1;

        /// <summary>
        /// Sets bit 0 and keeps the other bits of Flags.
        /// </summary>
        public override void SetMultiDimensional() => Flags |= MultiDimensionalFlag;

        public override Int32 ComputeNonTypePropertiesHashCode()
        {
            // Read the nesting from the inside out: base hash, then LowerBound, then UpperBound,
            // then Flags, the same order the equality check and the difference description use.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                    ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()), LowerBound.GetHashCode()), UpperBound.GetHashCode()), Flags.GetHashCode());
        }
    }

    internal class EnumerationTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Backing field for Members; it stays null until a collection is assigned, and assigning
        /// null again sends the getter back to the shared empty list.
        /// </summary>
        private IReadOnlyCollection<ValriTor> _members;

        public EnumerationTypeTableEntry(ValriTorFactory factory)
            : base(factory)
        {

        }

        public override ValriTorKind Kind => ValriTorKind.Enumeration;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitEnumeration(type);
        }

        /// <summary>
        /// Settable and starting at default(ValriTor); this entry overrides neither the non-type
        /// equality nor the hash, so DataType and Members are not part of either.
        /// </summary>
        public sealed override ValriTor DataType { get; set; } = default;

        public sealed override IReadOnlyCollection<ValriTor> Members
        {
            // Never returns null: an entry whose members were never set reports the shared empty
            // collection with a count of zero.
            get { return _members ?? _emptyMembers; }
            set { _members = value; }
        }

        /// <summary>
        /// One static empty list shared by every enumeration entry, exposed only through
        /// IReadOnlyCollection, which offers no way to add items.
        /// </summary>
        private static readonly IReadOnlyCollection<ValriTor> _emptyMembers = new List<ValriTor>();
    }

    internal class FieldTypeTableEntry : TypeTableEntry
    {
        public FieldTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Field;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitField(type);
        }

        /// <summary>
        /// Compares access policy, flags and the user-defined name, the name with ordinal
        /// String.Equals; any other entry class yields false, and DataType is not compared.
        /// </summary>
        public override Boolean CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            if (other is FieldTypeTableEntry castOther)
            {
                return FieldAccessPolicy.Equals(castOther.FieldAccessPolicy)
                       && Flags.Equals(castOther.Flags)
                       && UserDefinedName.Equals(castOther.UserDefinedName);
            }

            return false;
        }

        /// <summary>
        /// Reads the three properties of other through TypeTableEntry, in the same order as the
        /// equality check, and returns an empty string when all three match.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder builder = new StringBuilder();
            if (!FieldAccessPolicy.Equals(other.FieldAccessPolicy))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "FieldAccessPolicy different: {0} and {1}\n", FieldAccessPolicy, other.FieldAccessPolicy));
            }

            if (!Flags.Equals(other.Flags))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n", Flags, other.Flags));
            }

            if (!UserDefinedName.Equals(other.UserDefinedName))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Bit 0 here means static; the array entries use the same bit for multi-dimensional, so
        /// what bit 0 means depends on the entry class.
        /// </summary>
        private const Int32 StaticFlag = 1 << 0;

        public sealed override String UserDefinedName { get; set; } = null;
        /// <summary>
        /// Starts at the enum value 0 while UserDefinedName starts at null, so a new field entry
        /// carries no name until one is assigned.
        /// </summary>
        public sealed override NIFieldAccessPolicies FieldAccessPolicy { get; set; } = 0;
        public sealed override Int32 Flags { get; set; } = 0;
        public sealed override ValriTor DataType { get; set; } = default;

        /// <summary>
        /// The flag is bit 0, so the masked value is 0 or 1: Flags = 1 gives true, Flags = 2 gives
        /// false.
        /// </summary>
        public override Boolean Static => (Flags & StaticFlag) == 1;

        /// <summary>
        /// Sets bit 0 and keeps the other bits of Flags; clearing it needs a direct assignment to
        /// Flags.
        /// </summary>
        public override void SetStatic() => Flags |= StaticFlag;

        public override Int32 ComputeNonTypePropertiesHashCode()
        {
            // Folds in, from the inside out, the base hash, FieldAccessPolicy, Flags and
            // UserDefinedName, matching the order of the equality check.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                    ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()), FieldAccessPolicy.GetHashCode()), Flags.GetHashCode()), UserDefinedName.GetHashCode());
        }
    }

    /// <summary>
    /// Getter name, setter name and user-defined name form the non-type data; DataType is excluded
    /// from equality and hashing.
    /// </summary>
    internal class PropertyTypeTableEntry : TypeTableEntry
    {
        public PropertyTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Property;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitProperty(type);
        }

        public override Boolean CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Short-circuits from left to right: a different entry class stops at the type test,
            // and a getter-name mismatch skips the setter and user-name comparisons.
            return other is PropertyTypeTableEntry castOther
                   && PropertyGetterName.Equals(castOther.PropertyGetterName)
                   && PropertySetterName.Equals(castOther.PropertySetterName)
                   && UserDefinedName.Equals(castOther.UserDefinedName);
        }

        /// <summary>
        /// Each mismatch among the three names appends its own newline-terminated line, so two
        /// differing names give two lines.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder builder = new StringBuilder();
            if (!PropertyGetterName.Equals(other.PropertyGetterName))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "PropertyGetterName different: {0} and {1}\n", PropertyGetterName, other.PropertyGetterName));
            }

            if (!PropertySetterName.Equals(other.PropertySetterName))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "PropertySetterName different: {0} and {1}\n", PropertySetterName, other.PropertySetterName));
            }

            if (!UserDefinedName.Equals(other.UserDefinedName))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            }

            return builder.ToString();
        }

        /// <summary>
        /// All three names start at null until assigned.
        /// </summary>
        public sealed override String UserDefinedName { get; set; } = null;
        public sealed override String PropertyGetterName { get; set; } = null;
        public sealed override String PropertySetterName { get; set; } = null;
        public sealed override ValriTor DataType { get; set; } = default;

        public override Int32 ComputeNonTypePropertiesHashCode()
        {
            // Folds in, from the inside out, the base hash, PropertyGetterName, PropertySetterName
            // and UserDefinedName, mirroring the equality order.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                    ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()), PropertyGetterName.GetHashCode()), PropertySetterName.GetHashCode()), UserDefinedName.GetHashCode());
        }
    }

    internal class ParameterTypeTableEntry : TypeTableEntry
    {
        public ParameterTypeTableEntry(ValriTorFactory factory) : base(factory)
        {
        }

        public override ValriTorKind Kind => ValriTorKind.Parameter;

        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            visitor.VisitParameter(type);
        }

        /// <summary>
        /// The input rule, output rule and user-defined name must all match, and other must be a
        /// ParameterTypeTableEntry; DataType is not compared.
        /// </summary>
        public override Boolean CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            if (other is ParameterTypeTableEntry castOther)
            {
                return InputParameterPassingRule.Equals(castOther.InputParameterPassingRule)
                       && OutputParameterPassingRule.Equals(castOther.OutputParameterPassingRule)
                       && UserDefinedName.Equals(castOther.UserDefinedName);
            }

            return false;
        }

        /// <summary>
        /// Compares the same three values in the same order as the equality check, reading them
        /// from other through TypeTableEntry without a type test.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder builder = new StringBuilder();
            if (!InputParameterPassingRule.Equals(other.InputParameterPassingRule))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "InputParameterPassingRule different: {0} and {1}\n", InputParameterPassingRule, other.InputParameterPassingRule));
            }

            if (!OutputParameterPassingRule.Equals(other.OutputParameterPassingRule))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "OutputParameterPassingRule different: {0} and {1}\n", OutputParameterPassingRule, other.OutputParameterPassingRule));
            }

            if (!UserDefinedName.Equals(other.UserDefinedName))
            {
                builder.Append(String.Format(CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            }

            return builder.ToString();
        }

        public sealed override String UserDefinedName { get; set; } = null;

        /// <summary>
        /// The input and output rules are stored separately and both start at the enum value 0, so
        /// each direction can be set on its own.
        /// </summary>
        public sealed override NIParameterPassingRule InputParameterPassingRule { get; set; } = 0;
        public sealed override NIParameterPassingRule OutputParameterPassingRule { get; set; } = 0;
        public sealed override ValriTor DataType { get; set; } = default;

        public override Int32 ComputeNonTypePropertiesHashCode()
        {
            // Folds in, from the inside out, the base hash, InputParameterPassingRule,
            // OutputParameterPassingRule and UserDefinedName, the same order the equality check
            // and the difference description use.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                    ComputeValriTorHashCode.ContinueStableHashCodeComputation(ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()), InputParameterPassingRule.GetHashCode()), OutputParameterPassingRule.GetHashCode()), UserDefinedName.GetHashCode());
        }
    }
}
