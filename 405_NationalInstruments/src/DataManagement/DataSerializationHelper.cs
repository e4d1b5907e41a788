/*
 * Converts data element values to strings and parses strings back into typed scalar values.
 * DataElementToString tries ScalarToString first and falls back to a display rendering for arrays
 * and clusters, or a localized failure message for anything else. ScalarToString and
 * StringToScalar form a loose round trip: when forDisplay is false, strings are quoted with inner
 * quotes doubled and numbers use G17, so StringToScalar can strip the quotes and reparse the
 * numbers. TryParseData handles typed numeric parsing separately for a fixed set of value types.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement
{
    /// <summary>
    /// Helper for serializing and deserializing DataElement values to strings.
    /// </summary>
    public static class DataSerializationHelper
    {
        /// <summary>
        /// Passed as the size argument to DataDisplayHelper.DataToDisplayString for arrays,
        /// clusters and enumerations.
        /// </summary>
        private const int MaximumDataSize = 10000;

        #region Public Methods
        /// <summary>
        /// Converts the given DataElement to a string that can be parsed back to data.
        /// </summary>
        /// <param name="forDisplay">True if we are formatting the data element for display to the user, false if we are formatting for data to be
        /// parsed by the serializer.</param>
        public static string DataElementToString(ValriTor type, object dataValue, bool forDisplay)
        {
            // ScalarToString returns the null-value resource for a null value, so a null result
            // here comes only from the cluster branch.
            string result = ScalarToString(type, dataValue, forDisplay);
            // An empty result is a real value for a string type, but for any other type it means
            // the scalar conversion produced nothing usable.
            if (result == null || (string.IsNullOrEmpty(result) && !type.IsString()))
            {
                if (type.IsArray())
                {
                    return DataDisplayHelper.DataToDisplayString(dataValue, MaximumDataSize, type);
                }
                else if (type.IsCluster())
                {
                    return DataDisplayHelper.DataToDisplayString(dataValue, MaximumDataSize, type);
                }
                else
                {
                    // Any type that is neither array nor cluster and converts to null or empty
                    // gets a localized message instead of the data.
                    return PlatformFramework.Resources.LocalizedStrings.DataSerializationHelper_UnableToConvertDataToStringDisplayString;
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a scalar value to a string.
        /// </summary>
        public static string ScalarToString(ValriTor type, object value, bool forDisplay)
        {
            if (value == null)
            {
                return Resources.DataDepotStrings.NullValue;
            }

            // Both PrecisionDateTime and DateTime values are accepted for a timestamp type, and
            // each is shown in local time with current culture formatting.
            if (type.IsTimestamp())
            {
                PrecisionDateTime dateTime;
                if (value is PrecisionDateTime)
                {
                    dateTime = (PrecisionDateTime)value;
                    dateTime = dateTime.ToLocalTime();
                    return dateTime.ToString(CultureInfo.CurrentCulture);
                }

                // A timestamp value that is not a PrecisionDateTime is unboxed as a DateTime, so
                // any other boxed type makes this cast throw.
                var time = (DateTime)value;
                time = time.ToLocalTime();
                return time.ToString(DateTimeFormatInfo.CurrentInfo);
            }

            if (type.IsString() || PFTypes.IsPath(type))
            {
                string result = value.ToString();
                // Quoting only applies to serialized output; display output keeps the raw text.
                if (!forDisplay)
                {
                    // For example, He said "hi" becomes "He said ""hi""", which StringToScalar
                    // turns back into the original text.
                    result = "\"" + result.Replace("\"", "\"\"") + "\"";
                }
                return result;
            }
            else if (type.IsEnumeration())
            {
                return DataDisplayHelper.DataToDisplayString(value, MaximumDataSize, type);
            }
            else if (type.IsNumeric())
            {
                // G gives the shortest readable form while G17 keeps enough digits to reparse a
                // double exactly; for 0.1, G gives 0.1 and G17 gives 0.10000000000000001.
                if (forDisplay)
                {
                    return String.Format(CultureInfo.CurrentCulture, "{0:G}", value);
                }
                return String.Format(CultureInfo.CurrentCulture, "{0:G17}", value);
            }
            else if (type.IsUnknown())
            {
                return Resources.DataDepotStrings.Unknown;
            }
            else if (type.IsCluster())
            {
                // Returning null sends clusters back to DataElementToString, which renders them
                // through DataDisplayHelper.
                return null;
            }

            // Fallback to conversion
            return DataValueSerializer.GenerateSimpleDataValue(type, value);
        }

        /// <summary>
        /// The globalized string for to serialize an IFormattable so it can be parsed by the string converter.
        /// </summary>
        public static string NumericToString(IFormattable value)
        {
            // Uses the same G17 current-culture format as the serialized numeric branch of
            // ScalarToString.
            return value.ToString("G17", CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Converts a string to a scalar value.
        /// </summary>
        public static object StringToScalar(string serializedValue, out ValriTor foundType)
        {
            // The order of attempts decides the reported type: a non-negative integer such as 5
            // becomes UInt64, -5 fails here and becomes Int64, and 2.5 falls through to Double.
            ulong u64val;
            if (ulong.TryParse(serializedValue, out u64val))
            {
                foundType = PFTypes.UInt64;
                return u64val;
            }

            long i64val;
            if (long.TryParse(serializedValue, out i64val))
            {
                foundType = PFTypes.Int64;
                return i64val;
            }

            double dblval;
            if (double.TryParse(serializedValue, out dblval))
            {
                foundType = PFTypes.Double;
                return dblval;
            }

            // The outer quotes are removed and doubled inner quotes written by ScalarToString
            // are collapsed back.
            if (serializedValue.Length >= 2 && serializedValue.StartsWith("\"", StringComparison.OrdinalIgnoreCase) && serializedValue.EndsWith("\"", StringComparison.OrdinalIgnoreCase))
            {
                // A quoted value is always a string, even when its contents look like a number or
                // a boolean, because the quotes stop the numeric parses above from succeeding.
                foundType = PFTypes.String;
                return serializedValue.Substring(1, serializedValue.Length - 2).Replace("\"\"", "\"");
            }

            bool boolval;
            // Reached only for unquoted text that is not numeric, so true and false parse as
            // Boolean here.
            if (bool.TryParse(serializedValue, out boolval))
            {
                foundType = PFTypes.Boolean;
                return boolval;
            }

            ComplexDouble cpxdblval;
            if (ComplexDouble.TryParse(serializedValue, out cpxdblval))
            {
                foundType = PFTypes.ComplexDouble;
                return cpxdblval;
            }

            // DateTime parsing is tried before PrecisionDateTime; both give the Timestamp type,
            // but the returned object differs.
            DateTime dtval;
            if (DateTime.TryParse(serializedValue, out dtval))
            {
                foundType = PFTypes.Timestamp;
                return dtval;
            }

            PrecisionDateTime dtprecval;
            if (PrecisionDateTime.TryParse(serializedValue, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal, out dtprecval))
            {
                foundType = PFTypes.Timestamp;
                return dtprecval;
            }

            // Text that matches no format is kept as an unquoted string.
            foundType = PFTypes.String;
            return serializedValue;
        }

        /// <summary>
        /// Attempts to parse a serialized value as numeric data
        /// </summary>
        /// <typeparam name="T">The type to parse.</typeparam>
        /// <returns>The parsed value, or null.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Generic approach requires this length of code to deal with disparity of numeric types.")]
        public static T? TryParseData<T>(string serializedValue) where T : struct
        {
            // Only the branch whose type equals T can succeed; if its parse fails, every later
            // type test is false too, so the result is null.
            Type fieldType = typeof(T);
            double dvalue;
            if (fieldType == typeof(double) && double.TryParse(serializedValue, out dvalue))
            {
                // Boxing and then unboxing to T converts the parsed value to the generic return
                // type.
                return (T)(object)dvalue;
            }

            float fvalue;
            if (fieldType == typeof(float) && float.TryParse(serializedValue, out fvalue))
            {
                return (T)(object)fvalue;
            }

            short svalue;
            if (fieldType == typeof(short) && short.TryParse(serializedValue, out svalue))
            {
                return (T)(object)svalue;
            }

            int ivalue;
            if (fieldType == typeof(int) && int.TryParse(serializedValue, out ivalue))
            {
                return (T)(object)ivalue;
            }

            long lvalue;
            if (fieldType == typeof(long) && long.TryParse(serializedValue, out lvalue))
            {
                return (T)(object)lvalue;
            }

            ushort usvalue;
            if (fieldType == typeof(ushort) && ushort.TryParse(serializedValue, out usvalue))
            {
                return (T)(object)usvalue;
            }

            uint uivalue;
            if (fieldType == typeof(uint) && uint.TryParse(serializedValue, out uivalue))
            {
                return (T)(object)uivalue;
            }

            ulong ulvalue;
            if (fieldType == typeof(ulong) && ulong.TryParse(serializedValue, out ulvalue))
            {
                return (T)(object)ulvalue;
            }

            ComplexDouble cpxdvalue;
            if (fieldType == typeof(ComplexDouble) && ComplexDouble.TryParse(serializedValue, out cpxdvalue))
            {
                return (T)(object)cpxdvalue;
            }

            ComplexSingle cpxfvalue;
            if (fieldType == typeof(ComplexSingle) && ComplexSingle.TryParse(serializedValue, out cpxfvalue))
            {
                return (T)(object)cpxfvalue;
            }

            // Also reached for any struct type not listed above, such as decimal or byte.
            return null;
        }

        #endregion
    }
}
