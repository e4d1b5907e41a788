/*
 * Shared helpers for the JSON layer. Deserialize and Serialize wrap JavaScriptSerializer and turn
 * its failures into SystemsManagementException with ErrorCode.ResponseSyntax. The timestamp
 * helpers convert between DateTime and a text form of four hex words that counts seconds from 1904
 * plus a 64-bit binary fraction of a second. SysApiToJsonType and JsonToSysApiType translate
 * property values between SystemApi.SysProperty lists and JSON values tagged with the type strings
 * of _typeMap, and AddSmsPropertyJsonToPropertyBag uses the latter to fill a property bag. The
 * remaining helpers check status codes and null responses and convert refresh flags.
 */
using NationalInstruments.SystemsManagement.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Web.Script.Serialization;

namespace NationalInstruments.SystemsManagement
{
    internal static class Utilities
    {
        /// <summary>
        /// Equals 2^64 − 60,052,752,000, where 60,052,752,000 is the number of seconds from
        /// 0001-01-01 to 1904-01-01 (695,055 days). In unchecked UInt64 arithmetic, adding it
        /// subtracts those seconds and subtracting it adds them, so one constant serves both
        /// directions.
        /// </summary>
        private static readonly UInt64 offsetBetween0001And1904 = 18446744013656799616;
        /// <summary>
        /// DateTime ticks per second, since one tick is 100 ns.
        /// </summary>
        private static readonly UInt64 ticksConversionUnit = 10000000;
        /// <summary>
        /// Type strings written by SysApiToJsonType; JsonToSysApiType switches on the same seven
        /// strings, so a change here must be matched there.
        /// </summary>
        private static readonly Dictionary<SystemApi.PropertyType, string> _typeMap =
            new Dictionary<SystemApi.PropertyType, string>
            {
                {SystemApi.PropertyType.Bool, "bool"},
                {SystemApi.PropertyType.Double, "double"},
                {SystemApi.PropertyType.Int, "int"},
                {SystemApi.PropertyType.UnsignedInt, "uint"},
                {SystemApi.PropertyType.UnicodeString, "string"},
                {SystemApi.PropertyType.Timestamp, "timestamp"},
                {SystemApi.PropertyType.Guid, "guid"}
            };

        /// <summary>
        /// Negative status codes are fatal, while zero and positive codes are not;
        /// TaskContext.SetExceptionIfFatal relies on this to fail a task.
        /// </summary>
        public static bool IsFatal(int errorCode)
        {
            return errorCode < 0;
        }

        public static T Deserialize<T>(string jsonString) where T : class
        {
            // Null or empty input gives null instead of an error, so callers must check for null;
            // so does the JSON null, which Mono's serializer refuses at the top level.
            if (string.IsNullOrEmpty(jsonString) || jsonString == "null")
            {
                return null;
            }

            try
            {
                var jSerializer = new JavaScriptSerializer();
                // JavaScriptSerializer rejects input longer than MaxJsonLength, so the limit is
                // raised to the input's own length rather than failing on large responses.
                if (jsonString.Length > jSerializer.MaxJsonLength)
                {
                    jSerializer.MaxJsonLength = jsonString.Length;
                }

                return jSerializer.Deserialize<T>(jsonString);
            }
            catch (ArgumentException)
            {
                // Parse and conversion failures surface as ResponseSyntax with the raw text
                // appended; exceptions of other types pass through unchanged.
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
            catch (InvalidOperationException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
            catch (MissingMethodException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
        }

        /// <summary>
        /// Same as the generic overload but for a runtime Type, and without its null or "null"
        /// shortcut: a null string throws NullReferenceException at the length check, and that
        /// exception is not caught.
        /// </summary>
        public static object Deserialize(string jsonString, Type type)
        {
            try
            {
                var jSerializer = new JavaScriptSerializer();
                if (jsonString.Length > jSerializer.MaxJsonLength)
                {
                    jSerializer.MaxJsonLength = jsonString.Length;
                }

                return jSerializer.Deserialize(jsonString, type);
            }
            catch (ArgumentException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
            catch (InvalidOperationException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
            catch (MissingMethodException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax,
                                                     "Could not deserialize\n" + jsonString);
            }
        }

        public static string Serialize(object jsonObject)
        {
            try
            {
                var jsSerializer = new JavaScriptSerializer();
                // Output length is not limited, so only errors from the object graph itself reach
                // the handlers below.
                jsSerializer.MaxJsonLength = int.MaxValue;
                return jsSerializer.Serialize(jsonObject);
            }
            catch (ArgumentException)
            {
                // Unlike Deserialize, no text is attached to the exception.
                throw new SystemsManagementException(ErrorCode.ResponseSyntax);
            }
            catch (InvalidOperationException)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax);
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
            MessageId = "System.DateTime.TryParse(System.String,System.IFormatProvider,System.Globalization.DateTimeStyles,System.DateTime@)")]
        internal static DateTime Iso8601StringToDateTime(string dateTimeString)
        {
            var retval = new DateTime();
            // A null provider means the current culture's format information is used.
            DateTime.TryParse(dateTimeString, null, DateTimeStyles.RoundtripKind, out retval);
            return retval;
        }

        /// <summary>
        /// Parses four space-separated hex words, least significant first: w0 and w1 form a 64-bit
        /// binary fraction of a second, and w2 and w3 the whole seconds since 1904-01-01. For
        /// example, "0 80000000 0 0" has zero seconds and a fraction of 2^63/2^64 = 0.5, giving
        /// 1904-01-01 00:00:00.5 UTC.
        /// </summary>
        internal static DateTime SysApiSerializedStringToDateTime(string dateTimeString)
        {
            // Fewer than four parts throws IndexOutOfRangeException and extra parts are ignored; a
            // doubled space yields an empty part, which fails to parse with FormatException.
            var parts = dateTimeString.Split(
                    new[] { ' ' });
            // A word with more than eight hex digits throws OverflowException, which
            // JsonToSysApiType turns into FormatException.
            var w0 = UInt32.Parse(parts[0], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var w1 = UInt32.Parse(parts[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var w2 = UInt32.Parse(parts[2], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            var w3 = UInt32.Parse(parts[3], NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // Subtracting the offset wraps back to seconds since 0001: in the example, 0 minus the
            // offset gives 60,052,752,000.
            var integralPart = (((UInt64)w3 << 32) | w2) - offsetBetween0001And1904;
            var fractionalPartUInt64 = ((UInt64)w1 << 32) | w0;
            // Scales the 64-bit fraction into [0, 1); a double keeps only 53 bits of it, which is
            // still far finer than one tick.
            var fractionalPartInDouble = Math.Pow(2, -64) * fractionalPartUInt64;
            // The whole seconds are counted in ticks as integers: summed in a double they would be
            // rounded to 128 ticks. A value outside the DateTime range throws
            // ArgumentOutOfRangeException, and JsonToSysApiType relies on that.
            return new DateTime((Int64)(integralPart * ticksConversionUnit) +
                                (Int64)(fractionalPartInDouble * ticksConversionUnit),
                                   DateTimeKind.Utc);
        }

        /// <summary>
        /// Inverse of SysApiSerializedStringToDateTime. Ticks are used as they are, whatever the
        /// Kind, so a Local value is written without conversion to UTC. Dates before 1904 wrap to a
        /// seconds value of 2^64 minus the distance, which the parser wraps back.
        /// </summary>
        public static string DateTimeToSerializedSysApiString(DateTime dateTime)
        {
            var ticks = dateTime.Ticks;
            var ticksInSeconds = (UInt64)ticks / ticksConversionUnit;
            // For 1904-01-01 00:00:00.5 the ticks are 600,527,520,005,000,000 and the whole
            // seconds 60,052,752,000, and adding the offset wraps those seconds to 0.
            var secondsSince1904 = ticksInSeconds + offsetBetween0001And1904;
            // The leftover ticks, 5,000,000 in the example, as a fraction of a second in [0, 1).
            var fractionalPartInDouble = ((double)(ticks - (long)(ticksInSeconds * ticksConversionUnit))) /
                                         ticksConversionUnit;
            // A fraction of 0.5 becomes 2^63; the largest remainder, 0.9999999, stays below 2^64,
            // so the cast cannot overflow.
            var fractionalPart = (UInt64)(Math.Pow(2, 64) * fractionalPartInDouble);
            UInt32[] words = new UInt32[4];
            words[3] = (UInt32)(secondsSince1904 >> 32);
            words[2] = (UInt32)(secondsSince1904);
            words[1] = (UInt32)(fractionalPart >> 32);
            words[0] = (UInt32)(fractionalPart);
            // Words are written least significant first, in uppercase hex without leading zeros,
            // so the example gives "0 80000000 0 0", which the parser reads back.
            return String.Format("{0:X} {1:X} {2:X} {3:X}", words[0], words[1], words[2], words[3]);
        }

        /// <summary>
        /// Converts a property's values to a JSON value: one value gives a scalar and more give an
        /// array. The first element's Type selects both the type string and the conversion for
        /// every element, so an empty list throws ArgumentOutOfRangeException and a type missing
        /// from _typeMap throws KeyNotFoundException.
        /// </summary>
        public static object SysApiToJsonType(List<SystemApi.SysProperty> sysapiProperties, out string typeString)
        {
            var sysApiType = sysapiProperties[0].Type;
            typeString = _typeMap[sysApiType];
            switch (sysApiType)
            {
                case SystemApi.PropertyType.Bool:
                case SystemApi.PropertyType.Int:
                case SystemApi.PropertyType.UnsignedInt:
                case SystemApi.PropertyType.UnicodeString:
                    {
                        if (sysapiProperties.Count == 1)
                        {
                            return sysapiProperties[0].Value;
                        }

                        // Bool, int, uint and string values are already representable in JSON and
                        // pass through unchanged.
                        return sysapiProperties.Select(p => p.Value).ToArray();
                    }

                case SystemApi.PropertyType.Double:
                    {
                        if (sysapiProperties.Count == 1)
                        {
                            // Doubles go through DoubleToJsonValue so that infinities and NaN
                            // survive as text.
                            return DoubleToJsonValue((double)sysapiProperties[0].Value);
                        }

                        return sysapiProperties.Select(p => DoubleToJsonValue((double)p.Value)).ToArray();
                    }

                case SystemApi.PropertyType.Guid:
                    {
                        if (sysapiProperties.Count == 1)
                        {
                            // Guids are written as strings in the default format, which new
                            // Guid(string) in JsonToSysApiType accepts.
                            return sysapiProperties[0].Value.ToString();
                        }

                        return sysapiProperties.Select(p => p.Value.ToString()).ToArray();
                    }

                case SystemApi.PropertyType.Timestamp:
                    {
                        if (sysapiProperties.Count == 1)
                        {
                            // Timestamps use the hex-word form, not ISO 8601.
                            return DateTimeToSerializedSysApiString((DateTime)sysapiProperties[0].Value);
                        }

                        return sysapiProperties.Select(p => DateTimeToSerializedSysApiString((DateTime)p.Value)).ToArray();
                    }
            }

            return null;
        }

        private static object DoubleToJsonValue(double d)
        {
            return double.IsInfinity(d) || double.IsNaN(d)
                ? d.ToString(CultureInfo.InvariantCulture)
                : (object)d;
        }

        /// <summary>
        /// Converts a JSON value and its type string into SysProperty values: one per array
        /// element, or a single one for a scalar. An unknown type string matches no case and
        /// returns an empty list. Format, cast and overflow errors all surface as FormatException.
        /// </summary>
        public static List<SystemApi.SysProperty> JsonToSysApiType(object jsonValue, string type)
        {
            var newValues = new List<SystemApi.SysProperty>();

            try
            {
                // A JSON array comes as object[] from the .NET Framework's serializer and as an
                // ArrayList from Mono's. Any other array type becomes null through the as cast.
                var array = (jsonValue as ArrayList)?.ToArray() ?? jsonValue as object[];
                // A null jsonValue leaves array null and throws NullReferenceException here.
                var isArray = array != null || jsonValue.GetType().IsArray;

                switch (type)
                {
                    case "bool":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty((bool)v)));
                            }
                            else
                            {
                                // A value of another JSON kind, such as a number, fails this cast
                                // with InvalidCastException.
                                newValues.Add(new SystemApi.SysProperty((bool)jsonValue));
                            }
                            break;
                        }

                    case "string":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty((string)v)));
                            }
                            else
                            {
                                newValues.Add(new SystemApi.SysProperty((string)jsonValue));
                            }
                            break;
                        }

                    case "int":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty(Convert.ToInt32(v, CultureInfo.InvariantCulture))));
                            }
                            else
                            {
                                // Convert accepts any numeric value or numeric string: 2.5 rounds
                                // to 2 and 3.5 to 4, and values beyond the Int32 range throw
                                // OverflowException.
                                newValues.Add(new SystemApi.SysProperty(Convert.ToInt32(jsonValue, CultureInfo.InvariantCulture)));
                            }
                            break;
                        }

                    case "double":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty(Convert.ToDouble(v, CultureInfo.InvariantCulture))));
                            }
                            else
                            {
                                newValues.Add(new SystemApi.SysProperty(Convert.ToDouble(jsonValue, CultureInfo.InvariantCulture)));
                            }
                            break;
                        }

                    case "uint":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty(Convert.ToUInt32(v, CultureInfo.InvariantCulture))));
                            }
                            else
                            {
                                // Negative numbers throw OverflowException, which becomes
                                // FormatException below.
                                newValues.Add(new SystemApi.SysProperty(Convert.ToUInt32(jsonValue, CultureInfo.InvariantCulture)));
                            }
                            break;
                        }

                    case "guid":
                        {
                            if (isArray)
                            {
                                newValues.AddRange(array
                                    .Select(v => new SystemApi.SysProperty(new Guid((string)v))));
                            }
                            else
                            {
                                // A malformed guid string throws FormatException, which passes
                                // through unchanged.
                                newValues.Add(new SystemApi.SysProperty(new Guid((string)jsonValue)));
                            }
                            break;
                        }

                    case "timestamp":
                        {
                            try
                            {
                                if (isArray)
                                {
                                    // AddRange takes this Select one item at a time, so a failing
                                    // element can leave earlier ones already added; the catch
                                    // below clears them, dropping the whole property. Only
                                    // ArgumentOutOfRangeException leads to this empty result, and
                                    // other failures propagate.
                                    newValues.AddRange(array
                                        .Select(v => new SystemApi.SysProperty(SysApiSerializedStringToDateTime((string)v))));
                                }
                                else
                                {
                                    newValues.Add(new SystemApi.SysProperty(SysApiSerializedStringToDateTime((string)jsonValue)));
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {
                                // This should only happen if we got a timestamp beyond what DateTime supports.
                                newValues.Clear();
                            }

                            break;
                        }
                }
            }
            catch (FormatException)
            {
                // FormatException is rethrown unchanged, without the message used for the two
                // cases below.
                throw;
            }
            catch (OverflowException e)
            {
                // Overflow and cast errors become FormatException with the original as the inner
                // exception, so one exception type covers every malformed value.
                throw new FormatException(
                    "The property bag json was formatted incorrectly",
                    e);
            }
            catch (InvalidCastException e)
            {
                throw new FormatException(
                    "The property bag json was formatted incorrectly",
                    e);
            }

            return newValues;
        }

        /// <summary>
        /// Adds each JSON property's values to the bag: a property with tag T and three values sets
        /// tags T, T+1 and T+2. A null array adds nothing, as does a property whose values convert
        /// to an empty list. An exception from JsonToSysApiType stops the loop, leaving earlier
        /// properties already set.
        /// </summary>
        public static void AddSmsPropertyJsonToPropertyBag(SystemApi.PropertyBag bag, SmsPropertyJson[] properties)
        {
            if (properties == null)
            {
                return;
            }

            foreach (var prop in properties)
            {
                var values = JsonToSysApiType(prop.value, prop.type);


                // For DriverUserAlias0 with persist true and values a, b and c, only a is stored
                // persisted; b and c go to the next two tags unpersisted.
                for (var j = 0; j < values.Count; j++)
                {
                    var newValue = values[j];

                    // For the user alias property, only persist the first value in the property bag.
                    var persist = prop.persist && (j == 0 || (SystemApi.AttributeTag)(prop.tag) != SystemApi.AttributeTag.DriverUserAlias0);

                    // In the case that a sysapi property has multiple values, we received them on the wire as the original 
                    // tagname == attribute + attribute value, so we need to add in the attribute value we're processing to 
                    // ascertain to which attributeTag the value corresponds
                    bag.SetProperty((SystemApi.AttributeTag)(prop.tag + j), newValue, persist);
                }
            }
        }

        /// <summary>
        /// Deserialize&lt;T&gt; returns null for empty or "null" input, so this check turns such a
        /// response into ResponseSyntax.
        /// </summary>
        internal static void CheckResponseNonNullAndThrow(object obj)
        {
            if (obj == null)
            {
                throw new SystemsManagementException(ErrorCode.ResponseSyntax);
            }
        }

        /// <summary>
        /// A true all returns All at once and ignores the other fields; otherwise each set field
        /// adds its flag, so feeds and sysapi give Feeds | PropertyBags, and no set fields give
        /// None. A null argument throws NullReferenceException.
        /// </summary>
        internal static RefreshableMinionProperties ConvertRefreshObjectToFlags(RefreshableMinionPropertiesJson refreshedProperties)
        {
            var retVal = RefreshableMinionProperties.None;

            if (refreshedProperties.all)
            {
                return RefreshableMinionProperties.All;
            }

            if (refreshedProperties.feeds)
            {
                retVal |= RefreshableMinionProperties.Feeds;
            }

            if (refreshedProperties.grains)
            {
                retVal |= RefreshableMinionProperties.Grains;
            }

            if (refreshedProperties.packages)
            {
                retVal |= RefreshableMinionProperties.Packages;
            }

            // sysapi maps to PropertyBags, the only field whose name differs from its flag.
            if (refreshedProperties.sysapi)
            {
                retVal |= RefreshableMinionProperties.PropertyBags;
            }

            return retVal;
        }

        /// <summary>
        /// Inverse of ConvertRefreshObjectToFlags. HasFlag(All) holds only when every bit of All is
        /// present; in that case only all is set, and the four specific fields stay false.
        /// </summary>
        internal static RefreshableMinionPropertiesJson ConvertRefreshFlagsToObject(RefreshableMinionProperties properties)
        {
            var retVal = new RefreshableMinionPropertiesJson();

            var refreshAll = properties.HasFlag(RefreshableMinionProperties.All);

            retVal.all = refreshAll;

            retVal.feeds = !refreshAll && properties.HasFlag(RefreshableMinionProperties.Feeds);

            retVal.grains = !refreshAll && properties.HasFlag(RefreshableMinionProperties.Grains);

            retVal.packages = !refreshAll && properties.HasFlag(RefreshableMinionProperties.Packages);

            retVal.sysapi = !refreshAll && properties.HasFlag(RefreshableMinionProperties.PropertyBags);

            return retVal;
        }
    }
}
