using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    #region class DaqTask
    internal partial class DaqTask : Api.Internal.IDaqTask
    {
        #region event GetExportedWatchdogExpiredEventOutputTerm

/// <summary>
/// Gets a mock for the event GetExportedWatchdogExpiredEventOutputTerm
/// </summary>
    public DaqTask.GetExportedWatchdogExpiredEventOutputTermDelegate GetExportedWatchdogExpiredEventOutputTerm { get; set; }
        /// <summary>
        /// This is an explicit interface implementation, so production code reaches it only through
        /// IDaqTask. The public property of the same name is the hook a test assigns.
        /// </summary>
        void Api.Internal.IDaqTask.GetExportedWatchdogExpiredEventOutputTerm(
            out System.String data)
    {
            // The out parameter must be assigned before the delegate call, because the
            // null-conditional call is skipped when no delegate is set. Without this line the
            // method would not compile. This pattern repeats for every getter in this class. A
            // getter with no delegate returns the type's default: null for strings, zero for the
            // numeric types, and the zero-valued member for enums.
            data = default(System.String); 
            // When a delegate is set, it overwrites the preassigned default, because its out
            // parameter has to be assigned by the delegate body. A test therefore sees only the
            // value its delegate writes.
            GetExportedWatchdogExpiredEventOutputTerm?.Invoke(out data);
    }
        #endregion event GetExportedWatchdogExpiredEventOutputTerm

        #region event SetExportedWatchdogExpiredEventOutputTerm

/// <summary>
/// Gets a mock for the event SetExportedWatchdogExpiredEventOutputTerm
/// </summary>
    public DaqTask.SetExportedWatchdogExpiredEventOutputTermDelegate SetExportedWatchdogExpiredEventOutputTerm { get; set; }
        void Api.Internal.IDaqTask.SetExportedWatchdogExpiredEventOutputTerm(
            System.String data)
    {
            // With no delegate set, the call is silently ignored. A test that checks whether a
            // setter was called must install a delegate, or it cannot tell that the call happened.
            SetExportedWatchdogExpiredEventOutputTerm?.Invoke(data);
    }
        #endregion event SetExportedWatchdogExpiredEventOutputTerm

        #region event ResetExportedWatchdogExpiredEventOutputTerm

/// <summary>
/// Gets a mock for the event ResetExportedWatchdogExpiredEventOutputTerm
/// </summary>
    public DaqTask.ResetExportedWatchdogExpiredEventOutputTermDelegate ResetExportedWatchdogExpiredEventOutputTerm { get; set; }
        void Api.Internal.IDaqTask.ResetExportedWatchdogExpiredEventOutputTerm(
            )
    {
            // Reset calls carry no data. When no delegate is set, a reset does nothing and leaves
            // nothing to check.
            ResetExportedWatchdogExpiredEventOutputTerm?.Invoke();
    }
        #endregion event ResetExportedWatchdogExpiredEventOutputTerm

        #region event GetReadRelativeTo

/// <summary>
/// Gets a mock for the event GetReadRelativeTo
/// </summary>
    public DaqTask.GetReadRelativeToDelegate GetReadRelativeTo { get; set; }
        void Api.Internal.IDaqTask.GetReadRelativeTo(
            out Api.Internal.ReadRelativeTo data)
    {
            // For an enum, default is the member whose value is zero, or a bare zero if no member
            // has that value. Any such member is chosen by its value, not because it is the
            // device's default.
            data = default(Api.Internal.ReadRelativeTo); 
            GetReadRelativeTo?.Invoke(out data);
    }
        #endregion event GetReadRelativeTo

        #region event SetReadRelativeTo

/// <summary>
/// Gets a mock for the event SetReadRelativeTo
/// </summary>
    public DaqTask.SetReadRelativeToDelegate SetReadRelativeTo { get; set; }
        void Api.Internal.IDaqTask.SetReadRelativeTo(
            Api.Internal.ReadRelativeTo data)
    {
            SetReadRelativeTo?.Invoke(data);
    }
        #endregion event SetReadRelativeTo

        #region event ResetReadRelativeTo

/// <summary>
/// Gets a mock for the event ResetReadRelativeTo
/// </summary>
    public DaqTask.ResetReadRelativeToDelegate ResetReadRelativeTo { get; set; }
        void Api.Internal.IDaqTask.ResetReadRelativeTo(
            )
    {
            ResetReadRelativeTo?.Invoke();
    }
        #endregion event ResetReadRelativeTo

        #region event GetReadOffset

/// <summary>
/// Gets a mock for the event GetReadOffset
/// </summary>
    public DaqTask.GetReadOffsetDelegate GetReadOffset { get; set; }
        void Api.Internal.IDaqTask.GetReadOffset(
            out System.Int32 data)
    {
            // With no delegate, a read offset of zero is returned. A test cannot tell this apart
            // from an offset that was configured as zero.
            data = default(System.Int32); 
            GetReadOffset?.Invoke(out data);
    }
        #endregion event GetReadOffset

        #region event SetReadOffset

/// <summary>
/// Gets a mock for the event SetReadOffset
/// </summary>
    public DaqTask.SetReadOffsetDelegate SetReadOffset { get; set; }
        void Api.Internal.IDaqTask.SetReadOffset(
            System.Int32 data)
    {
            SetReadOffset?.Invoke(data);
    }
        #endregion event SetReadOffset

        #region event ResetReadOffset

/// <summary>
/// Gets a mock for the event ResetReadOffset
/// </summary>
    public DaqTask.ResetReadOffsetDelegate ResetReadOffset { get; set; }
        void Api.Internal.IDaqTask.ResetReadOffset(
            )
    {
            ResetReadOffset?.Invoke();
    }
        #endregion event ResetReadOffset

        #region event GetReadChannelsToRead

/// <summary>
/// Gets a mock for the event GetReadChannelsToRead
/// </summary>
    public DaqTask.GetReadChannelsToReadDelegate GetReadChannelsToRead { get; set; }
        void Api.Internal.IDaqTask.GetReadChannelsToRead(
            out System.String data)
    {
            // With no delegate, the channel list is null, not an empty string. Callers that use
            // the result without checking it will throw.
            data = default(System.String); 
            GetReadChannelsToRead?.Invoke(out data);
    }
        #endregion event GetReadChannelsToRead

        #region event SetReadChannelsToRead

/// <summary>
/// Gets a mock for the event SetReadChannelsToRead
/// </summary>
    public DaqTask.SetReadChannelsToReadDelegate SetReadChannelsToRead { get; set; }
        void Api.Internal.IDaqTask.SetReadChannelsToRead(
            System.String data)
    {
            SetReadChannelsToRead?.Invoke(data);
    }
        #endregion event SetReadChannelsToRead

        #region event ResetReadChannelsToRead

/// <summary>
/// Gets a mock for the event ResetReadChannelsToRead
/// </summary>
    public DaqTask.ResetReadChannelsToReadDelegate ResetReadChannelsToRead { get; set; }
        void Api.Internal.IDaqTask.ResetReadChannelsToRead(
            )
    {
            ResetReadChannelsToRead?.Invoke();
    }
        #endregion event ResetReadChannelsToRead

        #region event GetReadReadAllAvailSamp

/// <summary>
/// Gets a mock for the event GetReadReadAllAvailSamp
/// </summary>
    public DaqTask.GetReadReadAllAvailSampDelegate GetReadReadAllAvailSamp { get; set; }
        void Api.Internal.IDaqTask.GetReadReadAllAvailSamp(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            // The flag travels as an Int32, not a bool. With no delegate, zero comes back, and a
            // test stub can return any other integer.
            GetReadReadAllAvailSamp?.Invoke(out data);
    }
        #endregion event GetReadReadAllAvailSamp

        #region event SetReadReadAllAvailSamp

/// <summary>
/// Gets a mock for the event SetReadReadAllAvailSamp
/// </summary>
    public DaqTask.SetReadReadAllAvailSampDelegate SetReadReadAllAvailSamp { get; set; }
        void Api.Internal.IDaqTask.SetReadReadAllAvailSamp(
            System.Int32 data)
    {
            SetReadReadAllAvailSamp?.Invoke(data);
    }
        #endregion event SetReadReadAllAvailSamp

        #region event ResetReadReadAllAvailSamp

/// <summary>
/// Gets a mock for the event ResetReadReadAllAvailSamp
/// </summary>
    public DaqTask.ResetReadReadAllAvailSampDelegate ResetReadReadAllAvailSamp { get; set; }
        void Api.Internal.IDaqTask.ResetReadReadAllAvailSamp(
            )
    {
            ResetReadReadAllAvailSamp?.Invoke();
    }
        #endregion event ResetReadReadAllAvailSamp

        #region event GetReadAutoStart

/// <summary>
/// Gets a mock for the event GetReadAutoStart
/// </summary>
    public DaqTask.GetReadAutoStartDelegate GetReadAutoStart { get; set; }
        void Api.Internal.IDaqTask.GetReadAutoStart(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadAutoStart?.Invoke(out data);
    }
        #endregion event GetReadAutoStart

        #region event SetReadAutoStart

/// <summary>
/// Gets a mock for the event SetReadAutoStart
/// </summary>
    public DaqTask.SetReadAutoStartDelegate SetReadAutoStart { get; set; }
        void Api.Internal.IDaqTask.SetReadAutoStart(
            System.Int32 data)
    {
            SetReadAutoStart?.Invoke(data);
    }
        #endregion event SetReadAutoStart

        #region event ResetReadAutoStart

/// <summary>
/// Gets a mock for the event ResetReadAutoStart
/// </summary>
    public DaqTask.ResetReadAutoStartDelegate ResetReadAutoStart { get; set; }
        void Api.Internal.IDaqTask.ResetReadAutoStart(
            )
    {
            ResetReadAutoStart?.Invoke();
    }
        #endregion event ResetReadAutoStart

        #region event GetReadOverWrite

/// <summary>
/// Gets a mock for the event GetReadOverWrite
/// </summary>
    public DaqTask.GetReadOverWriteDelegate GetReadOverWrite { get; set; }
        void Api.Internal.IDaqTask.GetReadOverWrite(
            out Api.Internal.OverwriteMode1 data)
    {
            data = default(Api.Internal.OverwriteMode1); 
            GetReadOverWrite?.Invoke(out data);
    }
        #endregion event GetReadOverWrite

        #region event SetReadOverWrite

/// <summary>
/// Gets a mock for the event SetReadOverWrite
/// </summary>
    public DaqTask.SetReadOverWriteDelegate SetReadOverWrite { get; set; }
        void Api.Internal.IDaqTask.SetReadOverWrite(
            Api.Internal.OverwriteMode1 data)
    {
            SetReadOverWrite?.Invoke(data);
    }
        #endregion event SetReadOverWrite

        #region event ResetReadOverWrite

/// <summary>
/// Gets a mock for the event ResetReadOverWrite
/// </summary>
    public DaqTask.ResetReadOverWriteDelegate ResetReadOverWrite { get; set; }
        void Api.Internal.IDaqTask.ResetReadOverWrite(
            )
    {
            ResetReadOverWrite?.Invoke();
    }
        #endregion event ResetReadOverWrite

        #region event GetLoggingFilePath

/// <summary>
/// Gets a mock for the event GetLoggingFilePath
/// </summary>
    public DaqTask.GetLoggingFilePathDelegate GetLoggingFilePath { get; set; }
        void Api.Internal.IDaqTask.GetLoggingFilePath(
            out System.String data)
    {
            // With no delegate, the file path is null. Code that treats the result as a path must
            // handle null.
            data = default(System.String); 
            GetLoggingFilePath?.Invoke(out data);
    }
        #endregion event GetLoggingFilePath

        #region event SetLoggingFilePath

/// <summary>
/// Gets a mock for the event SetLoggingFilePath
/// </summary>
    public DaqTask.SetLoggingFilePathDelegate SetLoggingFilePath { get; set; }
        void Api.Internal.IDaqTask.SetLoggingFilePath(
            System.String data)
    {
            SetLoggingFilePath?.Invoke(data);
    }
        #endregion event SetLoggingFilePath

        #region event ResetLoggingFilePath

/// <summary>
/// Gets a mock for the event ResetLoggingFilePath
/// </summary>
    public DaqTask.ResetLoggingFilePathDelegate ResetLoggingFilePath { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingFilePath(
            )
    {
            ResetLoggingFilePath?.Invoke();
    }
        #endregion event ResetLoggingFilePath

        #region event GetLoggingMode

/// <summary>
/// Gets a mock for the event GetLoggingMode
/// </summary>
    public DaqTask.GetLoggingModeDelegate GetLoggingMode { get; set; }
        void Api.Internal.IDaqTask.GetLoggingMode(
            out Api.Internal.LoggingMode data)
    {
            data = default(Api.Internal.LoggingMode); 
            GetLoggingMode?.Invoke(out data);
    }
        #endregion event GetLoggingMode

        #region event SetLoggingMode

/// <summary>
/// Gets a mock for the event SetLoggingMode
/// </summary>
    public DaqTask.SetLoggingModeDelegate SetLoggingMode { get; set; }
        void Api.Internal.IDaqTask.SetLoggingMode(
            Api.Internal.LoggingMode data)
    {
            SetLoggingMode?.Invoke(data);
    }
        #endregion event SetLoggingMode

        #region event ResetLoggingMode

/// <summary>
/// Gets a mock for the event ResetLoggingMode
/// </summary>
    public DaqTask.ResetLoggingModeDelegate ResetLoggingMode { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingMode(
            )
    {
            ResetLoggingMode?.Invoke();
    }
        #endregion event ResetLoggingMode

        #region event GetLoggingTDMSGroupName

/// <summary>
/// Gets a mock for the event GetLoggingTDMSGroupName
/// </summary>
    public DaqTask.GetLoggingTDMSGroupNameDelegate GetLoggingTDMSGroupName { get; set; }
        void Api.Internal.IDaqTask.GetLoggingTDMSGroupName(
            out System.String data)
    {
            data = default(System.String); 
            GetLoggingTDMSGroupName?.Invoke(out data);
    }
        #endregion event GetLoggingTDMSGroupName

        #region event SetLoggingTDMSGroupName

/// <summary>
/// Gets a mock for the event SetLoggingTDMSGroupName
/// </summary>
    public DaqTask.SetLoggingTDMSGroupNameDelegate SetLoggingTDMSGroupName { get; set; }
        void Api.Internal.IDaqTask.SetLoggingTDMSGroupName(
            System.String data)
    {
            SetLoggingTDMSGroupName?.Invoke(data);
    }
        #endregion event SetLoggingTDMSGroupName

        #region event ResetLoggingTDMSGroupName

/// <summary>
/// Gets a mock for the event ResetLoggingTDMSGroupName
/// </summary>
    public DaqTask.ResetLoggingTDMSGroupNameDelegate ResetLoggingTDMSGroupName { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingTDMSGroupName(
            )
    {
            ResetLoggingTDMSGroupName?.Invoke();
    }
        #endregion event ResetLoggingTDMSGroupName

        #region event GetLoggingTDMSOperation

/// <summary>
/// Gets a mock for the event GetLoggingTDMSOperation
/// </summary>
    public DaqTask.GetLoggingTDMSOperationDelegate GetLoggingTDMSOperation { get; set; }
        void Api.Internal.IDaqTask.GetLoggingTDMSOperation(
            out Api.Internal.LoggingOperation data)
    {
            data = default(Api.Internal.LoggingOperation); 
            GetLoggingTDMSOperation?.Invoke(out data);
    }
        #endregion event GetLoggingTDMSOperation

        #region event SetLoggingTDMSOperation

/// <summary>
/// Gets a mock for the event SetLoggingTDMSOperation
/// </summary>
    public DaqTask.SetLoggingTDMSOperationDelegate SetLoggingTDMSOperation { get; set; }
        void Api.Internal.IDaqTask.SetLoggingTDMSOperation(
            Api.Internal.LoggingOperation data)
    {
            SetLoggingTDMSOperation?.Invoke(data);
    }
        #endregion event SetLoggingTDMSOperation

        #region event ResetLoggingTDMSOperation

/// <summary>
/// Gets a mock for the event ResetLoggingTDMSOperation
/// </summary>
    public DaqTask.ResetLoggingTDMSOperationDelegate ResetLoggingTDMSOperation { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingTDMSOperation(
            )
    {
            ResetLoggingTDMSOperation?.Invoke();
    }
        #endregion event ResetLoggingTDMSOperation

        #region event GetLoggingPause

/// <summary>
/// Gets a mock for the event GetLoggingPause
/// </summary>
    public DaqTask.GetLoggingPauseDelegate GetLoggingPause { get; set; }
        void Api.Internal.IDaqTask.GetLoggingPause(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetLoggingPause?.Invoke(out data);
    }
        #endregion event GetLoggingPause

        #region event SetLoggingPause

/// <summary>
/// Gets a mock for the event SetLoggingPause
/// </summary>
    public DaqTask.SetLoggingPauseDelegate SetLoggingPause { get; set; }
        void Api.Internal.IDaqTask.SetLoggingPause(
            System.Int32 data)
    {
            SetLoggingPause?.Invoke(data);
    }
        #endregion event SetLoggingPause

        #region event ResetLoggingPause

/// <summary>
/// Gets a mock for the event ResetLoggingPause
/// </summary>
    public DaqTask.ResetLoggingPauseDelegate ResetLoggingPause { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingPause(
            )
    {
            ResetLoggingPause?.Invoke();
    }
        #endregion event ResetLoggingPause

        #region event GetLoggingSampsPerFile

/// <summary>
/// Gets a mock for the event GetLoggingSampsPerFile
/// </summary>
    public DaqTask.GetLoggingSampsPerFileDelegate GetLoggingSampsPerFile { get; set; }
        void Api.Internal.IDaqTask.GetLoggingSampsPerFile(
            out System.UInt64 data)
    {
            // With no delegate, zero samples per file is returned. It comes from the UInt64
            // default, not from the device.
            data = default(System.UInt64); 
            GetLoggingSampsPerFile?.Invoke(out data);
    }
        #endregion event GetLoggingSampsPerFile

        #region event SetLoggingSampsPerFile

/// <summary>
/// Gets a mock for the event SetLoggingSampsPerFile
/// </summary>
    public DaqTask.SetLoggingSampsPerFileDelegate SetLoggingSampsPerFile { get; set; }
        void Api.Internal.IDaqTask.SetLoggingSampsPerFile(
            System.UInt64 data)
    {
            SetLoggingSampsPerFile?.Invoke(data);
    }
        #endregion event SetLoggingSampsPerFile

        #region event ResetLoggingSampsPerFile

/// <summary>
/// Gets a mock for the event ResetLoggingSampsPerFile
/// </summary>
    public DaqTask.ResetLoggingSampsPerFileDelegate ResetLoggingSampsPerFile { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingSampsPerFile(
            )
    {
            ResetLoggingSampsPerFile?.Invoke();
    }
        #endregion event ResetLoggingSampsPerFile

        #region event GetLoggingFileWriteSize

/// <summary>
/// Gets a mock for the event GetLoggingFileWriteSize
/// </summary>
    public DaqTask.GetLoggingFileWriteSizeDelegate GetLoggingFileWriteSize { get; set; }
        void Api.Internal.IDaqTask.GetLoggingFileWriteSize(
            out System.UInt32 data)
    {
            data = default(System.UInt32); 
            GetLoggingFileWriteSize?.Invoke(out data);
    }
        #endregion event GetLoggingFileWriteSize

        #region event SetLoggingFileWriteSize

/// <summary>
/// Gets a mock for the event SetLoggingFileWriteSize
/// </summary>
    public DaqTask.SetLoggingFileWriteSizeDelegate SetLoggingFileWriteSize { get; set; }
        void Api.Internal.IDaqTask.SetLoggingFileWriteSize(
            System.UInt32 data)
    {
            SetLoggingFileWriteSize?.Invoke(data);
    }
        #endregion event SetLoggingFileWriteSize

        #region event ResetLoggingFileWriteSize

/// <summary>
/// Gets a mock for the event ResetLoggingFileWriteSize
/// </summary>
    public DaqTask.ResetLoggingFileWriteSizeDelegate ResetLoggingFileWriteSize { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingFileWriteSize(
            )
    {
            ResetLoggingFileWriteSize?.Invoke();
    }
        #endregion event ResetLoggingFileWriteSize

        #region event GetLoggingFilePreallocationSize

/// <summary>
/// Gets a mock for the event GetLoggingFilePreallocationSize
/// </summary>
    public DaqTask.GetLoggingFilePreallocationSizeDelegate GetLoggingFilePreallocationSize { get; set; }
        void Api.Internal.IDaqTask.GetLoggingFilePreallocationSize(
            out System.UInt64 data)
    {
            data = default(System.UInt64); 
            GetLoggingFilePreallocationSize?.Invoke(out data);
    }
        #endregion event GetLoggingFilePreallocationSize

        #region event SetLoggingFilePreallocationSize

/// <summary>
/// Gets a mock for the event SetLoggingFilePreallocationSize
/// </summary>
    public DaqTask.SetLoggingFilePreallocationSizeDelegate SetLoggingFilePreallocationSize { get; set; }
        void Api.Internal.IDaqTask.SetLoggingFilePreallocationSize(
            System.UInt64 data)
    {
            SetLoggingFilePreallocationSize?.Invoke(data);
    }
        #endregion event SetLoggingFilePreallocationSize

        #region event ResetLoggingFilePreallocationSize

/// <summary>
/// Gets a mock for the event ResetLoggingFilePreallocationSize
/// </summary>
    public DaqTask.ResetLoggingFilePreallocationSizeDelegate ResetLoggingFilePreallocationSize { get; set; }
        void Api.Internal.IDaqTask.ResetLoggingFilePreallocationSize(
            )
    {
            ResetLoggingFilePreallocationSize?.Invoke();
    }
        #endregion event ResetLoggingFilePreallocationSize

        #region event GetReadCurrReadPos

/// <summary>
/// Gets a mock for the event GetReadCurrReadPos
/// </summary>
    public DaqTask.GetReadCurrReadPosDelegate GetReadCurrReadPos { get; set; }
        void Api.Internal.IDaqTask.GetReadCurrReadPos(
            out System.UInt64 data)
    {
            // This attribute is read-only: it has a getter but no Set or Reset pair. A test
            // supplies the position only through this delegate.
            data = default(System.UInt64); 
            GetReadCurrReadPos?.Invoke(out data);
    }
        #endregion event GetReadCurrReadPos

        #region event GetReadAvailSampPerChan

/// <summary>
/// Gets a mock for the event GetReadAvailSampPerChan
/// </summary>
    public DaqTask.GetReadAvailSampPerChanDelegate GetReadAvailSampPerChan { get; set; }
        void Api.Internal.IDaqTask.GetReadAvailSampPerChan(
            out System.UInt32 data)
    {
            // Read-only, like the other status getters below. With no delegate, zero samples are
            // reported as available.
            data = default(System.UInt32); 
            GetReadAvailSampPerChan?.Invoke(out data);
    }
        #endregion event GetReadAvailSampPerChan

        #region event GetReadTotalSampPerChanAcquired

/// <summary>
/// Gets a mock for the event GetReadTotalSampPerChanAcquired
/// </summary>
    public DaqTask.GetReadTotalSampPerChanAcquiredDelegate GetReadTotalSampPerChanAcquired { get; set; }
        void Api.Internal.IDaqTask.GetReadTotalSampPerChanAcquired(
            out System.UInt64 data)
    {
            data = default(System.UInt64); 
            GetReadTotalSampPerChanAcquired?.Invoke(out data);
    }
        #endregion event GetReadTotalSampPerChanAcquired

        #region event GetReadCommonModeRangeErrorChansExist

/// <summary>
/// Gets a mock for the event GetReadCommonModeRangeErrorChansExist
/// </summary>
    public DaqTask.GetReadCommonModeRangeErrorChansExistDelegate GetReadCommonModeRangeErrorChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadCommonModeRangeErrorChansExist(
            out System.Int32 data)
    {
            // Each fault kind has two getters: an Int32 flag saying whether any channels are
            // affected, and a string listing them. The two are stubbed separately, so a test must
            // keep them consistent itself. For example, a flag of 1 with a null list is possible
            // if only the flag delegate is set.
            data = default(System.Int32); 
            GetReadCommonModeRangeErrorChansExist?.Invoke(out data);
    }
        #endregion event GetReadCommonModeRangeErrorChansExist

        #region event GetReadCommonModeRangeErrorChans

/// <summary>
/// Gets a mock for the event GetReadCommonModeRangeErrorChans
/// </summary>
    public DaqTask.GetReadCommonModeRangeErrorChansDelegate GetReadCommonModeRangeErrorChans { get; set; }
        void Api.Internal.IDaqTask.GetReadCommonModeRangeErrorChans(
            out System.String data)
    {
            // With no delegate, the channel list is null even when the matching flag delegate
            // reports channels.
            data = default(System.String); 
            GetReadCommonModeRangeErrorChans?.Invoke(out data);
    }
        #endregion event GetReadCommonModeRangeErrorChans

        #region event GetReadExcitFaultChansExist

/// <summary>
/// Gets a mock for the event GetReadExcitFaultChansExist
/// </summary>
    public DaqTask.GetReadExcitFaultChansExistDelegate GetReadExcitFaultChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadExcitFaultChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadExcitFaultChansExist?.Invoke(out data);
    }
        #endregion event GetReadExcitFaultChansExist

        #region event GetReadExcitFaultChans

/// <summary>
/// Gets a mock for the event GetReadExcitFaultChans
/// </summary>
    public DaqTask.GetReadExcitFaultChansDelegate GetReadExcitFaultChans { get; set; }
        void Api.Internal.IDaqTask.GetReadExcitFaultChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadExcitFaultChans?.Invoke(out data);
    }
        #endregion event GetReadExcitFaultChans

        #region event GetReadOvercurrentChansExist

/// <summary>
/// Gets a mock for the event GetReadOvercurrentChansExist
/// </summary>
    public DaqTask.GetReadOvercurrentChansExistDelegate GetReadOvercurrentChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOvercurrentChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOvercurrentChansExist?.Invoke(out data);
    }
        #endregion event GetReadOvercurrentChansExist

        #region event GetReadOvercurrentChans

/// <summary>
/// Gets a mock for the event GetReadOvercurrentChans
/// </summary>
    public DaqTask.GetReadOvercurrentChansDelegate GetReadOvercurrentChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOvercurrentChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOvercurrentChans?.Invoke(out data);
    }
        #endregion event GetReadOvercurrentChans

        #region event GetReadOvertemperatureChansExist

/// <summary>
/// Gets a mock for the event GetReadOvertemperatureChansExist
/// </summary>
    public DaqTask.GetReadOvertemperatureChansExistDelegate GetReadOvertemperatureChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOvertemperatureChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOvertemperatureChansExist?.Invoke(out data);
    }
        #endregion event GetReadOvertemperatureChansExist

        #region event GetReadOvertemperatureChans

/// <summary>
/// Gets a mock for the event GetReadOvertemperatureChans
/// </summary>
    public DaqTask.GetReadOvertemperatureChansDelegate GetReadOvertemperatureChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOvertemperatureChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOvertemperatureChans?.Invoke(out data);
    }
        #endregion event GetReadOvertemperatureChans

        #region event GetReadOpenChansExist

/// <summary>
/// Gets a mock for the event GetReadOpenChansExist
/// </summary>
    public DaqTask.GetReadOpenChansExistDelegate GetReadOpenChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOpenChansExist?.Invoke(out data);
    }
        #endregion event GetReadOpenChansExist

        #region event GetReadOpenChans

/// <summary>
/// Gets a mock for the event GetReadOpenChans
/// </summary>
    public DaqTask.GetReadOpenChansDelegate GetReadOpenChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOpenChans?.Invoke(out data);
    }
        #endregion event GetReadOpenChans

        #region event GetReadOpenChansDetails

/// <summary>
/// Gets a mock for the event GetReadOpenChansDetails
/// </summary>
    public DaqTask.GetReadOpenChansDetailsDelegate GetReadOpenChansDetails { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenChansDetails(
            out System.String data)
    {
            // The details string is stubbed independently of the open-channel flag and list.
            data = default(System.String); 
            GetReadOpenChansDetails?.Invoke(out data);
    }
        #endregion event GetReadOpenChansDetails

        #region event GetReadOpenCurrentLoopChansExist

/// <summary>
/// Gets a mock for the event GetReadOpenCurrentLoopChansExist
/// </summary>
    public DaqTask.GetReadOpenCurrentLoopChansExistDelegate GetReadOpenCurrentLoopChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenCurrentLoopChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOpenCurrentLoopChansExist?.Invoke(out data);
    }
        #endregion event GetReadOpenCurrentLoopChansExist

        #region event GetReadOpenCurrentLoopChans

/// <summary>
/// Gets a mock for the event GetReadOpenCurrentLoopChans
/// </summary>
    public DaqTask.GetReadOpenCurrentLoopChansDelegate GetReadOpenCurrentLoopChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenCurrentLoopChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOpenCurrentLoopChans?.Invoke(out data);
    }
        #endregion event GetReadOpenCurrentLoopChans

        #region event GetReadOpenThrmcplChansExist

/// <summary>
/// Gets a mock for the event GetReadOpenThrmcplChansExist
/// </summary>
    public DaqTask.GetReadOpenThrmcplChansExistDelegate GetReadOpenThrmcplChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenThrmcplChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOpenThrmcplChansExist?.Invoke(out data);
    }
        #endregion event GetReadOpenThrmcplChansExist

        #region event GetReadOpenThrmcplChans

/// <summary>
/// Gets a mock for the event GetReadOpenThrmcplChans
/// </summary>
    public DaqTask.GetReadOpenThrmcplChansDelegate GetReadOpenThrmcplChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOpenThrmcplChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOpenThrmcplChans?.Invoke(out data);
    }
        #endregion event GetReadOpenThrmcplChans

        #region event GetReadOverloadedChansExist

/// <summary>
/// Gets a mock for the event GetReadOverloadedChansExist
/// </summary>
    public DaqTask.GetReadOverloadedChansExistDelegate GetReadOverloadedChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadOverloadedChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadOverloadedChansExist?.Invoke(out data);
    }
        #endregion event GetReadOverloadedChansExist

        #region event GetReadOverloadedChans

/// <summary>
/// Gets a mock for the event GetReadOverloadedChans
/// </summary>
    public DaqTask.GetReadOverloadedChansDelegate GetReadOverloadedChans { get; set; }
        void Api.Internal.IDaqTask.GetReadOverloadedChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadOverloadedChans?.Invoke(out data);
    }
        #endregion event GetReadOverloadedChans

        #region event GetReadInputLimitsFaultChansExist

/// <summary>
/// Gets a mock for the event GetReadInputLimitsFaultChansExist
/// </summary>
    public DaqTask.GetReadInputLimitsFaultChansExistDelegate GetReadInputLimitsFaultChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadInputLimitsFaultChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadInputLimitsFaultChansExist?.Invoke(out data);
    }
        #endregion event GetReadInputLimitsFaultChansExist

        #region event GetReadInputLimitsFaultChans

/// <summary>
/// Gets a mock for the event GetReadInputLimitsFaultChans
/// </summary>
    public DaqTask.GetReadInputLimitsFaultChansDelegate GetReadInputLimitsFaultChans { get; set; }
        void Api.Internal.IDaqTask.GetReadInputLimitsFaultChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadInputLimitsFaultChans?.Invoke(out data);
    }
        #endregion event GetReadInputLimitsFaultChans

        #region event GetReadPLLUnlockedChansExist

/// <summary>
/// Gets a mock for the event GetReadPLLUnlockedChansExist
/// </summary>
    public DaqTask.GetReadPLLUnlockedChansExistDelegate GetReadPLLUnlockedChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadPLLUnlockedChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadPLLUnlockedChansExist?.Invoke(out data);
    }
        #endregion event GetReadPLLUnlockedChansExist

        #region event GetReadPLLUnlockedChans

/// <summary>
/// Gets a mock for the event GetReadPLLUnlockedChans
/// </summary>
    public DaqTask.GetReadPLLUnlockedChansDelegate GetReadPLLUnlockedChans { get; set; }
        void Api.Internal.IDaqTask.GetReadPLLUnlockedChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadPLLUnlockedChans?.Invoke(out data);
    }
        #endregion event GetReadPLLUnlockedChans

        #region event GetReadPowerSupplyFaultChansExist

/// <summary>
/// Gets a mock for the event GetReadPowerSupplyFaultChansExist
/// </summary>
    public DaqTask.GetReadPowerSupplyFaultChansExistDelegate GetReadPowerSupplyFaultChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadPowerSupplyFaultChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadPowerSupplyFaultChansExist?.Invoke(out data);
    }
        #endregion event GetReadPowerSupplyFaultChansExist

        #region event GetReadPowerSupplyFaultChans

/// <summary>
/// Gets a mock for the event GetReadPowerSupplyFaultChans
/// </summary>
    public DaqTask.GetReadPowerSupplyFaultChansDelegate GetReadPowerSupplyFaultChans { get; set; }
        void Api.Internal.IDaqTask.GetReadPowerSupplyFaultChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadPowerSupplyFaultChans?.Invoke(out data);
    }
        #endregion event GetReadPowerSupplyFaultChans

        #region event GetReadSyncUnlockedChansExist

/// <summary>
/// Gets a mock for the event GetReadSyncUnlockedChansExist
/// </summary>
    public DaqTask.GetReadSyncUnlockedChansExistDelegate GetReadSyncUnlockedChansExist { get; set; }
        void Api.Internal.IDaqTask.GetReadSyncUnlockedChansExist(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadSyncUnlockedChansExist?.Invoke(out data);
    }
        #endregion event GetReadSyncUnlockedChansExist

        #region event GetReadSyncUnlockedChans

/// <summary>
/// Gets a mock for the event GetReadSyncUnlockedChans
/// </summary>
    public DaqTask.GetReadSyncUnlockedChansDelegate GetReadSyncUnlockedChans { get; set; }
        void Api.Internal.IDaqTask.GetReadSyncUnlockedChans(
            out System.String data)
    {
            data = default(System.String); 
            GetReadSyncUnlockedChans?.Invoke(out data);
    }
        #endregion event GetReadSyncUnlockedChans

        #region event GetReadAccessoryInsertionOrRemovalDetected

/// <summary>
/// Gets a mock for the event GetReadAccessoryInsertionOrRemovalDetected
/// </summary>
    public DaqTask.GetReadAccessoryInsertionOrRemovalDetectedDelegate GetReadAccessoryInsertionOrRemovalDetected { get; set; }
        void Api.Internal.IDaqTask.GetReadAccessoryInsertionOrRemovalDetected(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadAccessoryInsertionOrRemovalDetected?.Invoke(out data);
    }
        #endregion event GetReadAccessoryInsertionOrRemovalDetected

        #region event GetReadDevsWithInsertedOrRemovedAccessories

/// <summary>
/// Gets a mock for the event GetReadDevsWithInsertedOrRemovedAccessories
/// </summary>
    public DaqTask.GetReadDevsWithInsertedOrRemovedAccessoriesDelegate GetReadDevsWithInsertedOrRemovedAccessories { get; set; }
        void Api.Internal.IDaqTask.GetReadDevsWithInsertedOrRemovedAccessories(
            out System.String data)
    {
            data = default(System.String); 
            GetReadDevsWithInsertedOrRemovedAccessories?.Invoke(out data);
    }
        #endregion event GetReadDevsWithInsertedOrRemovedAccessories

        #region event GetReadChangeDetectHasOverflowed

/// <summary>
/// Gets a mock for the event GetReadChangeDetectHasOverflowed
/// </summary>
    public DaqTask.GetReadChangeDetectHasOverflowedDelegate GetReadChangeDetectHasOverflowed { get; set; }
        void Api.Internal.IDaqTask.GetReadChangeDetectHasOverflowed(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetReadChangeDetectHasOverflowed?.Invoke(out data);
    }
        #endregion event GetReadChangeDetectHasOverflowed

        #region event GetReadRawDataWidth

/// <summary>
/// Gets a mock for the event GetReadRawDataWidth
/// </summary>
    public DaqTask.GetReadRawDataWidthDelegate GetReadRawDataWidth { get; set; }
        void Api.Internal.IDaqTask.GetReadRawDataWidth(
            out System.UInt32 data)
    {
            data = default(System.UInt32); 
            GetReadRawDataWidth?.Invoke(out data);
    }
        #endregion event GetReadRawDataWidth

        #region event GetReadNumChans

/// <summary>
/// Gets a mock for the event GetReadNumChans
/// </summary>
    public DaqTask.GetReadNumChansDelegate GetReadNumChans { get; set; }
        void Api.Internal.IDaqTask.GetReadNumChans(
            out System.UInt32 data)
    {
            // With no delegate, a channel count of zero is returned. Callers that size buffers
            // from it get empty buffers.
            data = default(System.UInt32); 
            GetReadNumChans?.Invoke(out data);
    }
        #endregion event GetReadNumChans

        #region event GetReadDigitalLinesBytesPerChan

/// <summary>
/// Gets a mock for the event GetReadDigitalLinesBytesPerChan
/// </summary>
    public DaqTask.GetReadDigitalLinesBytesPerChanDelegate GetReadDigitalLinesBytesPerChan { get; set; }
        void Api.Internal.IDaqTask.GetReadDigitalLinesBytesPerChan(
            out System.UInt32 data)
    {
            data = default(System.UInt32); 
            GetReadDigitalLinesBytesPerChan?.Invoke(out data);
    }
        #endregion event GetReadDigitalLinesBytesPerChan

        #region event GetReadWaitMode

/// <summary>
/// Gets a mock for the event GetReadWaitMode
/// </summary>
    public DaqTask.GetReadWaitModeDelegate GetReadWaitMode { get; set; }
        void Api.Internal.IDaqTask.GetReadWaitMode(
            out Api.Internal.WaitMode data)
    {
            data = default(Api.Internal.WaitMode); 
            GetReadWaitMode?.Invoke(out data);
    }
        #endregion event GetReadWaitMode

        #region event SetReadWaitMode

/// <summary>
/// Gets a mock for the event SetReadWaitMode
/// </summary>
    public DaqTask.SetReadWaitModeDelegate SetReadWaitMode { get; set; }
        void Api.Internal.IDaqTask.SetReadWaitMode(
            Api.Internal.WaitMode data)
    {
            SetReadWaitMode?.Invoke(data);
    }
        #endregion event SetReadWaitMode

        #region event ResetReadWaitMode

/// <summary>
/// Gets a mock for the event ResetReadWaitMode
/// </summary>
    public DaqTask.ResetReadWaitModeDelegate ResetReadWaitMode { get; set; }
        void Api.Internal.IDaqTask.ResetReadWaitMode(
            )
    {
            ResetReadWaitMode?.Invoke();
    }
        #endregion event ResetReadWaitMode

        #region event GetReadSleepTime

/// <summary>
/// Gets a mock for the event GetReadSleepTime
/// </summary>
    public DaqTask.GetReadSleepTimeDelegate GetReadSleepTime { get; set; }
        void Api.Internal.IDaqTask.GetReadSleepTime(
            out System.Double data)
    {
            // With no delegate, a sleep time of 0.0 is returned as the Double default.
            data = default(System.Double); 
            GetReadSleepTime?.Invoke(out data);
    }
        #endregion event GetReadSleepTime

        #region event SetReadSleepTime

/// <summary>
/// Gets a mock for the event SetReadSleepTime
/// </summary>
    public DaqTask.SetReadSleepTimeDelegate SetReadSleepTime { get; set; }
        void Api.Internal.IDaqTask.SetReadSleepTime(
            System.Double data)
    {
            // The Double is passed to the delegate as received, so NaN or negative values reach
            // the test's delegate as they are.
            SetReadSleepTime?.Invoke(data);
    }
        #endregion event SetReadSleepTime

        #region event ResetReadSleepTime

/// <summary>
/// Gets a mock for the event ResetReadSleepTime
/// </summary>
    public DaqTask.ResetReadSleepTimeDelegate ResetReadSleepTime { get; set; }
        void Api.Internal.IDaqTask.ResetReadSleepTime(
            )
    {
            ResetReadSleepTime?.Invoke();
    }
        #endregion event ResetReadSleepTime

        #region event GetRealTimeConvLateErrorsToWarnings

/// <summary>
/// Gets a mock for the event GetRealTimeConvLateErrorsToWarnings
/// </summary>
    public DaqTask.GetRealTimeConvLateErrorsToWarningsDelegate GetRealTimeConvLateErrorsToWarnings { get; set; }
        void Api.Internal.IDaqTask.GetRealTimeConvLateErrorsToWarnings(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetRealTimeConvLateErrorsToWarnings?.Invoke(out data);
    }
        #endregion event GetRealTimeConvLateErrorsToWarnings

        #region event SetRealTimeConvLateErrorsToWarnings

/// <summary>
/// Gets a mock for the event SetRealTimeConvLateErrorsToWarnings
/// </summary>
    public DaqTask.SetRealTimeConvLateErrorsToWarningsDelegate SetRealTimeConvLateErrorsToWarnings { get; set; }
        void Api.Internal.IDaqTask.SetRealTimeConvLateErrorsToWarnings(
            System.Int32 data)
    {
            SetRealTimeConvLateErrorsToWarnings?.Invoke(data);
    }
        #endregion event SetRealTimeConvLateErrorsToWarnings

        #region event ResetRealTimeConvLateErrorsToWarnings

/// <summary>
/// Gets a mock for the event ResetRealTimeConvLateErrorsToWarnings
/// </summary>
    public DaqTask.ResetRealTimeConvLateErrorsToWarningsDelegate ResetRealTimeConvLateErrorsToWarnings { get; set; }
        void Api.Internal.IDaqTask.ResetRealTimeConvLateErrorsToWarnings(
            )
    {
            ResetRealTimeConvLateErrorsToWarnings?.Invoke();
    }
        #endregion event ResetRealTimeConvLateErrorsToWarnings

        #region event GetRealTimeNumOfWarmupIters

/// <summary>
/// Gets a mock for the event GetRealTimeNumOfWarmupIters
/// </summary>
    public DaqTask.GetRealTimeNumOfWarmupItersDelegate GetRealTimeNumOfWarmupIters { get; set; }
        void Api.Internal.IDaqTask.GetRealTimeNumOfWarmupIters(
            out System.UInt32 data)
    {
            // With no delegate, zero warm-up iterations are returned as the UInt32 default.
            data = default(System.UInt32); 
            GetRealTimeNumOfWarmupIters?.Invoke(out data);
    }
        #endregion event GetRealTimeNumOfWarmupIters

        #region event SetRealTimeNumOfWarmupIters

/// <summary>
/// Gets a mock for the event SetRealTimeNumOfWarmupIters
/// </summary>
    public DaqTask.SetRealTimeNumOfWarmupItersDelegate SetRealTimeNumOfWarmupIters { get; set; }
        void Api.Internal.IDaqTask.SetRealTimeNumOfWarmupIters(
            System.UInt32 data)
    {
            SetRealTimeNumOfWarmupIters?.Invoke(data);
    }
        #endregion event SetRealTimeNumOfWarmupIters

        #region event ResetRealTimeNumOfWarmupIters

/// <summary>
/// Gets a mock for the event ResetRealTimeNumOfWarmupIters
/// </summary>
    public DaqTask.ResetRealTimeNumOfWarmupItersDelegate ResetRealTimeNumOfWarmupIters { get; set; }
        void Api.Internal.IDaqTask.ResetRealTimeNumOfWarmupIters(
            )
    {
            ResetRealTimeNumOfWarmupIters?.Invoke();
    }
        #endregion event ResetRealTimeNumOfWarmupIters

        #region event GetRealTimeWaitForNextSampClkWaitMode

/// <summary>
/// Gets a mock for the event GetRealTimeWaitForNextSampClkWaitMode
/// </summary>
    public DaqTask.GetRealTimeWaitForNextSampClkWaitModeDelegate GetRealTimeWaitForNextSampClkWaitMode { get; set; }
        void Api.Internal.IDaqTask.GetRealTimeWaitForNextSampClkWaitMode(
            out Api.Internal.WaitMode3 data)
    {
            // WaitMode3 is separate from the WaitMode type used by the read wait mode. The two
            // enum defaults are unrelated.
            data = default(Api.Internal.WaitMode3); 
            GetRealTimeWaitForNextSampClkWaitMode?.Invoke(out data);
    }
        #endregion event GetRealTimeWaitForNextSampClkWaitMode

        #region event SetRealTimeWaitForNextSampClkWaitMode

/// <summary>
/// Gets a mock for the event SetRealTimeWaitForNextSampClkWaitMode
/// </summary>
    public DaqTask.SetRealTimeWaitForNextSampClkWaitModeDelegate SetRealTimeWaitForNextSampClkWaitMode { get; set; }
        void Api.Internal.IDaqTask.SetRealTimeWaitForNextSampClkWaitMode(
            Api.Internal.WaitMode3 data)
    {
            SetRealTimeWaitForNextSampClkWaitMode?.Invoke(data);
    }
        #endregion event SetRealTimeWaitForNextSampClkWaitMode

        #region event ResetRealTimeWaitForNextSampClkWaitMode

/// <summary>
/// Gets a mock for the event ResetRealTimeWaitForNextSampClkWaitMode
/// </summary>
    public DaqTask.ResetRealTimeWaitForNextSampClkWaitModeDelegate ResetRealTimeWaitForNextSampClkWaitMode { get; set; }
        void Api.Internal.IDaqTask.ResetRealTimeWaitForNextSampClkWaitMode(
            )
    {
            ResetRealTimeWaitForNextSampClkWaitMode?.Invoke();
    }
        #endregion event ResetRealTimeWaitForNextSampClkWaitMode

        #region event GetRealTimeReportMissedSamp

/// <summary>
/// Gets a mock for the event GetRealTimeReportMissedSamp
/// </summary>
    public DaqTask.GetRealTimeReportMissedSampDelegate GetRealTimeReportMissedSamp { get; set; }
        void Api.Internal.IDaqTask.GetRealTimeReportMissedSamp(
            out System.Int32 data)
    {
            data = default(System.Int32); 
            GetRealTimeReportMissedSamp?.Invoke(out data);
    }
        #endregion event GetRealTimeReportMissedSamp

        #region event SetRealTimeReportMissedSamp

/// <summary>
/// Gets a mock for the event SetRealTimeReportMissedSamp
/// </summary>
    public DaqTask.SetRealTimeReportMissedSampDelegate SetRealTimeReportMissedSamp { get; set; }
        #endregion event SetRealTimeReportMissedSamp
    }
    #endregion class DaqTask
}
