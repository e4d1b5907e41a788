using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// The type rules the compiler's type propagation uses: the ephemeral mark, moving numbers between their real and
    /// complex forms, the overflow status of fixed-point numbers and zero-size arrays.
    /// </summary>
    public static partial class PFTypes
    {
        /// <summary>
        /// The name of the attribute that marks a type as ephemeral. An ephemeral type is one type propagation
        /// chose itself (for example the default type of an unwired input) rather than one the user or a wire gave,
        /// so it gives way to any other type it meets.
        /// </summary>
        public const string EphemeralAttributeName = "Ephemeral";

        /// <summary>
        /// The name of the attribute that marks a fixed-point type as carrying an overflow status with its value.
        /// </summary>
        public const string OverflowIncludedAttributeName = "OverflowIncluded";

        /// <summary>Gets the error cluster type.</summary>
        public static ValriTor Error => SolvaNia.Error;

        /// <summary>Gets the unsigned 32-bit integer type.</summary>
        public static ValriTor UInt32 => SolvaNia.UInt32;

        /// <summary>Gets the one-dimensional array of signed 16-bit integers.</summary>
        public static ValriTor Int16Array1D => SolvaNia.Int16Array1D;

        /// <summary>Gets the cluster with no fields.</summary>
        public static ValriTor EmptyCluster => SolvaNia.Factory.DefineCluster().CreateType();

        #region Ephemeral

        /// <summary>Indicates whether the type carries the ephemeral mark.</summary>
        public static bool IsEphemeral(this ValriTor type) =>
            !type.IsUnset() && type.TryGetAttributeValue(EphemeralAttributeName).HasValue;

        /// <summary>Returns the type with the ephemeral mark; a type that has it already is returned as it is.</summary>
        public static ValriTor MakeEphemeral(this ValriTor type) =>
            type.IsUnset() || type.IsEphemeral() ? type : type.DefineAttributed(EphemeralAttributeName, true, false).CreateType();

        /// <summary>Returns the type with the ephemeral mark when <paramref name="makeEphemeral"/> is true, otherwise the type as it is.</summary>
        public static ValriTor MakeEphemeralIf(this ValriTor type, bool makeEphemeral) => makeEphemeral ? type.MakeEphemeral() : type;

        /// <summary>Returns the type without the ephemeral mark; other attributes stay.</summary>
        public static ValriTor RemoveEphemeral(this ValriTor type) => RemoveAttribute(type, EphemeralAttributeName);

        /// <summary>Returns the type without the ephemeral mark when it has one, otherwise the type as it is.</summary>
        public static ValriTor RemoveEphemeralIfIsEphemeral(this ValriTor type) => type.IsEphemeral() ? type.RemoveEphemeral() : type;

        #endregion

        #region Overflow status

        /// <summary>Indicates whether the fixed-point type carries an overflow status with its value.</summary>
        public static bool IsOverflowIncluded(this ValriTor type) =>
            !type.IsUnset() && type.TryGetAttributeValue(OverflowIncludedAttributeName).HasValue;

        /// <summary>Returns the type with an overflow status.</summary>
        public static ValriTor SetOverflowIncluded(this ValriTor type) =>
            type.IsUnset() || type.IsOverflowIncluded() ? type : type.DefineAttributed(OverflowIncludedAttributeName, true, true).CreateType();

        /// <summary>Returns the type without an overflow status.</summary>
        public static ValriTor ClearOverflowIncluded(this ValriTor type) => RemoveAttribute(type, OverflowIncludedAttributeName);

        #endregion

        #region Real and complex

        /// <summary>
        /// Returns the real form of a complex number type (complex single to single, complex fixed-point to the
        /// fixed-point type of the same sign and widths); other types are returned as they are. Attributes stay.
        /// </summary>
        public static ValriTor DemoteComplexToReal(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return type;
            }
            if (type.IsAttributed() && type.TypeTableEntry.ModifierKind == ValriTorKind.Attributed)
            {
                return Reattribute(type, type.GetAttributedType().DemoteComplexToReal());
            }
            switch (type.GetKind())
            {
                case ValriTorKind.ComplexSingle: return SolvaNia.Single;
                case ValriTorKind.ComplexDouble: return SolvaNia.Double;
                case ValriTorKind.ComplexExtended: return SolvaNia.Extended;
                case ValriTorKind.SignedComplexFixedPoint: return type.Factory.MakeSignedFixedPoint(type.GetLeft(), type.GetRight());
                case ValriTorKind.UnsignedComplexFixedPoint: return type.Factory.MakeUnsignedFixedPoint(type.GetLeft(), type.GetRight());
                case ValriTorKind.BigComplexFixedPoint: return type.Factory.MakeBigFixedPoint(type.GetLeft(), type.GetRight());
                default: return type;
            }
        }

        /// <summary>
        /// Returns the complex form of a real number type (single to complex single, fixed-point to the complex
        /// fixed-point type of the same sign and widths, integers to complex double); other types are returned as
        /// they are. Attributes stay.
        /// </summary>
        public static ValriTor PromoteToComplex(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return type;
            }
            if (type.IsAttributed() && type.TypeTableEntry.ModifierKind == ValriTorKind.Attributed)
            {
                return Reattribute(type, type.GetAttributedType().PromoteToComplex());
            }
            switch (type.GetKind())
            {
                case ValriTorKind.Single: return SolvaNia.ComplexSingle;
                case ValriTorKind.Double: return SolvaNia.ComplexDouble;
                case ValriTorKind.Extended: return SolvaNia.ComplexExtended;
                case ValriTorKind.SignedFixedPoint: return type.Factory.MakeSignedComplexFixedPoint(type.GetLeft(), type.GetRight());
                case ValriTorKind.UnsignedFixedPoint: return type.Factory.MakeUnsignedComplexFixedPoint(type.GetLeft(), type.GetRight());
                case ValriTorKind.BigFixedPoint: return type.Factory.MakeBigComplexFixedPoint(type.GetLeft(), type.GetRight());
                default: return type.IsInteger() ? SolvaNia.ComplexDouble : type;
            }
        }

        #endregion

        #region Arrays

        /// <summary>
        /// Returns the type with every variable-size array in it, at any depth of arrays and clusters, turned into a
        /// fixed-size array of size zero in each dimension.
        /// </summary>
        public static ValriTor MakeAllVariableSizeArrayTypesZeroSizeRecursively(this ValriTor type)
        {
            if (type.IsUnset())
            {
                return type;
            }
            if (type.IsArray())
            {
                var element = type.GetElementType().MakeAllVariableSizeArrayTypesZeroSizeRecursively();
                return type.IsFixedSizeArray()
                    ? element.MakeFixedSizeArray(type.GetRankSizes().ToArray())
                    : element.MakeFixedSizeArray(new long[type.GetRank()]);
            }
            if (type.IsCluster() && !type.IsTypedef())
            {
                var fields = type.GetFields().ToList();
                var fieldTypes = fields.Select(f => f.GetDataType().MakeAllVariableSizeArrayTypesZeroSizeRecursively()).ToList();
                if (fields.Select(f => f.GetDataType()).SequenceEqual(fieldTypes))
                {
                    return type;
                }
                var cluster = type.Factory.DefineCluster();
                for (int i = 0; i < fields.Count; ++i)
                {
                    cluster.DefineField(fieldTypes[i], fields[i].GetName());
                }
                return cluster.CreateType();
            }
            return type;
        }

        #endregion

        /// <summary>Indicates whether the type is the pointer-sized unsigned integer.</summary>
        public static bool IsUIntPointer(this ValriTor type) => type.IsUIntPtr();

        /// <summary>Indicates whether the type is the pointer-sized signed integer.</summary>
        public static bool IsIntPointer(this ValriTor type) => type.IsIntPtr();

        private static ValriTor RemoveAttribute(ValriTor type, string name)
        {
            if (type.IsUnset() || !type.IsAttributed())
            {
                return type;
            }
            if (type.TypeTableEntry.ModifierKind != ValriTorKind.Attributed)
            {
                // A typedef over an attributed type keeps its attributes: they belong to the typedef's definition.
                return type;
            }
            var inner = RemoveAttribute(type.GetAttributedType(), name);
            var remaining = type.GetAttributeValues().Where(a => a.Name != name).ToList();
            return remaining.Count == 0 ? inner : Attribute(inner, remaining);
        }

        private static ValriTor Reattribute(ValriTor attributedType, ValriTor newInner) =>
            Attribute(newInner, attributedType.GetAttributeValues().ToList());

        private static ValriTor Attribute(ValriTor type, IEnumerable<AttributeValue> values)
        {
            var builder = type.DefineAttributed();
            foreach (var value in values)
            {
                builder.AddAttribute(value.Name, value.Value, value.Persisted);
            }
            return builder.CreateType();
        }
    }
}
