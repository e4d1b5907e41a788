/*
 * Converts WaveformTiming values to and from a text form of a prefix, a colon and a list of
 * arguments, and to an InstanceDescriptor that designer code serialization can use to rebuild the
 * value. ConvertFrom hands strings to ConvertValueFromString, which parses the prefix with a
 * regex, splits the arguments on the culture's list separator and parses each one with the stock
 * TimeSpan and DateTime converters. ConvertTo sends string requests to ConvertValueToString and
 * descriptor requests to GetInstanceDescriptor. Both output paths pick a case from three
 * properties: whether SampleIntervalMode is Regular or None, whether HasTimeStamp is set, and
 * whether TimeOffset is non-zero. The parser reads the same argument order that the writer
 * produces.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Converts <see cref="WaveformTiming"/> objects to and from other representations.
    /// </summary>
    /// <remarks>
    /// This converter is used with the <c>TypeConverter</c> designer attribute on the <see cref="WaveformTiming"/> class.
    /// This is necessary to guarantee seemless support for the property in legacy projects, ensuring the value dependedent
    /// visibility of properties derived from the value of <see cref="WaveformTiming"/> instances can work correctly.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    class WaveformTimingConverter : TypeConverter
    {
        /// <summary>
        /// These prefixes are written by ConvertValueToString and compared by exact, case-sensitive
        /// equality in ConvertValueFromString, so "regular:" does not parse.
        /// </summary>
        private const string RegularPrefix = "Regular";
        private const string NonePrefix = "None";

        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // string converts to WaveformTiming
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Input that is not a string, including null, goes to the base converter, which
            // reports that the conversion is not supported.
            if (value is string && CanConvertFrom(context, value.GetType()))
            {
                string stringVal = value as string;
                return ConvertValueFromString(context, culture, stringVal);
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <inheritdoc/>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // string and instance descriptor conversions supported.
            return destinationType == typeof(InstanceDescriptor) || destinationType == typeof(string)
                || base.CanConvertTo(context, destinationType);
        }

        /// <inheritdoc/>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null value skips the cast and goes to the base converter. Debug.Assert checks the
            // type only in debug builds; in other builds a value of another type fails at the cast
            // instead.
            if (value != null && CanConvertTo(context, destinationType))
            {
                Debug.Assert(value is WaveformTiming);
                WaveformTiming timing = (WaveformTiming)value;
                if (destinationType == typeof(string))
                {
                    return ConvertValueToString(context, culture, timing);
                }
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    return GetInstanceDescriptor(timing);
                }
            }
            // Reached for a null value or for a destination type other than string or
            // InstanceDescriptor.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [SecurityCritical]
        [SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Reflection.Accessibility", Justification = "New rules from a newer version of FxCop are combined under Security category instead of Portability.  These rules only apply to Silverlight")]
#pragma warning disable ITL0001
        protected InstanceDescriptor CreateStaticMethodDescriptor(string methodName, Type[] parameterTypes, object[] parameters)
#pragma warning restore ITL0001
        {
            // Finds the public static overload on WaveformTiming whose parameter types match
            // parameterTypes exactly, so each name and type array passed in must match a real
            // factory overload.
            System.Reflection.MethodInfo methodInfo = System.Reflection.ReflectionCompatibility.GetMethod(typeof(WaveformTiming), methodName, parameterTypes, System.Reflection.Accessibility.Public, System.Reflection.Scope.Static);
            // Passing true marks the descriptor as complete, so the serializer emits only this
            // factory call and sets no further properties.
            return new InstanceDescriptor(methodInfo as System.Reflection.MemberInfo, parameters, true);
        }

        [SecuritySafeCritical]
        private InstanceDescriptor GetInstanceDescriptor(WaveformTiming timing)
        {
            InstanceDescriptor descriptor = null;
            Type[] types;
            object[] args;
            // Chooses the shortest factory overload. The timestamp is left out when HasTimeStamp
            // is false, and the offset is left out when it equals TimeSpan.Zero. For example, a
            // Regular timing with no timestamp and a zero offset becomes
            // CreateWithRegularInterval(sampleInterval).
            if (timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                if (timing.HasTimeStamp)
                {
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        types = new Type[] { typeof(TimeSpan), typeof(DateTime), typeof(TimeSpan) };
                        args = new object[] { timing.SampleInterval, timing.TimeStamp, timing.TimeOffset };
                        descriptor = CreateStaticMethodDescriptor("CreateWithRegularInterval", types, args);
                    }
                    else
                    {
                        types = new Type[] { typeof(TimeSpan), typeof(DateTime) };
                        args = new object[] { timing.SampleInterval, timing.TimeStamp };
                        descriptor = CreateStaticMethodDescriptor("CreateWithRegularInterval", types, args);
                    }
                }
                else
                {
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        types = new Type[] { typeof(TimeSpan), typeof(TimeSpan) };
                        args = new object[] { timing.SampleInterval, timing.TimeOffset };
                        descriptor = CreateStaticMethodDescriptor("CreateWithRegularInterval", types, args);
                    }
                    else
                    {
                        types = new Type[] { typeof(TimeSpan) };
                        args = new object[] { timing.SampleInterval };
                        descriptor = CreateStaticMethodDescriptor("CreateWithRegularInterval", types, args);
                    }
                }
            }
            else if (timing.SampleIntervalMode == WaveformSampleIntervalMode.None)
            {
                if (timing.HasTimeStamp)
                {
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        types = new Type[] { typeof(DateTime), typeof(TimeSpan) };
                        args = new object[] { timing.TimeStamp, timing.TimeOffset };
                        descriptor = CreateStaticMethodDescriptor("CreateWithNoInterval", types, args);
                    }
                    else
                    {
                        types = new Type[] { typeof(DateTime) };
                        args = new object[] { timing.TimeStamp };
                        descriptor = CreateStaticMethodDescriptor("CreateWithNoInterval", types, args);
                    }
                }
                else
                {
                    // Without a timestamp the offset is always passed, even when it is zero,
                    // because a None timing needs at least one argument.
                    types = new Type[] { typeof(TimeSpan) };
                    args = new object[] { timing.TimeOffset };
                    descriptor = CreateStaticMethodDescriptor("CreateWithNoInterval", types, args);
                }
            }

            // For any mode other than Regular or None, no branch runs and null is returned.
            return descriptor;
        }

        private WaveformTiming ConvertValueFromString(ITypeDescriptorContext context, CultureInfo culture, string value)
        {
            // get the component type converter from TimeSpan and DateTime because we know how to convert those to and from invariant strings.
            TypeConverter timeSpanConverter = TypeDescriptor.GetConverter(typeof(TimeSpan));
            TypeConverter dateTimeConverter = TypeDescriptor.GetConverter(typeof(DateTime));
            WaveformTiming result = null;

            // Capture the prefix [None|Regular] and the remainer
            Match match = Regex.Match(value, @"^(\w+):\s*(.*)");
            // With exactly two capture groups, a successful match always yields three groups,
            // group 0 being the whole match.
            if (match.Success && match.Groups.Count == 3)
            {
                // PreFix either Regular or None
                string preFix = match.Groups[1].Value;

                // this captured the rest of the string after the prefix
                string args = match.Groups[2].Value;

                // The same culture-dependent separator is used when writing, which keeps output
                // and parsing in step for a given culture.
                string separator = ConversionUtility.GetListSeparator(culture);

                // break the arguments up into an array delimeted by the culture specific list separator.
                string[] argStrings = Regex.Split(args, separator + @"\s*");

                // Switch on the prefix
                if (preFix == RegularPrefix && argStrings.Length != 0)
                {
                    // we know the first argument is always the sampleInterval.
                    TimeSpan sampleInterval = (TimeSpan)timeSpanConverter.ConvertFromString(context, culture, argStrings[0]);
                    // Three arguments are read in the order the writer emits them: sample
                    // interval, timestamp, offset.
                    if (argStrings.Length == 3)
                    {
                        DateTime timeStamp = (DateTime)dateTimeConverter.ConvertFromString(context, culture, argStrings[1]);
                        TimeSpan offset = (TimeSpan)timeSpanConverter.ConvertFromString(context, culture, argStrings[2]);
                        result = WaveformTiming.CreateWithRegularInterval(sampleInterval, timeStamp, offset);
                    }
                    else if (argStrings.Length == 2)
                    {
                        // Two arguments are ambiguous: the second one can be an offset or a
                        // timestamp. TimeSpan parsing is tried first. If it throws anything, the
                        // text is parsed as a DateTime. If that also fails, its exception
                        // propagates to the caller. "Regular: 00:00:01, 00:00:05" produces a
                        // one-second interval with a five-second offset.
                        TimeSpan offset;
                        try
                        {
                            offset = (TimeSpan)timeSpanConverter.ConvertFromString(context, culture, argStrings[1]);
                        }
                        catch
                        {
                            DateTime timeStamp = (DateTime)dateTimeConverter.ConvertFromString(context, culture, argStrings[1]);
                            // Returns directly, because a timing built in this branch cannot be
                            // null and needs no check at the end.
                            return WaveformTiming.CreateWithRegularInterval(sampleInterval, timeStamp);
                        }
                        result = WaveformTiming.CreateWithRegularInterval(sampleInterval, offset);
                    }
                    else if (argStrings.Length == 1)
                    {
                        result = WaveformTiming.CreateWithRegularInterval(sampleInterval);
                    }
                }
                else if (preFix == NonePrefix && argStrings.Length != 0)
                {
                    // Two arguments under None are always read as timestamp then offset, with no
                    // fallback.
                    if (argStrings.Length == 2)
                    {
                        DateTime timeStamp = (DateTime)dateTimeConverter.ConvertFromString(context, culture, argStrings[0]);
                        TimeSpan offset = (TimeSpan)timeSpanConverter.ConvertFromString(context, culture, argStrings[1]);
                        result = WaveformTiming.CreateWithNoInterval(timeStamp, offset);
                    }
                    if (argStrings.Length == 1)
                    {
                        // A single None argument uses the same order as the Regular branch: offset
                        // first, then timestamp if TimeSpan parsing throws.
                        TimeSpan offset;
                        try
                        {
                            offset = (TimeSpan)timeSpanConverter.ConvertFromString(context, culture, argStrings[0]);
                        }
                        catch
                        {
                            DateTime timeStamp = (DateTime)dateTimeConverter.ConvertFromString(context, culture, argStrings[0]);
                            return WaveformTiming.CreateWithNoInterval(timeStamp);
                        }
                        result = WaveformTiming.CreateWithNoInterval(offset);
                    }
                }
            }

            // A missing colon, an unknown prefix or an unsupported argument count (such as four
            // arguments) leaves result null and ends in the standard conversion exception.
            if (result == null)
            {
                throw GetConvertFromException(value);
            }

            return result;
        }

        /// <summary>
        /// Builds the text form that ConvertValueFromString reads. The prefix is followed by ": ",
        /// and arguments are joined by the culture list separator plus one space, which the
        /// parser's \s* absorbs.
        /// </summary>
        private static string ConvertValueToString(ITypeDescriptorContext context, CultureInfo culture, WaveformTiming timing)
        {
            // get the component type converter from TimeSpan and DateTime because we know how to convert those to and from invariant strings.
            TypeConverter timeSpanConverter = TypeDescriptor.GetConverter(typeof(TimeSpan));
            TypeConverter dateTimeConverter = TypeDescriptor.GetConverter(typeof(DateTime));

            // The resulting string we're building.
            string result = null;

            string separator = ConversionUtility.GetListSeparator(culture);
            // Formatted up front even though some branches never use it.
            string offsetString = timeSpanConverter.ConvertToString(context, culture, timing.TimeOffset);

            if (timing.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
            {
                string sampleIntervalString = timeSpanConverter.ConvertToString(context, culture, timing.SampleInterval);
                if (timing.HasTimeStamp)
                {
                    string timeStampString = dateTimeConverter.ConvertToString(context, culture, timing.TimeStamp);
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        // The full form is interval, timestamp, offset. With a separator of ",", a
                        // one-second interval and a two-second offset give "Regular: 00:00:01,
                        // <timestamp>, 00:00:02".
                        result = String.Format(culture, @"{0}: {1}{2} {3}{4} {5}", RegularPrefix, sampleIntervalString, separator, timeStampString, separator, offsetString);
                    }
                    else
                    {
                        // The offset is dropped when zero, leaving two arguments. The parser's
                        // DateTime fallback reads these back as interval plus timestamp.
                        result = String.Format(culture, @"{0}: {1}{2} {3}", RegularPrefix, sampleIntervalString, separator, timeStampString);
                    }
                }
                else
                {
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        result = String.Format(culture, @"{0}: {1}{2} {3}", RegularPrefix, sampleIntervalString, separator, offsetString);
                    }
                    else
                    {
                        // With no timestamp and a zero offset, only the interval is written, which
                        // parses back through the one-argument branch.
                        result = String.Format(culture, @"{0}: {1}", RegularPrefix, sampleIntervalString); ;
                    }
                }
            }
            else if (timing.SampleIntervalMode == WaveformSampleIntervalMode.None)
            {
                if (timing.HasTimeStamp)
                {
                    string timeStampString = dateTimeConverter.ConvertToString(context, culture, timing.TimeStamp);
                    if (timing.TimeOffset != TimeSpan.Zero)
                    {
                        // Writes timestamp then offset, matching the two-argument None branch of
                        // the parser.
                        result = String.Format(culture, @"{0}: {1}{2} {3}", NonePrefix, timeStampString, separator, offsetString);
                    }
                    else
                    {
                        result = String.Format(culture, @"{0}: {1}", NonePrefix, timeStampString);
                    }
                }
                else
                {
                    // The offset is written even when zero, as in "None: 00:00:00". That text
                    // parses back through the TimeSpan path to CreateWithNoInterval(offset).
                    result = String.Format(culture, @"{0}: {1}", NonePrefix, offsetString);
                }
            }
            // For a mode other than Regular or None, result stays null and null is returned.
            return result;
        }
    }
}
