using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

using NationalInstruments.DAQmx.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Factory for the exceptions the driver throws; every builder routes its exception through
    /// Trace before returning it.
    /// </summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        private ExceptionBuilder()
            : base()
        {
        }

        /// <summary>
        /// Creates generic DaqException (without taskName) with overridedn message generated from the error code and the StatusDescription
        /// </summary>
        /// <param name="errorCode">Error code of the DAQmx error.</param>
        /// <param name="desc">Usages of the module that caused the exception.</param>
        /// <returns>A generic (not specialized) DaqException override</returns>
        public static Exception DaqExceptionWithCode(int errorCode, StatusDescription desc)
        {
            return DaqExceptionWithCodeAndTaskName(errorCode, null, desc);
        }

        /// <summary>
        /// Creates generic DaqException (without taskName) with overridedn message generated from the error code
        /// </summary>
        /// <param name="errorCode">Error code of the DAQmx error.</param>
        /// <returns>A generic (not specialized) DaqException override</returns>
        public static Exception DaqExceptionWithCode(int errorCode)
        {
            return DaqExceptionWithCodeAndTaskName(errorCode, null, null);
        }

        /// <summary>
        /// Creates generic DaqException (with taskName) with overridedn message generated from the error code and the StatusDescription
        /// </summary>
        /// <param name="errorCode">Error code of the DAQmx error.</param>
        /// <returns>A generic (not specialized) DaqException override</returns>
        public static Exception DaqExceptionWithCodeAndTaskName(int errorCode, String taskName, StatusDescription desc)
        {
            StringBuilder sb = new StringBuilder();

            // Message layout: static description, then the usage block, the task name and last the
            // status code, each block split by a blank line.
            sb.Append(ErrorUtilities.GetStaticDescription(errorCode));
            
            // Without a description the usage block and its blank line are left out altogether.
            if (desc != null) 
            {
                sb.Append("\n\n");
                sb.Append(desc.ToString());
            }

            // Both null and empty task names drop the task line.
            if (!String.IsNullOrEmpty(taskName)) 
            {
                sb.AppendFormat("\n\n{0}: {1}", UsageTypes.TaskName, taskName);
            }

            // The status code line is always present, so ReplaceErrorCode can rely on finding the
            // code in the text.
            sb.AppendFormat("\n\n{0}: {1}", UsageTypes.StatusCode, errorCode);

            return Trace(new DaqException(sb.ToString(), errorCode));
        }

        /// <summary>
        /// Creates generic DaqException (with taskName) with overridedn message generated from the error code
        /// </summary>
        /// <param name="errorCode">Error code of the DAQmx error.</param>
        /// <returns>A generic (not specialized) DaqException override</returns>
        public static Exception DaqExceptionWithCodeAndTaskName(int errorCode, String taskName)
        {
            return ExceptionBuilder.DaqExceptionWithCodeAndTaskName(errorCode, taskName, null);
        }

        /// <summary>
        /// Creates a new exception based upon an old exception, but does something
        /// that doesn't need a db roundtrip to fix the default exception error code
        /// message
        /// </summary>
        /// <param name="newCode">New value for the error code.</param>
        /// <param name="exception">Exception containing information to base this exception on</param>
        /// <returns>A generic (not specialized) DaqException override</returns>
        public static Exception ReplaceErrorCode(int newCode, DaqException exception)
        {
            // Rewrites the existing message rather than rebuilding it, so usage details and task
            // name carry over under the new code.
            string msg = ErrorUtilities.ReplaceStaticDescription(exception.Message, exception.Error, newCode);
            return Trace(new DaqException(msg, newCode));
        }

        /// <summary>
        /// Creates generic DaqException with explicit error description and error code
        /// </summary>
        /// <param name="details">Details of the DAQmx error</param>
        /// <param name="errorCode">Error code of the DAQmx error</param>
        /// <returns>A generic (not specialized) DaqException</returns>
        public static Exception MercException(string details, int errorCode)
        {
            return Trace(new DaqException(details, errorCode));
        }

        public static Exception EnumeratorBeforeFirstElementException(string containedClassName)
        {
            string errorMessageFormatString = ErrorDescriptions.EnumeratorBeforeFirstElement;

            string errorMessage = String.Format(CultureInfo.InvariantCulture, errorMessageFormatString, containedClassName);
            return Trace(new InvalidOperationException(errorMessage));
        }

        public static Exception EnumeratorInvalidException(string containedClassName)
        {
            string errorMessageFormatString = ErrorDescriptions.EnumeratorInvalid;

            string errorMessage = String.Format(CultureInfo.InvariantCulture, errorMessageFormatString, containedClassName);
            return Trace(new InvalidOperationException(errorMessage));
        }

        public static Exception InvalidIAsyncResult()
        {
            string errorMessage = ErrorDescriptions.InvalidIAsyncResult;

            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception InvalidArrayLength()
        {
            string errorMessage = ErrorDescriptions.InvalidArrayLength;

            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception InvalidWaveformCapacity()
        {
            string errorMessage = ErrorDescriptions.InvalidWaveformCapacity;

            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception InvalidNegativeTimeSpan(string timeSpanName)
        {
            string errorMessageFormatString = ErrorDescriptions.InvalidNegativeTimeSpan;

            string errorMessage = String.Format(CultureInfo.InvariantCulture, errorMessageFormatString, timeSpanName);
            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception EveryNSamplesEventWrittenIntervalIsZeroOrNegative(string taskName)
        {
            string baseErrorMessage = ErrorDescriptions.EveryNSamplesEventWrittenIntervalIsZeroOrNegative;

            StringBuilder sb = new StringBuilder();
            sb.Append(baseErrorMessage);
            sb.AppendFormat("\n\n{0}: {1}", UsageTypes.TaskName, taskName);
            
            // These use the message-only constructor, so Error stays zero for them.
            return Trace(new DaqException(sb.ToString()));
        }

        public static Exception EveryNSamplesEventReadIntervalIsZeroOrNegative(string taskName)
        {
            string baseErrorMessage = ErrorDescriptions.EveryNSamplesEventReadIntervalIsZeroOrNegative;

            StringBuilder sb = new StringBuilder();
            sb.Append(baseErrorMessage);
            sb.AppendFormat("\n\n{0}: {1}", UsageTypes.TaskName, taskName);

            return Trace(new DaqException(sb.ToString()));
        }


        public static Exception ArgumentEnumNotDefined(string enumArgumentName)
        {
            string errorMessageFormatString = ErrorDescriptions.ArgumentEnumNotDefined;

            string errorMessage = String.Format(CultureInfo.InvariantCulture, errorMessageFormatString, enumArgumentName);
            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception ArgumentNull(string paramName)
        {
            // The parameter name is not put into the message; every null argument reports the same
            // fixed code.
            return Trace(ExceptionBuilder.DaqExceptionWithCode(-200604));
        }

        public static Exception ArgumentNullWithTaskName(string paramName, string taskName)
        {
            // Same fixed code as ArgumentNull, with the task name added to the message.
            return Trace(ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200604, taskName));
        }

        public static Exception InvalidWaveformCountForRead()
        {
            string errorMessage =
                ErrorDescriptions.InvalidWaveformCountForRead;

            return Trace(new ArgumentException(errorMessage));
        }

        public static Exception UnknownScaleType()
        {
            string errorMessage =
                ErrorDescriptions.UnknownScaleType;

            return Trace(new ArgumentException(errorMessage));
        }

    }
}
