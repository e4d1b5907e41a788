/*
 * Guard helpers that throw exceptions built by SwitchExceptionBuilder when an argument fails a
 * check, and return normally otherwise.
 */
using NationalInstruments.Restricted;
using System;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchParameterCheck
    {
        /// <summary>
        /// Null of any reference or nullable type gives ArgumentNullException. A boxed int below
        /// zero gives InvalidOperationException whose message is parameterName. Every other value
        /// passes, including zero and negative non-int numbers such as -1.0 or -1L.
        /// </summary>
        public static void Validate<T>(T parameter, string parameterName)
        {
            if (parameter == null)
            {
                if (parameter == null)
                {
                    throw SwitchExceptionBuilder.NullValue(parameterName);
                }
            }
            else if (parameter is int && (int)(object)parameter < 0)
            {
                throw new System.InvalidOperationException(parameterName);
            }
        }
        
        public static void ValidateNotNull<T>(T parameter, string parameterName) where T : class
        {
            if (parameter == null)
            {
                throw SwitchExceptionBuilder.NullValue(parameterName);
            }
        }

        public static void ValidateIsPositive<T>(T parameter, string parameterName) where T : struct, IComparable<T>
        {
            // Compares against default(T), which is zero for numeric types: 0 and -3 throw, 1
            // passes.
            if (parameter.CompareTo(default(T)) <= 0)
            {
                throw SwitchExceptionBuilder.OutOfRange(parameterName);
            }
        }

        public static void ValidateIsNegative<T>(T parameter, string parameterName) where T : struct, IComparable<T>
        {
            if (parameter.CompareTo(default(T)) >= 0)
            {
                throw SwitchExceptionBuilder.OutOfRange(parameterName);
            }
        }

        public static void ValidateIsNotNegative<T>(T parameter, string parameterName) where T : struct, IComparable<T>
        {
            // Zero passes here; only values below default(T) throw.
            if (parameter.CompareTo(default(T)) < 0)
            {
                throw SwitchExceptionBuilder.OutOfRange(parameterName, SwitchExceptionBuilder.GetResourceString("xNegativeArgument"));
            }
        }

        public static void ValidateNotEmpty(string value, string parameterName)
		{
            // An empty string is reported with the same null-argument exception as null.
            if (String.IsNullOrEmpty(value))
			{
				throw SwitchExceptionBuilder.NullValue(parameterName);
			}
		}
    }
}
