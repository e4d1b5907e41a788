/*
 * Decides which data types the multirate diagram accepts, and converts single values between text
 * and typed objects. The support checks are layered. IsBlacklistedType rejects type definitions,
 * IsWhitelistedScalarType admits fixed-point kinds plus the fixed ElementTypeWhitelist set, and
 * IsSupportedDataType adds array-shape rules before applying the scalar test. The remaining
 * helpers measure bit widths, and format or parse values, using SharedConstants for the Boolean
 * text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Base.Core
{
    public static class DataTypeHelpers
    {
        /// <summary>
        /// Exact scalar types admitted besides fixed-point types. IsWhitelistedScalarType tests
        /// fixed-point types by kind because their widths vary.
        /// </summary>
        private static readonly ReadOnlySet<ValriTor> ElementTypeWhitelist = new ReadOnlySet<ValriTor>(new HashSet<ValriTor>
        {
            PFTypes.Boolean,
            PFTypes.UInt64, PFTypes.UInt32, PFTypes.UInt16, PFTypes.UInt8,
            PFTypes.Int64, PFTypes.Int32, PFTypes.Int16, PFTypes.Int8, 
            PFTypes.Double, PFTypes.Single, PFTypes.ComplexDouble, PFTypes.ComplexSingle
        });

        /// <summary>
        /// Booleans go through SharedConstants so they format with the same true text that
        /// ParseDataForType accepts. Anything else uses its own ToString, so data must not be null.
        /// </summary>
        public static String FormatObjectToString(Object data)
        {
            if (data is bool)
            {
                return (bool)data ? SharedConstants.TrueValue : SharedConstants.FalseValue;
            }
            return data.ToString();
        }

        private static Boolean IsBlacklistedType(this ValriTor dataType)
        {
            if(dataType.IsTypedef())
            {
                // Disallow type definitions
                return true;
            }
            return false;
        }

        private static Boolean IsWhitelistedScalarType(this ValriTor dataType)
        {
            if(dataType.IsBlacklistedType())
            {
                return false;
            }
            // The blacklist is checked first, so a typedef of an otherwise whitelisted type is
            // still rejected.
            return dataType.IsUnsignedFixedPoint() || dataType.IsSignedFixedPoint() || dataType.IsSignedComplexFixedPoint() || ElementTypeWhitelist.Contains(dataType);
        }

        public static Boolean IsSupportedDataType(this ValriTor dataType, Boolean allowVariableSizedOneDimArrays)
        {
            if(dataType.IsBlacklistedType())
            {
                return false;
            }
            // Only one-dimensional arrays pass. A fixed-size array falls through to the
            // element-type test below. A non-fixed-size array returns here and never reaches that
            // test: it is accepted only when the caller allows variable sizes and it is a variable
            // array.
            if(dataType.IsArray())
            {
                if(dataType.GetRank() != 1)
                {
                    return false;
                }

                if(!dataType.IsFixedSizeArray())
                {
                    return allowVariableSizedOneDimArrays && dataType.IsVariableArray();
                }
            }
            // The type, reduced to its element type for arrays, must pass the scalar whitelist.
            return dataType.GetElementTypeIfArrayUsingEphemeral().IsWhitelistedScalarType();
        }

        /// <summary>
        /// Returns 1 for Boolean, the type's size in bits for integers and any fixed-point type,
        /// and -1 for every other type.
        /// </summary>
        public static int DspdGetWordLength(this ValriTor dataType)
        {
            var width = -1;
            if (dataType.IsBoolean())
            {
                width = 1;
            }
            else if (dataType.IsInteger() || dataType.IsAnyFixedPoint())
            {
                width = dataType.GetSizeOfTypeInBits();
            }
            return width;
        }

        /// <summary>
        /// Counts the bits needed to write x in binary, treating 0 as needing one bit. For x = 5
        /// (binary 101) the loop shifts to 2 and then to 1, incrementing twice, so the result is 3.
        /// ulong.MaxValue gives 64.
        /// </summary>
        public static short GetIntegerBitWidth(ulong x)
        {
            if (x == 0)
            {
                return 1;
            }

            short bitWidth = 1;
            while ((x >>= 1) > 0)
            {
                bitWidth++;
            }

            return bitWidth;
        }

        /// <summary>
        /// Builds an unsigned fixed-point type as wide as the constant's bit width, passing 0 as
        /// the last factory argument. For example, 5 yields a 3-bit type.
        /// </summary>
        public static ValriTor GetSmallestUnsignedFxpTypeThatCanHoldConstant(ulong value)
        {
            var toReturn = GetIntegerBitWidth(value);
            return PFTypes.Factory.MakeFixedPoint(false, toReturn, 0);
        }

        /// <summary>
        /// Parses the text given into its specific type from a dataType.
        /// </summary>
        /// <param name="textToParse">A string that is to be parsed into an object based on the data type.</param>
        /// <param name="dataType">The data type for the object.</param>
        /// <param name="cultureInfo">The current culture.</param>
        /// <returns>The object the text parsed into, the type's default value if there was a failure.</returns>
        public static Object ParseDataForType(string textToParse, ValriTor dataType, CultureInfo cultureInfo)
        {
            // Void and string types keep the raw text unchanged.
            if (dataType.IsVoid() || dataType.IsString())
            {
                return textToParse;
            }

            if (dataType.IsBoolean())
            {
                // Any text other than the two true forms, including the false form and
                // unrecognised words, parses as false.
                var convertedToUpper = textToParse.ToUpperInvariant();
                return convertedToUpper.Equals(SharedConstants.TrueValue, StringComparison.OrdinalIgnoreCase) ||
                       convertedToUpper.Equals(SharedConstants.TrueValueLongForm, StringComparison.OrdinalIgnoreCase);
            }

            Object result;
            // dataType is passed by reference to the numeric parser. On failure, the default value
            // is created from dataType as it stands after that call.
            if(!NumericLiteralHelpers.ParseNumericText(textToParse, ref dataType, LiteralInterpretation.SignalingLiteral, cultureInfo, CoercionMode.TypeBasedOnText, null, null, out result))
            {
                result = dataType.CreateDefaultValue();
            }
            return result;
        }
    }
}
