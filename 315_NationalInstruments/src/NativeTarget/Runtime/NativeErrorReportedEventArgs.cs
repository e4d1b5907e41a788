using System;
using NationalInstruments.ExecutionFramework;
using PublicResources = NationalInstruments.Core.PublicResources;

#pragma warning disable 618
namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides data for the <see cref="ExecutionFramework.IExecutionTarget.ErrorReported"/> event for native errors.
    /// </summary>
    public sealed class NativeErrorReportedEventArgs : ErrorReportedEventArgs
    {
        /// <summary>
        /// Constructs a new instance of <see cref="NativeErrorReportedEventArgs"/>.
        /// </summary>
        /// <param name="topLevelFunction">The function that was running that necessitated the use of the error dialog.</param>
        /// <param name="sourceFunction">The reference icon that caused the error to be raised.</param>
        /// <param name="sourceId">The OwningComponentSourceId of the function that encountered the error.</param>
        /// <param name="error">The error that occurred.</param>
        /// <param name="message">The message returned by the error.</param>
        public NativeErrorReportedEventArgs(ITopLevelExecutable topLevelFunction, ITopLevelExecutable sourceFunction, string sourceId, RuntimeErrorCode error, string message)
            : base(topLevelFunction, sourceFunction, sourceId, message)
        {
            Error = error;
        }

        /// <summary>
        /// Gets the error that occured.
        /// </summary>
        public RuntimeErrorCode Error { get; private set; }

        private int ErrorAsInt
        {
            get { return (int)Error; }
        }

        /// <summary>
        /// Picks the format string for the error code. Each format may use the placeholders {0}
        /// top-level name, {1} source name, {2} message, {3} numeric code and {4} database
        /// description.
        /// </summary>
        private static string GetNativeExecutionErrorFormattingString(RuntimeErrorCode error)
        {
            switch (error)
            {
                case RuntimeErrorCode.StackOverflow:
                    return ErrorReportedFormattingStrings.StackOverflow;
                case RuntimeErrorCode.MemoryFull:
                    return ErrorReportedFormattingStrings.MemoryFull;
                case RuntimeErrorCode.VICallChainTooDeep:
                    return ErrorReportedFormattingStrings.VICallChainTooDeep;
                case RuntimeErrorCode.ExternalCodeMemoryOverwrite:
                    return ErrorReportedFormattingStrings.DllFunctionOverwroteMemory;
                case RuntimeErrorCode.VIInvalidRecursion:
                    // Invalid recursion shares the expected-error format instead of the generic
                    // default.
                    return ErrorReportedFormattingStrings.DefaultExpected;
                default:
                    return ErrorReportedFormattingStrings.Default;
            }
        }

        private string LookUpErrorMessageInDatabase()
        {
            string description;
            if (!ErrorDatabase.TryGetDescription((int)Error, out description))
            {
                // An unknown code gives an empty description, so {4} formats as nothing instead of
                // failing.
                description = string.Empty;
            }

            return description;
        }

        /// <inheritdoc />
        public override bool IsOutOfMemoryError
        {
            get
            {
                return Error == RuntimeErrorCode.MemoryFull;
            }
        }

        /// <inheritdoc />
        public override string ToString(System.Globalization.CultureInfo cultureInfo)
        {
            // The argument order must match the placeholders in every formatting string; both
            // function objects must be non-null.
            return String.Format(cultureInfo, GetNativeExecutionErrorFormattingString(Error),
                TopLevelFunction.CompiledName, SourceFunction.CompiledName, Message, ErrorAsInt, LookUpErrorMessageInDatabase());
        }
    }
}
