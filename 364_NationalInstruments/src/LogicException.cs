using System;

// Written new: the exception of a broken internal rule that the compiler chain (189, 048, 028, 178, 018) and 260
// throw and assert with; no part declared it.
namespace NationalInstruments
{
    /// <summary>
    /// Thrown when the program's own logic finds a state its rules exclude (not a fault of the user's input).
    /// </summary>
    [Serializable]
    public class LogicException : Exception
    {
        public LogicException()
        {
        }

        public LogicException(string message)
            : base(message)
        {
        }

        public LogicException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Throws a <see cref="LogicException"/> when <paramref name="condition"/> is false.
        /// </summary>
        public static void Assert(bool condition)
        {
            Assert(condition, "Logic assertion failed.");
        }

        /// <summary>
        /// Throws a <see cref="LogicException"/> with <paramref name="message"/> when <paramref name="condition"/> is false.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
            {
                ThrowLogicException(message);
            }
        }

        /// <summary>
        /// Throws a <see cref="LogicException"/> with <paramref name="message"/>.
        /// </summary>
        public static void ThrowLogicException(string message)
        {
            throw new LogicException(message);
        }
    }
}
