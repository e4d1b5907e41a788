using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// Argument checks made before a call reaches the driver, so a bad argument throws the driver's own error
    /// instead of failing later in the framework or in native code.
    /// </summary>
    internal static class DCPowerParameterCheck
    {
        internal static void ValidateNotNull<T>(T parameter, string parameterName)
            where T : class
        {
            if (parameter == null)
                throw DCPowerExceptionBuilder.ArgumentNull(parameterName);
        }

        internal static void ValidateChannelStringIsNotNull(string channelString)
        {
            ValidateNotNull(channelString, "channelString");
        }

        /// <summary>Zero is not positive, so 0 is rejected.</summary>
        internal static void ValidateIsPositive<T>(T parameter, string parameterName)
            where T : struct, IComparable<T>
        {
            if (parameter.CompareTo(default(T)) <= 0)
                throw DCPowerExceptionBuilder.ArgumentOutOfRange(parameterName);
        }

        internal static void ValidateIsPositiveOrZero<T>(T parameter, string parameterName)
            where T : struct, IComparable<T>
        {
            if (parameter.CompareTo(default(T)) < 0)
                throw DCPowerExceptionBuilder.ArgumentOutOfRange(parameterName);
        }

        /// <summary>Zero is not negative, so 0 is rejected.</summary>
        internal static void ValidateIsNegative<T>(T parameter, string parameterName)
            where T : struct, IComparable<T>
        {
            if (parameter.CompareTo(default(T)) >= 0)
                throw DCPowerExceptionBuilder.ArgumentOutOfRange(parameterName);
        }
    }
}
