using System;
using System.Resources;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Resources;

namespace NationalInstruments.DAQmx.Api.Internal
{
    [Serializable]
    sealed class DaqException : InvalidOperationException, System.Runtime.Serialization.ISerializable
    {
        public DaqException(int code, string debugMessage)
            : base(debugMessage)
        {
            this.Code = code;
        }

        /// <summary>
        /// Leaves the message to the base default; only the code is recorded.
        /// </summary>
        public DaqException(int code)
        {
            this.Code = code;
        }

        public int Code { get; set; }

        public static readonly ILogger NullLogger = new NullLogger();

        private static readonly System.Threading.ThreadLocal<int> _recursionCount = new System.Threading.ThreadLocal<int>();

        // This static function is used to process the error code and (if applicable)
        // throw an exception.

        // Retrieving the error description can itself fail and end up here again,
        // so nested calls fail fast with a generic description instead of recursing.
        //
        // also, it is better provide what we've got than nothing!
        public static void ThrowOnError(int code, ILogger logger)
        {
            if (code != 0)
            {
                try
                {
                    // Depth before this call: zero on the outermost call on this thread, positive
                    // when a description lookup re-entered here.
                    int count = _recursionCount.Value;

                    // Incremented before any lookup so a nested call sees a nonzero count; the
                    // finally block always undoes it, even when an exception is thrown.
                    _recursionCount.Value++;

                    if (IsFailed(code))
                    {
                        string description;
                        // Only the outermost call asks for the native description; nested calls
                        // use a fixed text so a failing lookup cannot recurse without end.
                        if (count <= 0)
                        {
                            description = ErrorUtilities.GetLastErrorDescription();
                        }
                        else
                        {
                            description = ErrorDescriptions.UnableToRetrieveErrorDescription;
                        }

                        // Throws the exception ExceptionBuilder returns, not a DaqException.
                        throw ExceptionBuilder.MercException(description, code);
                    }
                    else if (IsWarning(code))
                    {
                        string description;
                        if (count <= 0)
                        {
                            // Warnings use the static description for the code rather than the
                            // last-error description.
                            description = ErrorUtilities.GetStaticDescription(code);
                        }
                        else
                        {
                            description = ErrorDescriptions.UnableToRetrieveWarningDescription;
                        }
                        // logger is passed in rather than using a static so it can be replaced in unit tests
                        logger.Warn(code, description);
                    }
                }
                finally
                {
                    _recursionCount.Value--;
                }
            }
        }

        /// <summary>
        /// Negative codes are errors, positive codes are warnings and zero is success.
        /// </summary>
        public static bool IsFailed(int code)
        {
            return code < 0;
        }

        public static bool IsWarning(int code)
        {
            return code > 0;
        }
    }
}
