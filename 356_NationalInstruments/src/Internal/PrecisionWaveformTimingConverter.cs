/*
 * Converts PrecisionWaveformTiming values to and from text shaped as "Prefix: field, field, …",
 * and to an InstanceDescriptor so a code serializer can rebuild the value as a call to one of its
 * static factory methods. ConvertFrom and ConvertTo only check types and dispatch to private
 * helpers. Parsing and formatting hand each timestamp and time-span field to the converters
 * registered for PrecisionDateTime and PrecisionTimeSpan, and separate fields with the culture's
 * list separator. The sample interval mode, HasTimeStamp and whether TimeOffset is zero decide
 * which fields are written and which factory overload is described. No state is kept between
 * calls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;

namespace NationalInstruments.Internal
{
    internal class PrecisionWaveformTimingConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are parsed here; any other source type is accepted only if the base
            // TypeConverter accepts it.
            return sourceType == typeof(String) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // A null value, or one that is not a string, skips the parser and falls through to
            // base.ConvertFrom, which rejects types it cannot handle.
            if (value != null && CanConvertFrom(context, value.GetType()))
            {
                String stringValue = value as String;
                if (stringValue != null)
                {
                    // Parse failures surface as exceptions from ConvertValueFromString, never as a
                    // null return.
                    return ConvertValueFromString(context, culture, stringValue);
                }
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor support lets designer code serialization write the value as a
            // factory-method call instead of a string.
            return destinationType == typeof(InstanceDescriptor) || destinationType == typeof(String) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value != null && CanConvertTo(context, destinationType))
            {
                // Precondition: a non-null value must be a PrecisionWaveformTiming, because this
                // direct cast throws InvalidCastException for any other type before base.ConvertTo
                // is reached.
                PrecisionWaveformTiming timing = (PrecisionWaveformTiming)value;
                if (destinationType == typeof(String))
                {
                    return ConvertValueToString(context, culture, timing);
                }
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return GetInstanceDescriptor(timing);
                }
            }
            // Reached for a null value or for a destination type that only the base converter
            // supports.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [SecurityCritical]
        protected static InstanceDescriptor CreateStaticMethodDescriptor(String methodName, Type[] parameterTypes, object[] parameters)
        {
            // Finds the public static overload on PrecisionWaveformTiming whose parameter types
            // match exactly, so each paramTypes array below must list an existing overload's
            // signature in order, and paramValues must follow the same order.
            MethodInfo method = ReflectionCompatibility.GetMethod(typeof(PrecisionWaveformTiming), methodName, parameterTypes, Accessibility.Public, Scope.Static);
            return new InstanceDescriptor(method, parameters);
        }

        [SecuritySafeCritical]
        private static InstanceDescriptor GetInstanceDescriptor(PrecisionWaveformTiming timing)
        {
            // Stays null for any sample interval mode other than None and Regular, because the
            // switch has no default case.
            InstanceDescriptor instanceDescriptor = null;

            // Each branch picks the shortest overload that still carries the value: the timestamp
            // is passed only when HasTimeStamp is true, and the offset only when it is non-zero.
            // For example, Regular with no timestamp and a zero offset becomes
            // CreateWithRegularInterval(SampleInterval).
            switch (timing.SampleIntervalMode)
            {
                case (WaveformSampleIntervalMode.None):
                    if (timing.HasTimeStamp)
                    {
                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            // PrecisionWaveformTiming.CreateWithNoInterval(PrecisionDateTime, PrecisionTimeSpan);
                            Type[] paramTypes = new Type[] { typeof(PrecisionDateTime), typeof(PrecisionTimeSpan) };
                            object[] paramValues = new object[] { timing.TimeStamp, timing.TimeOffset };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithNoInterval, paramTypes, paramValues);
                        }
                        else
                        {
                            // PrecisionWaveformTiming.CreateWithNoInterval(PrecisionDateTime);
                            Type[] paramTypes = new Type[] { typeof(PrecisionDateTime) };
                            object[] paramValues = new object[] { timing.TimeStamp };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithNoInterval, paramTypes, paramValues);
                        }
                    }
                    else
                    {
                        // PrecisionWaveformTiming.CreateWithNoInterval(PrecisionTimeSpan);
                        Type[] paramTypes = new Type[] { typeof(PrecisionTimeSpan) };
                        // Without a timestamp the offset is passed even when it is zero, because
                        // it is the only argument of this overload.
                        object[] paramValues = new object[] { timing.TimeOffset };
                        instanceDescriptor = CreateStaticMethodDescriptor(CreateWithNoInterval, paramTypes, paramValues);
                    }
                    break;

                case (WaveformSampleIntervalMode.Regular):
                    if (timing.HasTimeStamp)
                    {
                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            // PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime, PrecisionTimeSpan);
                            Type[] paramTypes = new Type[] { typeof(PrecisionTimeSpan), typeof(PrecisionDateTime), typeof(PrecisionTimeSpan) };
                            object[] paramValues = new object[] { timing.SampleInterval, timing.TimeStamp, timing.TimeOffset };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithRegularInterval, paramTypes, paramValues);
                        }
                        else
                        {
                            // PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime);
                            Type[] paramTypes = new Type[] { typeof(PrecisionTimeSpan), typeof(PrecisionDateTime) };
                            object[] paramValues = new object[] { timing.SampleInterval, timing.TimeStamp };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithRegularInterval, paramTypes, paramValues);
                        }
                    }
                    else
                    {
                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            // PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan, PrecisionTimeSpan);
                            Type[] paramTypes = new Type[] { typeof(PrecisionTimeSpan), typeof(PrecisionTimeSpan) };
                            object[] paramValues = new object[] { timing.SampleInterval, timing.TimeOffset };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithRegularInterval, paramTypes, paramValues);
                        }
                        else
                        {
                            // PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan);
                            Type[] paramTypes = new Type[] { typeof(PrecisionTimeSpan) };
                            object[] paramValues = new object[] { timing.SampleInterval };
                            instanceDescriptor = CreateStaticMethodDescriptor(CreateWithRegularInterval, paramTypes, paramValues);
                        }
                    }
                    break;
            }

            return instanceDescriptor;
        }

        private PrecisionWaveformTiming ConvertValueFromString(ITypeDescriptorContext context, CultureInfo culture, String value)
        {
            // The converters are looked up on every call, so the accepted text for each field is
            // whatever the registered PrecisionTimeSpan, PrecisionDateTime, TimeSpan and DateTime
            // converters accept.
            TypeConverter precisionTimeSpanConverter = TypeDescriptor.GetConverter(typeof(PrecisionTimeSpan));
            TypeConverter precisionDateTimeConverter = TypeDescriptor.GetConverter(typeof(PrecisionDateTime));
            TypeConverter timeSpanConverter = TypeDescriptor.GetConverter(typeof(TimeSpan));
            TypeConverter dateTimeConverter = TypeDescriptor.GetConverter(typeof(DateTime));
            // Stays null when the prefix is unknown or the field count fits no overload; the check
            // after parsing turns that into an exception.
            PrecisionWaveformTiming result = null;

            // Splits the text into a word-character prefix and everything after the colon and any
            // following whitespace. For example, "Regular: A, B" gives the mode "Regular" and the
            // remainder "A, B". With this pattern, a successful match always has three groups.
            Match m = Regex.Match(value, @"^(\w+):\s*(.*)");
            if (m.Success && m.Groups.Count == 3)
            {
                String mode = m.Groups[1].Value;
                String remainder = m.Groups[2].Value;
                String listSeparator = ConversionUtility.GetListSeparator(culture);
                // Splits on the list separator plus any whitespace after it, so with "," the
                // remainder "A, B, C" becomes "A", "B", "C". An empty remainder still gives one
                // empty element, which is then handed to the field converters.
                String[] parameters = Regex.Split(remainder, listSeparator + @"\s*");
                // The prefix comparison is ordinal and case-sensitive, so "regular:" is rejected.
                if (mode == RegularPrefix && parameters.Length > 0)
                {
                    // In Regular mode the first field is always the sample interval. It is parsed
                    // before the count check, so a bad interval throws even when the count is also
                    // wrong.
                    PrecisionTimeSpan sampleInterval = ParsePrecisionTimeSpan(precisionTimeSpanConverter, timeSpanConverter, context, culture, parameters[0]);
                    // Three fields mean interval, timestamp and offset, and two mean interval and
                    // timestamp. Four or more fields match no branch and end in the conversion
                    // exception.
                    if (parameters.Length == 3)
                    {
                        // CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime, PrecisionTimeSpan);
                        PrecisionDateTime timestamp = ParsePrecisionDateTime(precisionDateTimeConverter, dateTimeConverter, context, culture, parameters[1]);
                        PrecisionTimeSpan offset = ParsePrecisionTimeSpan(precisionTimeSpanConverter, timeSpanConverter, context, culture, parameters[2]);
                        result = PrecisionWaveformTiming.CreateWithRegularInterval(sampleInterval, timestamp, offset);
                    }
                    else if (parameters.Length == 2)
                    {
                        // CreateWithRegularInterval(PrecisionTimeSpan, PrecisionDateTime);
                        PrecisionDateTime timestamp = ParsePrecisionDateTime(precisionDateTimeConverter, dateTimeConverter, context, culture, parameters[1]);
                        result = PrecisionWaveformTiming.CreateWithRegularInterval(sampleInterval, timestamp);
                    }
                    else if (parameters.Length == 1)
                    {
                        // CreateWithRegularInterval(PrecisionTimeSpan);
                        result = PrecisionWaveformTiming.CreateWithRegularInterval(sampleInterval);
                    }
                }
                else if (mode == NonePrefix && parameters.Length > 0)
                {
                    // In None mode, two fields are read as timestamp then offset. More than two
                    // fields leave result null.
                    if (parameters.Length == 2)
                    {
                        // CreateWithNoInterval(PrecisionDateTime, PrecisionTimeSpan);
                        PrecisionDateTime timestamp = ParsePrecisionDateTime(precisionDateTimeConverter, dateTimeConverter, context, culture, parameters[0]);
                        PrecisionTimeSpan offset = ParsePrecisionTimeSpan(precisionTimeSpanConverter, timeSpanConverter, context, culture, parameters[1]);
                        result = PrecisionWaveformTiming.CreateWithNoInterval(timestamp, offset);
                    }
                    else if (parameters.Length == 1)
                    {
                        // A single None field can be either an offset or a timestamp. It is tried
                        // as a time span first, and only a NotSupportedException or
                        // ArgumentException from that parse or from the factory call switches to a
                        // timestamp parse. Any other exception type reaches the caller.
                        try
                        {
                            // CreateWithNoInterval(PrecisionTimeSpan);
                            PrecisionTimeSpan offset = ParsePrecisionTimeSpan(precisionTimeSpanConverter, timeSpanConverter, context, culture, parameters[0]);
                            result = PrecisionWaveformTiming.CreateWithNoInterval(offset);
                        }
                        catch (NotSupportedException)
                        {
                            // CreateWithNoInterval(PrecisionDateTime);
                            PrecisionDateTime timestamp = ParsePrecisionDateTime(precisionDateTimeConverter, dateTimeConverter, context, culture, parameters[0]);
                            result = PrecisionWaveformTiming.CreateWithNoInterval(timestamp);
                        }
                        catch (ArgumentException)
                        {
                            // CreateWithNoInterval(PrecisionDateTime);
                            PrecisionDateTime timestamp = ParsePrecisionDateTime(precisionDateTimeConverter, dateTimeConverter, context, culture, parameters[0]);
                            result = PrecisionWaveformTiming.CreateWithNoInterval(timestamp);
                        }
                    }
                }
            }

            // GetConvertFromException builds the base converter's standard conversion exception
            // naming the input text; it is thrown here, so callers never receive null.
            if (result == null)
            {
                throw GetConvertFromException(value);
            }

            return result;
        }

        /// <summary>
        /// The input must satisfy both the standard TimeSpan converter and the PrecisionTimeSpan
        /// converter, and an exception from either reaches the caller. Only the PrecisionTimeSpan
        /// converter's result is returned.
        /// </summary>
        private static PrecisionTimeSpan ParsePrecisionTimeSpan(TypeConverter precisionTimeSpanConverter, TypeConverter timeSpanConverter, ITypeDescriptorContext context, CultureInfo culture, String parameter)
        {
            // Calling TimeSpanConverter.ConvertFromString and ignoring the return value is dumb, but validation mode can throw extra errors
#pragma warning disable 168
            object timeSpan = timeSpanConverter.ConvertFromString(context, culture, parameter);
#pragma warning restore 168
            object precisionTimeSpan = precisionTimeSpanConverter.ConvertFromString(context, culture, parameter);

            return (PrecisionTimeSpan)precisionTimeSpan;
        }

        /// <summary>
        /// As with time spans, the text must pass both the standard DateTime converter and the
        /// PrecisionDateTime converter, and only the latter's value is kept.
        /// </summary>
        private static PrecisionDateTime ParsePrecisionDateTime(TypeConverter precisionDateTimeConverter, TypeConverter dateTimeConverter, ITypeDescriptorContext context, CultureInfo culture, String parameter)
        {
            // Calling TimeDateConverter.ConvertFromString and ignoring the return value is dumb, but validation mode can throw extra errors
#pragma warning disable 168
            object dateTime = dateTimeConverter.ConvertFromString(context, culture, parameter);
#pragma warning restore 168
            object precisionDateTime = precisionDateTimeConverter.ConvertFromString(context, culture, parameter);

            return (PrecisionDateTime)precisionDateTime;
        }

        /// <summary>
        /// Writes the prefix, a colon and a space, then the fields, each separated by the list
        /// separator plus one space. With "," as separator, Regular with a timestamp and a non-zero
        /// offset gives "Regular: I, T, O", where I, T and O are the converted field strings.
        /// </summary>
        private static String ConvertValueToString(ITypeDescriptorContext context, CultureInfo culture, PrecisionWaveformTiming timing)
        {
            TypeConverter precisionTimeSpanConverter = TypeDescriptor.GetConverter(typeof(PrecisionTimeSpan));
            TypeConverter precisionDateTimeConverter = TypeDescriptor.GetConverter(typeof(PrecisionDateTime));

            // Returned as null for sample interval modes other than None and Regular.
            string result = null;
            String listSeparator = ConversionUtility.GetListSeparator(culture);
            // The offset is converted up front for every mode, even in branches that do not write
            // it.
            String offset = precisionTimeSpanConverter.ConvertToString(context, culture, timing.TimeOffset);

            switch (timing.SampleIntervalMode)
            {
                case (WaveformSampleIntervalMode.None):
                    if (timing.HasTimeStamp)
                    {
                        String sampleTime = precisionDateTimeConverter.ConvertToString(context, culture, timing.TimeStamp);
                        // Everything from the first space onward is dropped from the converted
                        // timestamp. For example, "X Y" becomes "X". A string without a space is
                        // kept whole, and the upper-bound test always holds when a space is found.
                        int indexWhiteSpace = sampleTime.IndexOf(' ');
                        if (indexWhiteSpace >= 0 && indexWhiteSpace < sampleTime.Length)
                        {
                            sampleTime = sampleTime.Remove(indexWhiteSpace, sampleTime.Length - indexWhiteSpace);
                        }

                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            // The offset is appended only when it is non-zero, which matches the
                            // two-field None form that the parser reads as timestamp then offset.
                            result = String.Format(culture, "{0}: {1}{2} {3}", NonePrefix, sampleTime, listSeparator, offset);
                        }
                        else
                        {
                            result = String.Format(culture, "{0}: {1}", NonePrefix, sampleTime);
                        }
                    }
                    else
                    {
                        // Without a timestamp, only the offset is written, even when it is zero,
                        // so the output is never a bare "None: ".
                        result = String.Format(culture, "{0}: {1}", NonePrefix, offset);
                    }
                    break;

                case (WaveformSampleIntervalMode.Regular):
                    // The sample interval is always the first Regular field, in every branch
                    // below.
                    String sampleRate = precisionTimeSpanConverter.ConvertToString(context, culture, timing.SampleInterval);
                    if (timing.HasTimeStamp)
                    {
                        String sampleTime = precisionDateTimeConverter.ConvertToString(context, culture, timing.TimeStamp);
                        // Same truncation at the first space as in the None branch.
                        int indexWhiteSpace = sampleTime.IndexOf(' ');
                        if (indexWhiteSpace >= 0 && indexWhiteSpace < sampleTime.Length)
                        {
                            sampleTime = sampleTime.Remove(indexWhiteSpace, sampleTime.Length - indexWhiteSpace);
                        }

                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            result = String.Format(culture, "{0}: {1}{2} {3}{4} {5}", RegularPrefix, sampleRate, listSeparator, sampleTime, listSeparator, offset);
                        }
                        else
                        {
                            result = String.Format(culture, "{0}: {1}{2} {3}", RegularPrefix, sampleRate, listSeparator, sampleTime);
                        }
                    }
                    else
                    {
                        if (timing.TimeOffset != PrecisionTimeSpan.Zero)
                        {
                            result = String.Format(culture, "{0}: {1}{2} {3}", RegularPrefix, sampleRate, listSeparator, offset);
                        }
                        else
                        {
                            result = String.Format(culture, "{0}: {1}", RegularPrefix, sampleRate);
                        }
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Both the parser and the formatter use these prefixes, so changing one changes the text
        /// that is written and the text that is accepted.
        /// </summary>
        private const String RegularPrefix = "Regular";
        private const String NonePrefix = "None";

        /// <summary>
        /// These must equal the names of PrecisionWaveformTiming's static factory methods, because
        /// CreateStaticMethodDescriptor looks them up by name through reflection.
        /// </summary>
        private const String CreateWithRegularInterval = "CreateWithRegularInterval";
        private const String CreateWithNoInterval = "CreateWithNoInterval";
    }
}
