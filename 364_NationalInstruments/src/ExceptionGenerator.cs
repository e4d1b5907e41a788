using System;

namespace NationalInstruments
{
    /// <summary>
    /// Makes the exceptions that <see cref="Verifier"/> throws.
    /// </summary>
    public static class ExceptionGenerator
    {
        public static Exception Argument(string message)
        {
            return new ArgumentException(message);
        }

        public static Exception ArgumentMessage(string parameterName, string message)
        {
            return new ArgumentException(message, parameterName);
        }

        public static Exception ThrowArgument(string parameterName, string message)
        {
            throw new ArgumentException(message, parameterName);
        }

        /// <summary>
        /// Throws an <see cref="ArgumentException"/> with <paramref name="message"/> (the form the component editor
        /// calls as a statement where an argument is refused).
        /// </summary>
        public static Exception ThrowArgument(string message)
        {
            throw new ArgumentException(message);
        }

        /// <summary>
        /// Throws an <see cref="InvalidStateException"/> with <paramref name="message"/> (the component editor calls it
        /// as a statement).
        /// </summary>
        public static Exception ThrowInvalidState(string message)
        {
            throw InvalidState(message);
        }

        public static Exception InvalidState(string message)
        {
            return new InvalidStateException(message);
        }

        public static Exception ArgumentNull(string message)
        {
            return new ArgumentNullException(null, message);
        }

        public static Exception ArgumentOutOfRange(string message)
        {
            return new ArgumentOutOfRangeException(null, message);
        }

        public static Exception ArgumentOutOfRangeMessage(string parameterName, string message)
        {
            return new ArgumentOutOfRangeException(parameterName, message);
        }

        public static Exception InvalidOperation(string message)
        {
            return new InvalidOperationException(message);
        }

        public static void ThrowInvalidOperation(string message)
        {
            throw InvalidOperation(message);
        }
    }
}
