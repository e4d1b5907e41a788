/*
 * Provides argument checks that throw exceptions built by ScopeExceptionBuilder and return
 * normally when the value passes.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;

    internal static class ScopeParameterCheck
    {
        internal static void ValidateNotNull<T>(T parameter, string parameterName)
            where T : class
        {
            if (parameter == null)
                throw ScopeExceptionBuilder.ArgumentNull(parameterName);
        }

        internal static void ValidatePropertyNotNull<T>(T value, string propertyName)
            where T : class
        {
            if (value == null)
                throw ScopeExceptionBuilder.ArgumentNull("value", "Property cannot be null.\nProperty name: " + propertyName);
        }

        /// <summary>
        /// Both bounds are inclusive: -2147483648 and 2147483647 pass, while 2147483648 throws
        /// InvalidOperationException with the value in its message.
        /// </summary>
        internal static void ValidateForInt32Overflow(long value, string valueName)
        {
            if (value > Int32.MaxValue || value < Int32.MinValue)
                throw ScopeExceptionBuilder.OperationNotValid(valueName + " cannot be " + value + ". The underlying driver only supports 32-bit integer values.");
        }

        internal static void ValidateIsPositive<T>(T parameter, string parameterName)
            where T : struct, IComparable<T>
        {
            // Zero fails this check: 0 compares equal to default(T), so ValidateIsPositive(0, ...)
            // throws, while 1 passes.
            if (parameter.CompareTo(default(T)) <= 0)
                throw ScopeExceptionBuilder.ArgumentOutOfRange(parameterName);
        }

        internal static void ValidateIsNegative<T>(T parameter, string parameterName)
            where T : struct, IComparable<T>
        {
            // Zero fails here as well, so both sign checks reject zero.
            if (parameter.CompareTo(default(T)) >= 0)
                throw ScopeExceptionBuilder.ArgumentOutOfRange(parameterName);
        }
    }
}
