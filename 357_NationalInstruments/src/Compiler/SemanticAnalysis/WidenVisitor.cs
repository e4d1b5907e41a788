using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// The widening rules of type propagation: the type two types both fit in (the type a wire of two sources, a tunnel
    /// of several frames or a feedback node carries). Numbers widen by the numeric rules (<see cref="TryWidenScalar(ref ValriTor, ref ValriTor, out ValriTor)"/>),
    /// arrays and clusters element by element, classes to their closest common ancestor; a void or unset type takes
    /// the other one, and an ephemeral type (a default guessed for an unwired terminal) gives way to a real one.
    /// Other different types don't widen.
    /// </summary>
    public static class WidenVisitor
    {
        /// <summary>The longest fixed-point word a widening makes.</summary>
        private const int MaximumFixedPointWordLength = 64;

        /// <summary>
        /// Widens <paramref name="type1"/> and <paramref name="type2"/> (a floating-point number wins over a fixed-point
        /// one).
        /// </summary>
        /// <param name="type1">One type.</param>
        /// <param name="type2">The other type.</param>
        /// <returns>The widened type, or <paramref name="type1"/> when the types don't widen.</returns>
        public static ValriTor Widen(ValriTor type1, ValriTor type2)
        {
            return Widen(type1, type2, false, false, out _);
        }

        /// <summary>
        /// Widens <paramref name="type1"/> and <paramref name="type2"/> (a floating-point number wins over a fixed-point
        /// one).
        /// </summary>
        /// <param name="type1">One type.</param>
        /// <param name="type2">The other type.</param>
        /// <param name="widened">Whether the types widen (else <paramref name="type1"/> is returned).</param>
        /// <returns>The widened type.</returns>
        public static ValriTor Widen(ValriTor type1, ValriTor type2, out bool widened)
        {
            return Widen(type1, type2, false, false, out widened);
        }

        /// <summary>
        /// Widens <paramref name="type1"/> and <paramref name="type2"/>.
        /// </summary>
        /// <param name="type1">One type.</param>
        /// <param name="type2">The other type.</param>
        /// <param name="preferType1FixedPointToFloat">Whether a fixed-point <paramref name="type1"/> wins over a floating-point <paramref name="type2"/>.</param>
        /// <param name="preferType2FixedPointToFloat">Whether a fixed-point <paramref name="type2"/> wins over a floating-point <paramref name="type1"/>.</param>
        /// <param name="widened">Whether the types widen (else <paramref name="type1"/> is returned).</param>
        /// <returns>The widened type.</returns>
        public static ValriTor Widen(ValriTor type1, ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat, out bool widened)
        {
            widened = true;

            if (type1.IsUnset())
            {
                return type2;
            }
            if (type2.IsUnset())
            {
                return type1;
            }

            // An ephemeral type is only a guess: a real type replaces it (except void, which the guess replaces).
            bool isType1Ephemeral = type1.IsEphemeral();
            bool isType2Ephemeral = type2.IsEphemeral();
            if (isType1Ephemeral && !isType2Ephemeral)
            {
                return type2.IsVoid() ? type1 : type2;
            }
            if (isType2Ephemeral && !isType1Ephemeral)
            {
                return type1.IsVoid() ? type2 : type1;
            }
            if (isType1Ephemeral && isType2Ephemeral)
            {
                var widenedGuess = Widen(type1.RemoveEphemeral(), type2.RemoveEphemeral(), preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
                return widened ? widenedGuess.MakeEphemeral() : type1;
            }

            if (type1.Equals(type2) || type1.IsVoid())
            {
                return type2;
            }
            if (type2.IsVoid())
            {
                return type1;
            }

            // A variant holds any value.
            if (type1.IsVariant() || type2.IsVariant())
            {
                return type1.IsVariant() ? type1 : type2;
            }

            // A type definition widens as the type it names; a result equal to either side keeps that side's name.
            if (type1.IsTypedef() || type2.IsTypedef())
            {
                var underlying1 = type1.GetUnderlyingTypeIfTypeDefinition();
                var underlying2 = type2.GetUnderlyingTypeIfTypeDefinition();
                if (!underlying1.Equals(type1) || !underlying2.Equals(type2))
                {
                    var widenedUnderlying = Widen(underlying1, underlying2, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
                    if (!widened)
                    {
                        return type1;
                    }
                    if (widenedUnderlying.Equals(underlying1))
                    {
                        return type1;
                    }
                    if (widenedUnderlying.Equals(underlying2))
                    {
                        return type2;
                    }
                    return widenedUnderlying;
                }
            }

            if (IsScalarNumber(type1) && IsScalarNumber(type2))
            {
                // Two different enumerations don't widen; an enumeration widens with a number as its integer.
                if (type1.IsEnumeration() && type2.IsEnumeration())
                {
                    widened = false;
                    return type1;
                }
                ValriTor x = type1;
                ValriTor y = type2;
                if (TryWidenScalar(ref x, ref y, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out var widenedNumber))
                {
                    return widenedNumber;
                }
                widened = false;
                return type1;
            }

            if (type1.IsArray() || type2.IsArray())
            {
                if (type1.IsArray() && type2.IsArray() && type1.GetRank() == type2.GetRank())
                {
                    var element = Widen(type1.GetElementType(), type2.GetElementType(), preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
                    if (!widened)
                    {
                        return type1;
                    }
                    if (type1.IsFixedSizeArray() && type2.IsFixedSizeArray()
                        && type1.GetRankSizes().SequenceEqual(type2.GetRankSizes()))
                    {
                        return element.MakeFixedSizeArray(type1.GetRankSizes().ToArray());
                    }
                    // Arrays of different or unbounded sizes widen to a variable-size array.
                    return element.MakeArray(type1.GetRank());
                }
                widened = false;
                return type1;
            }

            if (type1.IsCluster() && type2.IsCluster())
            {
                return WidenClusters(type1, type2, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
            }

            if (type1.IsClassOrInterface() && type2.IsClassOrInterface())
            {
                if (type1.GetAllAncestorInterfacesAndClasses().Contains(type2))
                {
                    return type2;
                }
                if (type2.GetAllAncestorInterfacesAndClasses().Contains(type1))
                {
                    return type1;
                }
                if (type1.IsClass() && type2.IsClass())
                {
                    var ancestor = new[] { type1, type2 }.GetClosestCommonAncestorClass();
                    if (!ancestor.IsUnset())
                    {
                        return ancestor;
                    }
                }
            }

            widened = false;
            return type1;
        }

        /// <summary>
        /// Widens <paramref name="type1"/> and <paramref name="type2"/>, setting both to the widened type when they widen.
        /// </summary>
        /// <param name="type1">One type; the widened type when they widen.</param>
        /// <param name="type2">The other type; the widened type when they widen.</param>
        /// <param name="widenedType">The widened type (<paramref name="type1"/> when they don't widen).</param>
        /// <returns>Whether the types widen.</returns>
        public static bool TryWiden(ref ValriTor type1, ref ValriTor type2, out ValriTor widenedType)
        {
            widenedType = Widen(type1, type2, false, false, out bool widened);
            if (widened)
            {
                type1 = widenedType;
                type2 = widenedType;
            }
            return widened;
        }

        /// <summary>
        /// Widens two scalar numbers (a floating-point number wins over a fixed-point one).
        /// </summary>
        /// <param name="type1">One number; converted to the kind of the widened number, keeping its own size.</param>
        /// <param name="type2">The other number; converted as <paramref name="type1"/>.</param>
        /// <param name="widenedType">The widened number.</param>
        /// <returns>False when either type is no scalar number.</returns>
        public static bool TryWidenScalar(ref ValriTor type1, ref ValriTor type2, out ValriTor widenedType)
        {
            return TryWidenScalar(ref type1, ref type2, false, false, out widenedType);
        }

        /// <summary>
        /// Widens two scalar numbers: an integer fits in a fixed-point number, both in a floating-point number, and a
        /// real number in a complex one. Integers widen to the larger size (unsigned on a tie of sizes); fixed-point
        /// numbers to the integer and fractional bits both hold (at most 64 bits, dropping fractional bits);
        /// floating-point numbers to the larger precision. Each input is converted to the kind of the result, keeping
        /// its own size (an Int16 beside a fixed-point number becomes the fixed-point number of 16 integer bits).
        /// </summary>
        /// <param name="type1">One number; converted to the kind of the widened number.</param>
        /// <param name="type2">The other number; converted to the kind of the widened number.</param>
        /// <param name="preferType1FixedPointToFloat">Whether a fixed-point <paramref name="type1"/> wins over a floating-point <paramref name="type2"/>.</param>
        /// <param name="preferType2FixedPointToFloat">Whether a fixed-point <paramref name="type2"/> wins over a floating-point <paramref name="type1"/>.</param>
        /// <param name="widenedType">The widened number (<paramref name="type1"/> when they don't widen).</param>
        /// <returns>False when either type is no scalar number.</returns>
        public static bool TryWidenScalar(ref ValriTor type1, ref ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat, out ValriTor widenedType)
        {
            widenedType = type1;
            if (type1.IsUnset() || type2.IsUnset())
            {
                widenedType = type1.IsUnset() ? type2 : type1;
                return !widenedType.IsUnset();
            }

            var real1 = type1.RemoveEphemeralIfIsEphemeral();
            var real2 = type2.RemoveEphemeralIfIsEphemeral();
            if (!IsScalarNumber(real1) || !IsScalarNumber(real2))
            {
                return false;
            }
            if (real1.Equals(real2))
            {
                widenedType = real1;
                return true;
            }

            bool isComplex = real1.IsComplex() || real2.IsComplex();
            var kind1 = GetKind(real1);
            var kind2 = GetKind(real2);
            NumberKind resultKind = (NumberKind)Math.Max((int)kind1, (int)kind2);

            // A fixed-point side the caller prefers wins over the floating-point side.
            if ((kind1 == NumberKind.FixedPoint && kind2 == NumberKind.FloatingPoint && preferType1FixedPointToFloat)
                || (kind2 == NumberKind.FixedPoint && kind1 == NumberKind.FloatingPoint && preferType2FixedPointToFloat))
            {
                resultKind = NumberKind.FixedPoint;
            }

            ValriTor result;
            switch (resultKind)
            {
                case NumberKind.FloatingPoint:
                    result = MakeFloatingPoint(Math.Max(FloatPrecision(real1), FloatPrecision(real2)));
                    type1 = ConvertToFloatingPoint(real1, FloatPrecision(real1));
                    type2 = ConvertToFloatingPoint(real2, FloatPrecision(real2));
                    break;
                case NumberKind.FixedPoint:
                    var fixedPoint1 = kind1 == NumberKind.FloatingPoint ? FixedPointOf(real2) : FixedPointOf(real1);
                    var fixedPoint2 = kind2 == NumberKind.FloatingPoint ? FixedPointOf(real1) : FixedPointOf(real2);
                    var union = FixedPointBits.Union(fixedPoint1, fixedPoint2);
                    result = union.ToType();
                    type1 = fixedPoint1.ToType();
                    type2 = fixedPoint2.ToType();
                    break;
                default:
                    result = WidenIntegers(real1, real2);
                    type1 = real1;
                    type2 = real2;
                    break;
            }

            if (isComplex)
            {
                result = result.PromoteToComplex();
                type1 = type1.PromoteToComplex();
                type2 = type2.PromoteToComplex();
            }
            widenedType = result;
            return true;
        }

        private static ValriTor WidenClusters(ValriTor type1, ValriTor type2, bool preferType1FixedPointToFloat, bool preferType2FixedPointToFloat, out bool widened)
        {
            var fields1 = type1.ExtractClusterFields();
            var fields2 = type2.ExtractClusterFields();
            widened = fields1.Length == fields2.Length;
            if (!widened)
            {
                return type1;
            }
            var widenedFields = new ClusterField[fields1.Length];
            for (int i = 0; i < fields1.Length; ++i)
            {
                widenedFields[i].Name = fields1[i].Name;
                widenedFields[i].DataType = Widen(fields1[i].DataType, fields2[i].DataType, preferType1FixedPointToFloat, preferType2FixedPointToFloat, out widened);
                if (!widened)
                {
                    return type1;
                }
            }
            if (widenedFields.Select(field => field.DataType).SequenceEqual(fields1.Select(field => field.DataType)))
            {
                return type1;
            }
            if (widenedFields.Select(field => field.DataType).SequenceEqual(fields2.Select(field => field.DataType))
                && fields1.Select(field => field.Name).SequenceEqual(fields2.Select(field => field.Name)))
            {
                return type2;
            }
            return widenedFields.ToClusterValriTor();
        }

        private enum NumberKind
        {
            Integer = 0,
            FixedPoint = 1,
            FloatingPoint = 2,
        }

        private static bool IsScalarNumber(ValriTor type)
        {
            return !type.IsUnset() && type.IsNumeric() && !type.IsArray() && !type.IsCluster();
        }

        private static NumberKind GetKind(ValriTor type)
        {
            if (type.IsAnyFixedPoint())
            {
                return NumberKind.FixedPoint;
            }
            if (type.IsFloatingPoint() || type.IsComplexFloatingPoint())
            {
                return NumberKind.FloatingPoint;
            }
            return NumberKind.Integer;
        }

        /// <summary>Gets 0 for a non-floating-point number, 1 for single, 2 for double and 3 for extended precision.</summary>
        private static int FloatPrecision(ValriTor type)
        {
            if (type.IsSingle() || type.IsComplexSingle())
            {
                return 1;
            }
            if (type.IsDouble() || type.IsComplexDouble())
            {
                return 2;
            }
            if (type.IsExtended() || type.IsComplexExtended())
            {
                return 3;
            }
            return 0;
        }

        private static ValriTor MakeFloatingPoint(int precision)
        {
            switch (precision)
            {
                case 1:
                    return SolvaNia.Single;
                case 3:
                    return SolvaNia.Extended;
                default:
                    return SolvaNia.Double;
            }
        }

        /// <summary>A floating-point number keeps its precision; an integer or fixed-point number becomes a double.</summary>
        private static ValriTor ConvertToFloatingPoint(ValriTor type, int precision)
        {
            return precision == 0 ? SolvaNia.Double : (type.IsComplex() ? type.DemoteComplexToReal() : type);
        }

        private static ValriTor WidenIntegers(ValriTor type1, ValriTor type2)
        {
            int size1 = type1.GetSizeOfTypeInBits();
            int size2 = type2.GetSizeOfTypeInBits();
            var real1 = type1.IsComplex() ? type1.DemoteComplexToReal() : type1;
            var real2 = type2.IsComplex() ? type2.DemoteComplexToReal() : type2;
            if (size1 != size2)
            {
                return size1 > size2 ? AsInteger(real1) : AsInteger(real2);
            }
            // Same size: the unsigned one wins.
            return real1.IsSigned() ? AsInteger(real2) : AsInteger(real1);
        }

        /// <summary>An enumeration widens as the integer of its size and sign.</summary>
        private static ValriTor AsInteger(ValriTor type)
        {
            if (!type.IsEnumeration())
            {
                return type;
            }
            bool signed = type.IsSigned();
            switch (type.GetSizeOfTypeInBits())
            {
                case 8:
                    return signed ? SolvaNia.Int8 : SolvaNia.UInt8;
                case 16:
                    return signed ? SolvaNia.Int16 : SolvaNia.UInt16;
                case 64:
                    return signed ? SolvaNia.Int64 : SolvaNia.UInt64;
                default:
                    return signed ? SolvaNia.Int32 : SolvaNia.UInt32;
            }
        }

        private static FixedPointBits FixedPointOf(ValriTor type)
        {
            var real = type.IsComplex() ? type.DemoteComplexToReal() : type;
            if (real.IsAnyFixedPoint())
            {
                return new FixedPointBits(real.IsSigned(), real.GetLeft(), real.GetRight());
            }
            return new FixedPointBits(real.IsSigned(), real.GetSizeOfTypeInBits(), 0);
        }

        /// <summary>The signedness, integer bits and fractional bits of a fixed-point number.</summary>
        private struct FixedPointBits
        {
            public FixedPointBits(bool signed, int left, int right)
            {
                Signed = signed;
                Left = left;
                Right = right;
            }

            public bool Signed { get; }

            public int Left { get; }

            public int Right { get; }

            public static FixedPointBits Union(FixedPointBits x, FixedPointBits y)
            {
                bool signed = x.Signed || y.Signed;
                // An unsigned number beside a signed one needs one more integer bit for its sign.
                int left = Math.Max(x.Left + (signed && !x.Signed ? 1 : 0), y.Left + (signed && !y.Signed ? 1 : 0));
                int right = Math.Max(x.Right, y.Right);
                if (left + right > MaximumFixedPointWordLength)
                {
                    right = MaximumFixedPointWordLength - left;
                }
                return new FixedPointBits(signed, left, right);
            }

            public ValriTor ToType()
            {
                return SolvaNia.Factory.MakeFixedPoint(Signed, (short)Left, (short)Right);
            }
        }
    }
}
