/*
 * Turns an integer status code into an outcome. A negative code throws a DaqException that carries
 * the code, a positive code goes to the logger as a warning with an empty message, and zero does
 * nothing.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    internal sealed class DaqException : InvalidOperationException, ISerializable
    {
        /// <summary>
        /// Can be passed to ThrowOnError by callers that have no logger of their own; the logger is
        /// only used for positive codes.
        /// </summary>
        public static readonly ILogger NullLogger = new NullLogger();


        /// <summary>
        /// Keeps the base exception's default message; only Code identifies the failure.
        /// </summary>
        public DaqException(int code)
        {
            this.Code = code;
        }

        public DaqException(int code, string debugMessage)
            : base(debugMessage)
        {
            this.Code = code;
        }

        public static void ThrowOnError(int code, ILogger logger)
        {
            if (IsFailed(code))
            {
                throw new DaqException(code);
            }
            else if (IsWarning(code))
            {
                logger.Warn(code, string.Empty);
            }
        }

        public static bool IsFailed(int code)
        {
            return code < 0;
        }

        public static bool IsWarning(int code)
        {
            return code > 0;
        }

        public int Code
        {
            get;
            private set;
        }
    }

}
