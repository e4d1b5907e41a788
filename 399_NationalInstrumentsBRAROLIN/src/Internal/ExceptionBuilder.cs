/*
 * Turns driver failures and API misuse into exceptions for callers to throw, and it never throws
 * anything itself. Driver error codes go through one pipeline: MakeErrorCodeString picks a fixed
 * message, which is wrapped in a GpibException along with the code and a count read from GpibDll.
 * TranslateGpibException then maps that GpibException onto ArgumentException or
 * InvalidOperationException, keeping the GpibException as the inner exception. Library-loading
 * failures and misuse of Begin/End async calls skip that pipeline and build standard exceptions
 * directly. ErrorChecker is one caller: it decides when to throw and takes its exceptions from
 * here.
 */
namespace NationalInstruments.BRAROLIN.Internal
{
    using System;
    using NationalInstruments.Restricted;

    // Builds exceptions, most are System exceptions
    // in which there is a very large variety of inputs

    /// <summary>
    /// Creates exceptions
    /// </summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// The only constructor is private and every other member is static, so the class is used
        /// only through its type name.
        /// </summary>
        private ExceptionBuilder()
        {
        }

        /// <summary>
        /// Used without translation by GpibAuthenticationFailed, GpibNotFound and
        /// GpibOperationNotFound, which report library-loading problems rather than driver error
        /// codes.
        /// </summary>
        private static readonly string GpibAuthenticationFailedMessage = "The NI-488.2 Driver library authentication failed.";
        private static readonly string GpibNotFoundMessage = "The NI-488.2 Driver library cannot be found.  Either Gpib is not installed, or Gpib is improperly installed.";
        private static readonly string GpibOperationNotFoundMessage = "This operation is not available in the NI-488.2 Driver library currently installed on the system.";

        /*******************************************************************
        *                             Error Strings
        *******************************************************************/
        private static readonly string EDVR = "Driver Error";
        /// <summary>
        /// MakeErrorCodeString picks one of these messages for each GpibError it knows. EDVR is
        /// also its fallback for any code without a case, so changing EDVR's text also changes the
        /// message for unknown codes.
        /// </summary>
        private static readonly string ECIC = "Method requires GPIB interface to be CIC";
        private static readonly string ENOL = "No Listeners on the GPIB";
        private static readonly string EADR = "GPIB interface not addressed correctly";
        private static readonly string EARG = "Invalid argument to method";
        private static readonly string ESAC = "GPIB interface not System Controller as required";
        private static readonly string EABO = "I/0 operation aborted";
        private static readonly string ENEB = "Nonexistent GPIB interface";
        private static readonly string EDMA = "DMA Error";
        private static readonly string EOIP = "Asynchronous I/O operation in progress";
        private static readonly string ECAP = "No capability for operation (may be returned for if an invalid argument is passed to a method).";
        private static readonly string EFSO = "File System Error";
        private static readonly string EBUS = "GPIB bus error";
        private static readonly string ESTB = "Serial poll status byte lost";
        private static readonly string ESRQ = "SRQ stuck in ON position";
        private static readonly string ETAB = "Table problem";
        private static readonly string ELCK = "GPIB interface in locked and cannot be accessed";
        private static readonly string EARM = "The ibnotify delegate failed to rearm";
        private static readonly string EHDL = "The input handle is invalid or out of range";
        private static readonly string EWIP = "A wait is already in progress on the specified unit descriptor";
        private static readonly string ERST = "The event notification was cancelled due to a reset of the interface";
        // TIMO and IOTIMO strings are not returned from the function MakeErrorCodeString, yet we want to use the same
        // strings below to specify why an exception is being thrown in GpibException
        private static readonly string TIMO = "Time limit exceeded to complete operation.";
        /// <summary>
        /// IOTIMO is read only by AsyncIOTimeout. TIMO is read only by GpibError(GpibStatusFlags),
        /// when the status carries the Timeout bit.
        /// </summary>
        private static readonly string IOTIMO = "Asynchronous Operation Exceeded Timeout Value.";

        /*******************************************************************
        *                             End / Begin Error Strings
        *******************************************************************/
        private static readonly string EndBeforeBeginRead = "EndRead was called before BeginRead.";
        /// <summary>
        /// These three messages are selected by EndAsyncOpCalledBeforeBeginAsyncOp according to the
        /// CurrentIOOperation value.
        /// </summary>
        private static readonly string EndBeforeBeginWrite = "EndWrite was called before BeginWrite.";
        private static readonly string EndBeforeBeginCommand = "EndSendCommands was called before BeginSendCommands.";
        /// <summary>
        /// Paired with the parameter name "asyncResult" in InvalidAsyncResult, so the resulting
        /// exception names the argument that was rejected.
        /// </summary>
        private static readonly string InvalidAsyncResultMessage = "The given asynchronous operation is invalid for this method.";

        /*******************************************************************
        *                             Special exceptions
        *******************************************************************/

        /// <summary>
        /// Exception to signify EINV
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception SetUpArgumentException()
        {
            string error;
            // The code is fixed to InvalidArgument, so TranslateGpibException always returns an
            // ArgumentException here, with the GpibException carrying EARG as its inner exception.
            GpibError errorCode = NationalInstruments.BRAROLIN.GpibError.InvalidArgument;
            error = EARG;
            // The count comes from GpibDll when the exception is built, so it reflects whatever
            // driver call was made last before this point.
            int ibCnt = GpibDll.ThreadIbcnt();
            return ExceptionBuilderBase.Trace(TranslateGpibException(new GpibException(error, errorCode, ibCnt)));
        }

        /// <summary>
        /// Exception to signify GPIB errors, ibsta error
        /// </summary>
        /// <param name="status">
        /// The error that occurred
        /// </param>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception GpibError(GpibStatusFlags status)
        {
            string error;
            // The error code and count come from GpibDll, not from status. The status flags only
            // decide which message is used, not which exception type is produced.
            GpibError errorCode = GpibDll.ThreadIberr();
            int ibCnt = GpibDll.ThreadIbcnt();
            // The Timeout bit takes precedence over the error code for the message. For example, a
            // status with both Error and Timeout set gets TIMO, but the exception type still
            // follows the code returned by ThreadIberr.
            if ((status & GpibStatusFlags.Timeout) == GpibStatusFlags.Timeout)
            {
                error = TIMO;
            }
            else
            {
                error = MakeErrorCodeString(errorCode);
            }

            // The exception type depends on errorCode. A code that TranslateGpibException does not
            // list, such as SystemError, comes back as the GpibException itself.
            return ExceptionBuilderBase.Trace(TranslateGpibException(new GpibException(error, errorCode, ibCnt)));
        }

        /// <summary>
        /// Same as GpibError but the the error string is determined
        /// from the ErrorCode
        /// </summary>
        /// <param name="error">
        /// The error
        /// </param>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception GpibError(GpibError error)
        {
            // The caller supplies the code directly, so no driver state is read. The rearm checks
            // in ErrorChecker reach this overload with NotifyCallbackFailedToRearm.
            string errorString = MakeErrorCodeString(error);
            // The count is passed as 0 because no driver count is read on this path.
            // NotifyCallbackFailedToRearm translates to an InvalidOperationException carrying
            // EARM.
            return ExceptionBuilderBase.Trace(TranslateGpibException(new GpibException(errorString, error, 0)));
        }

        /// <summary>
        /// Exception to signify GPIB authentication problems
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception GpibAuthenticationFailed()
        {
            // This result is not a GpibException and has no inner exception, only the fixed
            // authentication message.
            return ExceptionBuilderBase.Trace(new ApplicationException(GpibAuthenticationFailedMessage));
        }

        /// <summary>
        /// Exception to signify GPIB driver not found
        /// </summary>
        /// <param name="inner">
        /// The inner exception
        /// </param>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception GpibNotFound(System.DllNotFoundException inner)
        {
            // The original DllNotFoundException is kept as the inner exception, so the loader's
            // own detail survives beneath the generic installation message.
            return ExceptionBuilderBase.Trace(new DllNotFoundException(GpibNotFoundMessage, inner));
        }

        /// <summary>
        /// Exception to signify GPIB driver operation not found
        /// </summary>
        /// <param name="inner">
        /// The inner exception
        /// </param>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception GpibOperationNotFound(System.EntryPointNotFoundException inner)
        {
            // Like GpibNotFound, this keeps the original EntryPointNotFoundException as the inner
            // exception beneath a fixed message.
            return ExceptionBuilderBase.Trace(new EntryPointNotFoundException(GpibOperationNotFoundMessage, inner));
        }

        /*******************************************************************
        *                             Async Methods
        *******************************************************************/

        /// <summary>
        /// Exception to signify that an invalid async result class is being used
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception InvalidAsyncResult()
        {
            // This goes through ExceptionBuilderBase.InvalidArgument instead of Trace. No
            // GpibException or driver code is involved.
            return ExceptionBuilderBase.InvalidArgument("asyncResult", InvalidAsyncResultMessage);
        }

        /// <summary>
        /// Exception to signify that the IO was aborted
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception AsyncIOAbort()
        {
            // This reuses the EABO text that MakeErrorCodeString gives IOOperationAborted, but
            // builds the exception directly without a GpibException. IOOperationAborted itself has
            // no case in TranslateGpibException.
            return ExceptionBuilderBase.InvalidOperation(EABO);
        }

        /// <summary>
        /// Exception to signify that the Async IO timed out
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception AsyncIOTimeout()
        {
            // A timeout of an asynchronous operation is reported with IOTIMO. A driver timeout
            // reported through GpibError(GpibStatusFlags) uses TIMO instead.
            return ExceptionBuilderBase.InvalidOperation(IOTIMO);
        }

        /// <summary>
        /// Exception to signify that End_ was called before Begin_
        /// </summary>
        /// <returns> newly created exception of type Exception </returns>
        public static Exception EndAsyncOpCalledBeforeBeginAsyncOp(CurrentIOOperation operation)
        {
            string exceptionMessage;
            // Read, Write and Command each get their own message. Any other CurrentIOOperation
            // value falls to the default case and receives the EndRead message.
            switch (operation)
            {
                case CurrentIOOperation.Read:
                    exceptionMessage = EndBeforeBeginRead;
                    break;
                case CurrentIOOperation.Write:
                    exceptionMessage = EndBeforeBeginWrite;
                    break;
                case CurrentIOOperation.Command:
                    exceptionMessage = EndBeforeBeginCommand;
                    break;
                default:
                    exceptionMessage = EndBeforeBeginRead;
                    break;
            }

            // The result is always an InvalidOperationException with no inner exception, whatever
            // operation was passed.
            return ExceptionBuilderBase.Trace(new System.InvalidOperationException(exceptionMessage));
        }

        // Map a Gpib error code to its descriptive message
        private static string MakeErrorCodeString(GpibError errorCode)
        {
            string error;

            // This is a one-to-one lookup from code to message. Any code without a case, including
            // IOOperationAborted, reaches the default and gets EDVR.
            switch (errorCode)
            {
                case NationalInstruments.BRAROLIN.GpibError.SystemError:
                    error = EDVR;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.GpibBoardNotControllerInCharge:
                    error = ECIC;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.NoListenersDetected:
                    error = ENOL;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.BoardNotAddressedCorrectly:
                    error = EADR;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.InvalidArgument:
                    error = EARG;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.GpibBoardNotSystemController:
                    error = ESAC;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.IOOperationAborted:
                    error = EABO;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.NonExistentInterfaceBoard:
                    error = ENEB;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.DmaNotAvailable:
                    error = EDMA;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.AsynchronousIOInProgress:
                    error = EOIP;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.DriverFeatureNotAvailable:
                    error = ECAP;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.FileSystemOperationError:
                    error = EFSO;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.CommandErrorDuringDeviceCall:
                    error = EBUS;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.SerialPollQueueOverflow:
                    error = ESTB;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.StuckSrq:
                    error = ESRQ;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.TableProblem:
                    error = ETAB;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.AddressOrBoardIsLocked:
                    error = ELCK;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.NotifyCallbackFailedToRearm:
                    error = EARM;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.InvalidInputHandle:
                    error = EHDL;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.WaitAlreadyInProgressOnUnitDescriptor:
                    error = EWIP;
                    break;
                case NationalInstruments.BRAROLIN.GpibError.EventNotificationCancelledDueToResetOfInterface:
                    error = ERST;
                    break;
                default:
                    error = EDVR;
                    break;
            }
            // The method always returns one of the fixed strings above and never null, because
            // every path assigns error.
            return error;
        }

        /// <summary>
        /// Translate GpibException into meaningful C# exceptions
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        private static Exception TranslateGpibException(GpibException exp)
        {
            Exception retException;

            // The switch decides only the exception type. The message is always copied from exp,
            // and exp is attached as the inner exception, so callers can still read ErrorCode and
            // the count from InnerException.
            switch (exp.ErrorCode)
            {
                // Both argument-style codes, InvalidArgument and InvalidInputHandle, become an
                // ArgumentException. No parameter name is set.
                case NationalInstruments.BRAROLIN.GpibError.InvalidArgument:
                    retException = new ArgumentException(exp.Message, exp);
                    break;
                case NationalInstruments.BRAROLIN.GpibError.InvalidInputHandle:
                    retException = new ArgumentException(exp.Message, exp);
                    break;

                // From here to the default, each listed code maps to an InvalidOperationException.
                // To change the type for one code, edit its case; adding a new code needs both a
                // case here and a message in MakeErrorCodeString.
                case NationalInstruments.BRAROLIN.GpibError.NonExistentInterfaceBoard:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.AsynchronousIOInProgress:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.GpibBoardNotControllerInCharge:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.NoListenersDetected:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.BoardNotAddressedCorrectly:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.GpibBoardNotSystemController:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.DmaNotAvailable:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.DriverFeatureNotAvailable:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.FileSystemOperationError:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.CommandErrorDuringDeviceCall:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.SerialPollQueueOverflow:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.StuckSrq:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.TableProblem:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.AddressOrBoardIsLocked:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.NotifyCallbackFailedToRearm:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.WaitAlreadyInProgressOnUnitDescriptor:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                case NationalInstruments.BRAROLIN.GpibError.EventNotificationCancelledDueToResetOfInterface:
                    retException = new System.InvalidOperationException(exp.Message, exp);
                    break;

                // Unlisted codes, for example SystemError or IOOperationAborted, are returned as
                // the original GpibException and not wrapped, so callers see GpibException as the
                // outer type for them.
                default:
                    retException = exp;
                    break;
            }
            // The method never returns null, because every branch of the switch, including the
            // default, assigns retException.
            return retException;
        }
    }
}
