/*
 * Declares the numeric option codes for board and device configuration, the kind of asynchronous
 * operation in flight, and the signature of the raw notification callback. The option values are
 * explicit and leave gaps, so their numbers, not their order, define them.
 */
using System;

namespace NationalInstruments.BRAROLIN.Internal
{
    /// <summary>
    /// The enum has no stated base type, so it is int. Codes 6 and 8 are absent here.
    /// </summary>
    enum BoardConfigurationOptions
    {
        PrimaryAddress = 1,
        SecondaryAddress = 2,
        IOTimeout = 3,
        SetEndOnWrite = 4,
        ParallelPollConfiguration = 5,
        UseAutomaticSerialPolling = 7,
        UseInterrupts = 9,
        IsSystemController = 10,
        RemoteEnableLineAsserted = 11,
        TerminateReadOnEndOfString = 12,
        SetEndOnEndOfString = 13,
        EndOfStringComparison = 14,
        EndOfStringCharacter = 15,
        ParallelPollConfigurationMode = 16,
        BusTiming = 17,
        UseDma = 18,
        EnableLocalLockout = 23,
        ParallelPollTimeoutValue = 25,
        EndBitIsNormal = 26,
        HS488CableLength = 31,
        IstBitSet = 32,
        SerialPollResponseByte = 33,
        ListenOnlyMode = 34,
        SerialNumber = 35,
    }

    /// <summary>
    /// Identifies the command currently being executed asynchronously.
    /// </summary>
    internal enum CurrentIOOperation
    {
        Read,
        Write,
        Command
    }

    /// <summary>
    /// Shares codes 1–4 and 12–15 with the board options. Codes 6, 24 and 27 appear only here.
    /// </summary>
    enum DeviceConfigurationOptions
    {
        PrimaryAddress = 1,
        SecondaryAddress = 2,
        IOTimeout = 3,
        SetEndOnWrite = 4,
        UseReaddressing = 6,
        TerminateReadOnEndOfString = 12,
        SetEndOnEndOfString = 13,
        EndOfStringComparison = 14,
        EndOfStringCharacter = 15,
        SerialPollResponseTimeout = 24,
        UnaddressingEnabled = 27
    }

    /// <summary>
    /// Status, error and count arrive as plain ints, not as GpibStatusFlags or GpibError, and the
    /// IntPtr is passed through untyped.
    /// </summary>
    internal delegate int InternalNotifyCallback(int ud, int callback_ibsta, int callback_iberr, int callback_ibcnt, IntPtr RefData);
}
