namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// Calls a function that verifies whether an error stored in the status flag is consistent with
    /// a specific error, such as a timeout
    /// </summary>
    internal sealed class ErrorChecker
    {
        // Cannot create an instance and no one derives from this class
        private ErrorChecker()
        {
        }

        /// <summary>
        /// Function to handle CheckStatusAndThrow
        /// </summary>
        /// <param name="status">The status flag to check</param>
        public static void CheckStatusAndThrow(GpibStatusFlags status)
        {
            // Either bit alone is enough to throw, so a timeout is reported even when the Error
            // bit is clear. The builder gives TimeOut priority when it picks the message.
            if ((status & GpibStatusFlags.Error) == GpibStatusFlags.Error ||
                (status & GpibStatusFlags.Timeout) == GpibStatusFlags.Timeout)
            {
                // The exception carries the thread's error code and count, which are read inside
                // the builder. This call must come before any other driver call on the same
                // thread, or those values are overwritten.
                throw ExceptionBuilder.GpibError(status);
            }
        }

        /// <summary>
        /// Function to handle CheckForRearmErrorAndThrow.
        /// </summary>
        /// <param name="mask">The flags that indicates if there is an error.</param>
        /// <param name="IsBoard">Indicates whether operation occurred on board or device.</param>
        public static void CheckForRearmErrorAndThrow(GpibStatusFlags mask, bool IsBoard)
        {
            // For a board only the failed-to-rearm bit counts. Any other bits in the mask are
            // ignored here.
            if (IsBoard && (mask & GpibStatusFlags.EventNotificationFailedToRearm) == GpibStatusFlags.EventNotificationFailedToRearm)
            {
                throw ExceptionBuilder.GpibError(GpibError.NotifyCallbackFailedToRearm);
            }
            else if (!IsBoard)
            {
                // For a device, any one of these bits in the mask is reported as a rearm failure,
                // even bits that describe normal progress such as ReadCompleted or Ready. A mask
                // of zero passes.
                if ((mask & GpibStatusFlags.EventNotificationContainingCriticalErrorCode) == GpibStatusFlags.EventNotificationContainingCriticalErrorCode ||
                    (mask & GpibStatusFlags.PerformingSerialPoll) == GpibStatusFlags.PerformingSerialPoll ||
                    (mask & GpibStatusFlags.SendEndSet) == GpibStatusFlags.SendEndSet ||
                    (mask & GpibStatusFlags.Event) == GpibStatusFlags.Event ||
                    (mask & GpibStatusFlags.ReadCompleted) == GpibStatusFlags.ReadCompleted ||
                    (mask & GpibStatusFlags.WriteCompleted) == GpibStatusFlags.WriteCompleted ||
                    (mask & GpibStatusFlags.TransferInProgress) == GpibStatusFlags.TransferInProgress ||
                    (mask & GpibStatusFlags.RcvCommand) == GpibStatusFlags.RcvCommand ||
                    (mask & GpibStatusFlags.Ready) == GpibStatusFlags.Ready)
                {
                    // The count in this exception is always zero, because the builder overload
                    // that takes an error code does not read the driver count.
                    throw ExceptionBuilder.GpibError(GpibError.NotifyCallbackFailedToRearm);
                }
            }
        }

        /// <summary>
        /// Only null is rejected. An empty string passes.
        /// </summary>
        public static void CheckForNullStringAndThrow(string data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.SetUpArgumentException();
            }
        }

        /// <summary>
        /// Only null is rejected. An empty array passes.
        /// </summary>
        public static void CheckForNullByteArrayAndThrow(byte[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.SetUpArgumentException();
            }
        }

        /// <summary>
        /// Zero is accepted. Only values below zero throw.
        /// </summary>
        public static void CheckForNegativeCountAndThrow(int count)
        {
            // Every argument check ends up as an ArgumentException built from the InvalidArgument
            // code.
            if (count < 0)
            {
                throw ExceptionBuilder.SetUpArgumentException();
            }
        }
    }
}
