using System;
using System.Collections;

namespace NationalInstruments
{
    /// <summary>
    /// Checks arguments and values, throwing the exception an <see cref="ExceptionGenerator"/> method
    /// makes when a check fails.
    /// </summary>
    public static class Verifier
    {
        public static void Verify(bool condition, Func<string, Exception> exception, string message)
        {
            if (!condition)
            {
                throw exception(message);
            }
        }

        /// <summary>Throws when <paramref name="condition"/>, evaluated now, is false.</summary>
        public static void Verify(Func<bool> condition, Func<string, Exception> exception, string message)
        {
            Verify(condition(), exception, message);
        }

        public static void Verify<T>(T value, bool condition, Func<string, Exception> exception, string message)
        {
            Verify(condition, exception, message);
        }

        public static void Verify<T>(T value, bool condition, Func<string, string, Exception> exception, string parameterName, string message)
        {
            if (!condition)
            {
                throw exception(parameterName, message);
            }
        }

        public static void Verify<T>(T value, Func<T, bool> condition, Func<string, string, Exception> exception, string parameterName, string message)
        {
            Verify(value, condition(value), exception, parameterName, message);
        }

        public static void Verify<T>(T value, Func<T, bool> condition, Func<string, Exception> exception, string message)
        {
            Verify(condition(value), exception, message);
        }

        public static void VerifyArgument<T>(T value, bool condition, string parameterName, string message)
        {
            Verify(value, condition, ExceptionGenerator.ArgumentMessage, parameterName, message);
        }

        public static void VerifyArgumentIsNotNull(this object value, string parameterName)
        {
            if (value == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        public static void VerifyArgumentIsNotNullOrEmpty(this string value, string parameterName)
        {
            VerifyArgumentIsNotNull(value, parameterName);
            if (value.Length == 0)
            {
                throw new ArgumentException("The value must not be empty.", parameterName);
            }
        }

        public static void VerifyValueIsNotNullOrEmpty(string value, string message = null)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException(message ?? "The value must not be null or empty.");
            }
        }

        public static void VerifyArgumentIsNotNullOrEmpty<T>(T[] values, string parameterName)
        {
            VerifyArgumentIsNotNull(values, parameterName);
            if (values.Length == 0)
            {
                throw new ArgumentException("The collection must not be empty.", parameterName);
            }
        }

        /// <summary>
        /// Verifies that a sequence argument is given and holds at least one item (the form of the array overload for
        /// any sequence).
        /// </summary>
        /// <param name="values">The sequence.</param>
        /// <param name="parameterName">The name of the parameter.</param>
        public static void VerifyArgumentIsNotNullOrEmpty<T>(System.Collections.Generic.IEnumerable<T> values, string parameterName)
        {
            VerifyArgumentIsNotNull(values, parameterName);
            if (!System.Linq.Enumerable.Any(values))
            {
                throw new ArgumentException("The collection must not be empty.", parameterName);
            }
        }

        public static void VerifyArgumentIsNotNullOrContainsNull(IEnumerable values, string parameterName)
        {
            VerifyArgumentIsNotNull(values, parameterName);
            foreach (var value in values)
            {
                if (value == null)
                {
                    throw new ArgumentException("The collection must not hold null.", parameterName);
                }
            }
        }

        public static void VerifyArgumentIsOfType<T>(this object value, string parameterName = null)
        {
            if (!(value is T))
            {
                throw new ArgumentException("The value must be a " + typeof(T).Name + ".", parameterName);
            }
        }

        /// <summary>
        /// Runs <paramref name="onFailure"/> when the condition is false.
        /// </summary>
        public static void Verify(bool condition, Action onFailure)
        {
            if (!condition)
            {
                onFailure();
            }
        }

        /// <summary>
        /// Throws when <paramref name="value"/> is not a <typeparamref name="T"/>.
        /// </summary>
        public static void VerifyValueIsOfType<T>(object value, string message = null)
        {
            if (!(value is T))
            {
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Throws when <paramref name="value"/> is no member of its enum (for a flags enum, no combination of members):
        /// such a value prints as a number.
        /// </summary>
        public static void VerifyArgumentIsValidEnumValue<T>(T value, string parameterName)
            where T : struct, Enum
        {
            string text = value.ToString();
            if (text.Length == 0 || char.IsDigit(text[0]) || text[0] == '-')
            {
                throw new ArgumentOutOfRangeException(parameterName);
            }
        }

        public static void VerifyValueIsNotNull(this object value, string message = null)
        {
            if (value == null)
            {
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>Throws when a value is null, with the value's name and a message (341's merge command).</summary>
        /// <param name="value">The value.</param>
        /// <param name="name">The name of the value.</param>
        /// <param name="message">Why it may not be null.</param>
        public static void VerifyValueIsNotNull(this object value, string name, string message)
        {
            if (value == null)
            {
                throw new InvalidOperationException(name + ": " + message);
            }
        }
    }
}
