/*
 * Creates the exception objects this library throws, each with a fixed English message built in
 * one place. Public static factories pick the exception kind and text, then go through Format,
 * OutOfRange or Argument to helpers inherited from ExceptionBuilderBase (ArgumentOutOfRange,
 * InvalidArgument, NotSupported, InvalidOperation), or build the exception directly and pass it to
 * Trace. Every factory returns the exception rather than throwing it, so callers write the throw
 * themselves. The class has no fields, so the methods can be called in any order.
 */
using System;
using System.Globalization;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal
{
    /// <summary>Builds (and logs) the exceptions of this library with their messages.</summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// Private and empty so that no instance is made; every member is static.
        /// </summary>
        private ExceptionBuilder()
        {
        }

        private static string Format(string format, params object[] args)
        {
            // The invariant culture keeps message text the same under any thread culture, for
            // example in how a status number is written. Templates must not hold unescaped braces
            // beyond their placeholders, or string.Format throws FormatException. Templates with
            // no placeholders pass through unchanged.
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private static Exception OutOfRange(string argumentName, string format, params object[] args)
        {
            // Formats first, then pairs the text with the parameter name, so the resulting
            // exception reports which argument was out of range.
            return ArgumentOutOfRange(argumentName, Format(format, args));
        }

        private static Exception Argument(string argumentName, string format, params object[] args)
        {
            // Works like OutOfRange but goes through InvalidArgument, for values that are in range
            // yet do not fit the other arguments.
            return InvalidArgument(argumentName, Format(format, args));
        }

        #region Arguments and arrays

        public static Exception ArgumentLessThanZero(string argumentName)
        {
            // The name is used twice, as the parameter name and inside the message; for example
            // "count" gives "The value of 'count' cannot be less than zero."
            return OutOfRange(argumentName, "The value of '{0}' cannot be less than zero.", argumentName);
        }

        public static Exception ArgumentGreaterThanLength(string argumentName)
        {
            return OutOfRange(argumentName, "The value of '{0}' cannot be greater than or equal to the length of the collection.", argumentName);
        }

        public static Exception ArrayCapacityOverflow(string indexName, string countName, string itemsName)
        {
            // The exception is attributed to the index parameter; for example ("index", "count",
            // "elements") yields "The sum of 'index' and 'count' is greater than the number of
            // elements."
            return Argument(indexName, "The sum of '{0}' and '{1}' is greater than the number of {2}.", indexName, countName, itemsName);
        }

        public static Exception ArrayCapacityOverflow(string indexName, string countName, string itemsName, string ownerName)
        {
            // Adds the owner to the end of the message; for example ownerName "the waveform" ends
            // the text with "in the waveform."
            return Argument(indexName, "The sum of '{0}' and '{1}' is greater than the number of {2} in {3}.", indexName, countName, itemsName, ownerName);
        }

        public static Exception BufferOverflow(string indexName, string countName, string bufferName)
        {
            // Unlike ArrayCapacityOverflow, the exception names the buffer parameter, while the
            // index and count names appear only in the text.
            return Argument(bufferName, "The sum of '{0}' and '{1}' is greater than the length of '{2}'.", indexName, countName, bufferName);
        }

        public static Exception ArrayLengthsNotEqual()
        {
            // No parameter name is known here, so the ArgumentException is built directly and
            // passed to Trace instead of going through Argument.
            return Trace(new ArgumentException("The arrays must have the same length."));
        }

        public static Exception ArrayLengthsNotEqual(string argumentName)
        {
            return Argument(argumentName, "The length of '{0}' must equal the length of the other array.", argumentName);
        }

        public static Exception NotEnoughCapacity(string argumentName)
        {
            return Argument(argumentName, "'{0}' is not large enough to hold the items.", argumentName);
        }

        public static Exception InvalidCast(Type fromType, Type toType)
        {
            // Type values are written by their ToString, which gives the full type name, for
            // example System.Int32.
            return Trace(new InvalidCastException(Format("Cannot convert from {0} to {1}.", fromType, toType)));
        }

        public static Exception MethodNotSupported()
        {
            return NotSupported("The method is not supported because the collection has a fixed size.");
        }

        public static Exception Overflow()
        {
            return Trace(new OverflowException("The result is outside the range of the type."));
        }

        public static Exception DivideByZero()
        {
            // Uses the framework's default message for DivideByZeroException.
            return Trace(new DivideByZeroException());
        }

        #endregion

        #region Waveforms and spectra

        public static Exception InvalidAnalogWaveformType(string argumentName, string typeName)
        {
            // argumentName only identifies the parameter; the message names the rejected sample
            // type given in typeName.
            return Argument(argumentName, "{0} is not a valid analog waveform sample type.", typeName);
        }

        public static Exception InvalidComplexWaveformType(string argumentName, string typeName)
        {
            return Argument(argumentName, "{0} is not a valid complex waveform sample type.", typeName);
        }

        public static Exception InvalidSpectrumType(string argumentName, string typeName)
        {
            return Argument(argumentName, "{0} is not a valid spectrum sample type.", typeName);
        }

        public static Exception CapacityLessThanNumberOfSamples(string argumentName)
        {
            // The message is fixed; argumentName only identifies the parameter that carried the
            // too-small capacity.
            return OutOfRange(argumentName, "The capacity cannot be less than the number of samples in the waveform.");
        }

        public static Exception CapacityLessThanNumberOfSpectrumSamples(string argumentName)
        {
            return OutOfRange(argumentName, "The capacity cannot be less than the number of samples in the spectrum.");
        }

        public static Exception NotEnoughWaveformCapacity(string argumentName)
        {
            return Argument(argumentName, "The waveform cannot hold the appended samples.");
        }

        public static Exception NotEnoughSpectrumCapacity(string argumentName)
        {
            return Argument(argumentName, "The spectrum cannot hold the appended samples.");
        }

        public static Exception WaveformSampleOutOfRange(string argumentName)
        {
            // One message covers both ends of the range: a negative index and an index at or past
            // the sample count.
            return OutOfRange(argumentName, "The sample index must be non-negative and less than the number of samples.");
        }

        public static Exception ComplexInt16PolarValuesNotSupported()
        {
            return NotSupported("Magnitude and phase data are not supported for ComplexInt16 waveforms without scaling.");
        }

        #endregion

        #region Timing

        public static Exception SampleTimeStampOverflow()
        {
            return Trace(new ArgumentException("The time stamp of a sample falls outside the range of valid times."));
        }

        public static Exception InvalidIrregularTimeStampLength()
        {
            return Trace(new ArgumentException("The number of irregular time stamps must equal the number of samples."));
        }

        public static Exception TimingMustBeIrregular()
        {
            // Timing errors about the waveform's current state go through InvalidOperation, while
            // errors about passed values are ArgumentException, such as
            // InvalidIrregularTimeStampLength or WaveformTimingDoesNotMatch.
            return InvalidOperation("Time stamps can only be appended to a waveform with irregular timing.");
        }

        public static Exception TimingMustBeRegularOrNoneForAppend()
        {
            return InvalidOperation("Samples without time stamps can only be appended to a waveform with regular timing or no interval.");
        }

        public static Exception WaveformTimingDoesNotMatch(string argumentName)
        {
            return Argument(argumentName, "The timing of the appended waveform does not match the timing of this waveform.");
        }

        public static Exception CannotGenerateTimeStamps()
        {
            return InvalidOperation("Time stamps cannot be generated because the timing has no time stamp.");
        }

        public static Exception NoSampleInterval()
        {
            return InvalidOperation("The timing has no sample interval.");
        }

        public static Exception NoTimeStamp()
        {
            return InvalidOperation("The timing has no time stamp.");
        }

        public static Exception InvalidStartTime()
        {
            return Trace(new ArgumentException("The start time is outside the range of valid times."));
        }

        public static Exception Unordered(string argumentName)
        {
            // The name goes into the sentence unquoted; for example "timeStamps" gives "The
            // timeStamps must be in ascending order."
            return Argument(argumentName, "The {0} must be in ascending order.", argumentName);
        }

        #endregion

        #region Parsing and formatting

        public static Exception DateTimeInvalidFormat(string argumentName)
        {
            // The given string is quoted into the message; FormatException carries no parameter
            // name, so none is recorded.
            return Trace(new FormatException(Format("'{0}' is not a valid date and time.", argumentName)));
        }

        public static Exception TimeSpanInvalidFormat(string argumentName)
        {
            return Trace(new FormatException(Format("'{0}' is not a valid time span.", argumentName)));
        }

        public static Exception TimeSpanInvalidCustomFormat()
        {
            return Trace(new FormatException("The custom time span format is not valid."));
        }

        public static Exception TimeSpanInvalidCustomFormat(char formatCharacter)
        {
            // The offending character is shown in quotes; for example 'q' gives "The custom time
            // span format character 'q' is not valid."
            return Trace(new FormatException(Format("The custom time span format character '{0}' is not valid.", formatCharacter)));
        }

        public static Exception TimeSpanInvalidStandardFormat(char formatCharacter)
        {
            return Trace(new FormatException(Format("'{0}' is not a standard time span format.", formatCharacter)));
        }

        public static Exception InvalidComplexDoubleFormat(string input)
        {
            return Trace(new FormatException(Format("'{0}' is not a valid ComplexDouble.", input)));
        }

        public static Exception InvalidComplexSingleFormat(string input)
        {
            return Trace(new FormatException(Format("'{0}' is not a valid ComplexSingle.", input)));
        }

        public static Exception InvalidComplexInt16Format(string input)
        {
            return Trace(new FormatException(Format("'{0}' is not a valid ComplexInt16.", input)));
        }

        #endregion

        #region Enumeration objects and licensing

        public static Exception EnumObjectNotFound(string argumentName)
        {
            // The message is fixed and leaves out the rejected value; only the parameter name is
            // recorded.
            return Argument(argumentName, "The value does not name a member of the enumeration object.");
        }

        public static Exception ObjectMustBeEnumObject(string argumentName)
        {
            return Argument(argumentName, "The object must be an enumeration object of the same type.");
        }

        public static Exception TypeMustBeEnumObject(string argumentName)
        {
            return Argument(argumentName, "The type must derive from EnumObject.");
        }

        public static Exception IXRIDEXError(int status)
        {
            // The status is formatted here before InvalidOperation receives the finished text; for
            // example status -1 gives "The licensing library reported error -1."
            return InvalidOperation(Format("The licensing library reported error {0}.", status));
        }

        #endregion
    }
}
