/*
 * Declares the public enums for bus timing, single-byte bus commands, control-line states, write
 * termination, EOS comparison, status bits and serial poll bits, plus the NotifyCallback delegate.
 * Most values are fixed bit patterns, so their numbers carry the meaning.
 */
using System;

namespace NationalInstruments.BRAROLIN
{
    public enum BusTimingType
    {
        Normal = 1,
        HighSpeed = 2,
        VeryHighSpeed = 3
    }

    /// <summary>
    /// The base type is byte, so each command fits in one byte. The values range from 0x01 to 0x70.
    /// </summary>
    public enum CommonCommand : byte
    {
        DeviceClear = 0x14,
        SelectedDeviceClear = 0x04,
        GoToLocal = 0x01,
        GroupExecuteTrigger = 0x08,
        LocalLockout = 0x11,
        ParallelPollConfigure = 0x05,
        ParallelPollUnconfigure = 0x15,
        ParallelPollEnable = 0x60,
        ParallelPollDisable = 0x70,
        SerialPollEnable = 0x18,
        SerialPollDisable = 0x19,
        TakeControl = 0x09,
        UnlistenCommand = 0x3F,
        UntalkCommand = 0x5F
    }

    /// <summary>
    /// Identifies specific control lines to the specified response Mask</summary>
    [Flags]
    public enum ControlLineFlags : int
    {
        BusEnd = 0x8000,
        EndValid = 0x0080,

        BusAttention = 0x4000,
        AttentionValid = 0x0040,

        BusServiceRequest = 0x2000,
        ServiceRequestValid = 0x0020,

        BusRemoteEnable = 0x1000,
        RemoteEnableValid = 0x0010,

        BusInterfaceClear = 0x0800,
        InterfaceClearValid = 0x0008,

        BusNotReadyForData = 0x0400,
        NotReadyForDataValid = 0x0004,

        BusNotDataAccepted = 0x0200,
        NotDataAcceptedValid = 0x0002,

        BusDataAvailable = 0x0100,
        DataAvailableValid = 0x0001
    }

    public enum DataTerminationMode
    {
        DoNothing = 0,
        SendNewLineAndSetEnd = 1,
        SetEnd = 2,
        /// <summary>
        /// STOPend is 0x100, outside the 0–2 range of the other modes.
        /// </summary>
        STOPend = 0x100
    }

    public enum EndOfStringComparison
    {
        SevenBitCompare = 0,
        EightBitCompare = 1
    }

    [Flags]
    public enum GpibStatusFlags : short
    {
        Error = -32768,
        Timeout = 16384,
        End = 8192,
        ServiceRequest = 4096,
        DeviceServiceRequest = 2048,
        IOComplete = 256,
        Lockout = 128,
        Remote = 64,
        ControllerInCharge = 32,
        Attention = 16,
        TalkerAddressed = 8,
        ListenerAddressed = 4,
        DeviceTrigger = 2,
        DeviceClear = 1,
        None = 0,
        // Bits 9 and 10 are not status bits the driver reports; a notification mask that holds them cannot be
        // rearmed (ErrorChecker.CheckForRearmErrorAndThrow): bit 9 for a board or a device, bit 10 for a device.
        EventNotificationFailedToRearm = 0x0200,
        /// <summary>
        /// The three names for 0x0200 are equal values, so testing for any one of them also matches
        /// the others.
        /// </summary>
        EventNotificationContainingCriticalErrorCode = 0x0200,
        Event = 0x0200,
        /// <summary>
        /// The seven names from here to Ready all share 0x0400. They compare equal, and formatting
        /// that value may show any one of them.
        /// </summary>
        PerformingSerialPoll = 0x0400,
        SendEndSet = 0x0400,
        ReadCompleted = 0x0400,
        WriteCompleted = 0x0400,
        TransferInProgress = 0x0400,
        RcvCommand = 0x0400,
        Ready = 0x0400
    }

    /// <summary>
    /// Receives the sender and the NotifyData for one notification.
    /// </summary>
    public delegate void NotifyCallback(Object sender, NotifyData notifyData);

    public enum ParallelPollConfigurationMode
    {
        Remote = 0,
        Local = 1
    }

    [Flags]
    public enum SerialPollFlags : short
    {
        RequestingService = 64,
        EventStatusRegister = 32,
        MessageAvailable = 16
    }
}
