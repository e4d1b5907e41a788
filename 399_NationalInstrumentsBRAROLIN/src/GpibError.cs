namespace NationalInstruments.BRAROLIN
{
    /// <summary>
    /// The driver's error codes (iberr); the numbers are the ones the driver reports, so the gaps are part of the list.
    /// </summary>
    public enum GpibError
    {
        SystemError = 0,
        GpibBoardNotControllerInCharge = 1,
        NoListenersDetected = 2,
        BoardNotAddressedCorrectly = 3,
        InvalidArgument = 4,
        GpibBoardNotSystemController = 5,
        IOOperationAborted = 6,
        NonExistentInterfaceBoard = 7,
        DmaNotAvailable = 8,
        AsynchronousIOInProgress = 10,
        DriverFeatureNotAvailable = 11,
        FileSystemOperationError = 12,
        CommandErrorDuringDeviceCall = 14,
        SerialPollQueueOverflow = 15,
        StuckSrq = 16,
        TableProblem = 20,
        AddressOrBoardIsLocked = 21,
        NotifyCallbackFailedToRearm = 22,
        InvalidInputHandle = 23,
        WaitAlreadyInProgressOnUnitDescriptor = 26,
        EventNotificationCancelledDueToResetOfInterface = 27
    }
}
