namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// A helper class that provides easier argument validation.
    /// </summary>
    public static class DSCArgumentValidation
    {
        /// <summary>
        /// Verifies the the argument of <paramref name="value"/> passes the validation of <paramref name="test"/> and
        /// calls <paramref name="action"/> if the <paramref name="test"/> fails.
        /// </summary>
        /// <typeparam name="TValidate">Type of the validation variable to validate.</typeparam>
        /// <param name="value">The value in to validate.</param>
        /// <param name="argName">The name of the argument which has failed validation to be used in the exception message.</param>
        /// <param name="message">The message to be passed to the calling function.</param>
        /// <param name="test">The test to perform on the value.</param>
        /// <param name="action">The action to call upon failure.</param>
        public static void DSCVerifyArgument<TValidate>(TValidate value, string argName, string message, Predicate<TValidate> test, Action<string, string> action)
        {
            // When action is null, the test is never run, so a null action turns validation into a
            // no-op.
            if (action != null && !test(value))
            {
                // The action is expected to throw; if it returns instead, execution continues in
                // the caller.
                action(argName, message);
            }
        }

        /// <summary>
        /// Verifies the value of <paramref name="value"/> is not null and throws an exception if it is.
        /// </summary>
        /// <exception cref="ArgumentNullException">When the <paramref name="value"/> is null.</exception>
        /// <param name="value">The value in to validate.</param>
        /// <param name="argName">The name of the argument which has failed.</param>
        public static void DSCVerifyArgumentIsNotNull(this object value, string argName)
        {
            // The message defaults to an empty string.
            value.DSCVerifyArgumentIsNotNull(argName, string.Empty);
        }

        /// <summary>
        /// Verifies the value of <paramref name="value"/> is not null and throws an exception if it is
        /// with an <paramref name="message"/> that was passed in.
        /// </summary>
        /// <exception cref="ArgumentNullException">When the <paramref name="value"/> is null.</exception>
        /// <param name="value">The value in to validate.</param>
        /// <param name="argName">The name of the argument which has failed.</param>
        /// <param name="message">The message to place in the exception.</param>
        public static void DSCVerifyArgumentIsNotNull(this object value, string argName, string message)
        {
            // The predicate tests the captured value, which is the same object passed in, so the
            // result is unaffected.
            DSCVerifyArgument(
                value,
                argName,
                message,
                v => !ReferenceEquals(value, null),
                ThrowArgumentNull);
        }

        /// <summary>
        /// Verifies the value of <paramref name="value"/> is not empty or contains null and throws an exception if it is.
        /// </summary>
        public static void DSCVerifyArgumentIsNotNullOrEmpty(this string value, string argName)
        {
            value.DSCVerifyArgumentIsNotNullOrEmpty(argName, string.Empty);
        }

        /// <summary>
        /// Verifies the value of <paramref name="value"/> is not empty or contains null and throws an <exception cref="ArgumentException"/> with LabVIEW error code if it is.
        /// </summary>
        public static void DSCVerifyArgumentIsNotNullOrEmpty(this string value, string argName, string message)
        {
            // An empty string is rejected the same way as null, using the same exception path.
            DSCVerifyArgument(
                value,
                argName,
                message,
                s => !string.IsNullOrEmpty(value),
                ThrowArgumentNull);
        }

        /// <summary>
        /// Verifies the value of <paramref name="enumValue"/> is valid and throws an exception if it is not.
        /// </summary>
        /// <exception cref="ArgumentException">When the <paramref name="enumValue"/> is not defined in its enumeration.</exception>
        public static void DSCVerifyIsValidEnumValue(this Enum enumValue, string argName)
        {
            enumValue.DSCVerifyIsValidEnumValue(argName, string.Empty);
        }

        /// <summary>
        /// Verifies the value of <paramref name="enumValue"/> is valid and throws an exception
        /// with the message being <paramref name="message"/> if it is not.
        /// </summary>
        /// <exception cref="ArgumentException">When the <paramref name="enumValue"/> is not defined in its enumeration.</exception>
        public static void DSCVerifyIsValidEnumValue(this Enum enumValue, string argName, string message)
        {
            // The type is taken from the boxed value, so calling this on a null reference throws
            // before validation runs.
            Type enumType = enumValue.GetType();
            // Enum.IsDefined matches only declared values, so combinations of flags that are not
            // declared themselves fail.
            DSCVerifyArgument(
                enumValue,
                argName,
                message,
                v => Enum.IsDefined(enumType, v),
                ThrowArgumentException);
        }

        private static void ThrowArgumentNull(string argName, string message)
        {
            // Every null-argument failure carries the same LabVIEW error code, which
            // GetLabVIEWErrorCode reads back.
            throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentNullException(argName, message), -1967362033);
        }

        private static void ThrowArgumentException(string argName, string message)
        {
            // This uses the same code as the null case, so callers cannot tell the two failures
            // apart by code alone.
            throw ExceptionHelpers.SetLabVIEWErrorCode(new ArgumentException(message, argName), -1967362033);
        }
    }
}
