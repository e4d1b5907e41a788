/*
 * Sends each driver call for a function-generator session to one of two native entry points: one
 * whose name ends in 64 and one whose name ends in 32. The choice is made on every call by reading
 * Is64BitProcess. Every wrapper has the same shape: it starts status at 0, calls exactly one entry
 * of the pair with its arguments passed straight through, and returns the native status without
 * inspecting it or throwing. A session begins with Init, InitWithOptions or
 * InitializeWithChannels, whose out value is the vi handle that every other wrapper takes. Out
 * parameters, StringBuilder buffers and arrays are filled or read by the native side, so sizing
 * them is left to the caller.
 */
using System;
using System.Linq;
using System.Security;
using System.Text;
using NationalInstruments;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    internal static partial class FgenNativeMethods
    {
        #region FunctionCallMethods

        /// <summary>
        /// Opens a session on resourceName and hands back its handle in vi. For example, with
        /// Is64BitProcess true, Init("Dev1", 1, 0, out vi) calls drateMex_init64 with the same four
        /// arguments and returns that call's status. IDQuery and resetDevice are UInt16 values
        /// rather than bool, so callers pass numbers such as 0 or 1.
        /// </summary>
        internal static int Init(string resourceName, ushort IDQuery, ushort resetDevice, out UInt32 vi)
        {
            // Both branches below overwrite this 0, so it never reaches the return. It only gives
            // status a value before the branch.
            int status = 0;

            // The flag is read on every call, not cached per session. The two branches must stay
            // argument-for-argument identical, because whichever one runs is the only call made.
            if (Is64BitProcess)
            {
                 // This assigns vi, and so does the other branch. That is what lets the out
                 // parameter compile without a separate default assignment.
                 status = drateMex_init64(resourceName, IDQuery, resetDevice, out vi);
            }
            else
            {
                 status = drateMex_init32(resourceName, IDQuery, resetDevice, out vi);
            }
            // The native status is returned as is. No code in this wrapper turns it into an
            // exception, so the caller must check it.
            return status;
        }

        /// <summary>
        /// Same as Init, plus optionString, which is passed to the native side unchanged. The new
        /// handle comes back through newVi, and both branches assign it.
        /// </summary>
        internal static int InitWithOptions(string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out UInt32 newVi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_InitWithOptions64(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }
            else
            {
                 status = drateMex_InitWithOptions32(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }
            return status;
        }

        /// <summary>
        /// Takes a channelName where Init takes an ID-query flag. The remaining arguments line up
        /// with InitWithOptions, and the resulting handle is returned through newVi.
        /// </summary>
        internal static int InitializeWithChannels(string resourceName, string channelName, ushort resetDevice, string optionString, out UInt32 newVi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_InitializeWithChannels64(resourceName, channelName, resetDevice, optionString, out newVi);
            }
            else
            {
                 status = drateMex_InitializeWithChannels32(resourceName, channelName, resetDevice, optionString, out newVi);
            }
            return status;
        }

        /// <summary>
        /// Passes vi to the native close entry. Nothing here tracks or clears the handle, so a
        /// caller still holding vi afterwards holds the same number.
        /// </summary>
        internal static int Close(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_close64(vi);
            }
            else
            {
                 status = drateMex_close32(vi);
            }
            return status;
        }

        /// <summary>
        /// Takes only vi. It differs from ResetWithDefaults and ResetDevice only in which native
        /// entry pair it reaches.
        /// </summary>
        internal static int Reset(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_reset64(vi);
            }
            else
            {
                 status = drateMex_reset32(vi);
            }
            return status;
        }

        /// <summary>
        /// testResult comes back as an Int16 and testMessage as text. The StringBuilder goes out
        /// with no size argument, so its capacity must already be large enough before the call.
        /// </summary>
        internal static int SelfTest(UInt32 vi, out Int16 testResult, StringBuilder testMessage)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 // testResult is assigned in both branches, which satisfies its out contract
                 // whichever entry point runs.
                 status = drateMex_self_test64(vi, out testResult, testMessage);
            }
            else
            {
                 status = drateMex_self_test32(vi, out testResult, testMessage);
            }
            return status;
        }

        /// <summary>
        /// Returns a numeric errorCode and fills a StringBuilder. As with SelfTest, no buffer
        /// length goes with it, so capacity is set in advance.
        /// </summary>
        internal static int ErrorQuery(UInt32 vi, out Int32 errorCode, StringBuilder selfTestMessage)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_error_query64(vi, out errorCode, selfTestMessage);
            }
            else
            {
                 status = drateMex_error_query32(vi, out errorCode, selfTestMessage);
            }
            return status;
        }

        /// <summary>
        /// Sends an existing statusCode, such as one returned by another wrapper here, and receives
        /// text in message. No size travels with the buffer.
        /// </summary>
        internal static int ErrorMessage(UInt32 vi, Int32 statusCode, StringBuilder message)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_error_message64(vi, statusCode, message);
            }
            else
            {
                 status = drateMex_error_message32(vi, statusCode, message);
            }
            return status;
        }

        /// <summary>
        /// driverRev and alrirenRev are two separate buffers with no size arguments. Each capacity
        /// must be set in advance.
        /// </summary>
        internal static int RevisionQuery(UInt32 vi, StringBuilder driverRev, StringBuilder alrirenRev)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_revision_query64(vi, driverRev, alrirenRev);
            }
            else
            {
                 status = drateMex_revision_query32(vi, driverRev, alrirenRev);
            }
            return status;
        }

        /// <summary>
        /// Unlike ErrorQuery, the buffer length is passed as a separate Int32. Nothing here ties
        /// errorDescriptionBufferSize to the StringBuilder's capacity, so the caller keeps the two
        /// in step: a builder made with capacity 256 is passed with 256.
        /// </summary>
        internal static int GetError(UInt32 vi, out Int32 errorCode, Int32 errorDescriptionBufferSize, StringBuilder errorDescription)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 // errorCode is written by the native call in either branch; this wrapper never
                 // reads it.
                 status = drateMex_GetError64(vi, out errorCode, errorDescriptionBufferSize, errorDescription);
            }
            else
            {
                 status = drateMex_GetError32(vi, out errorCode, errorDescriptionBufferSize, errorDescription);
            }
            return status;
        }

        /// <summary>
        /// Takes only vi and returns the native status. GetError is the wrapper here that returns a
        /// code and text through parameters.
        /// </summary>
        internal static int ClearError(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearError64(vi);
            }
            else
            {
                 status = drateMex_ClearError32(vi);
            }
            return status;
        }

        /// <summary>
        /// Takes a statusCode in and fills errorMessage with no length argument, the same buffer
        /// pattern as ErrorMessage.
        /// </summary>
        internal static int ErrorHandler(UInt32 vi, Int32 statusCode, StringBuilder errorMessage)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ErrorHandler64(vi, statusCode, errorMessage);
            }
            else
            {
                 status = drateMex_ErrorHandler32(vi, statusCode, errorMessage);
            }
            return status;
        }

        /// <summary>
        /// callerHasLock is returned as a UInt16, not a bool. Both branches assign it before the
        /// status is returned.
        /// </summary>
        internal static int LockSession(UInt32 vi, out UInt16 callerHasLock)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_LockSession64(vi, out callerHasLock);
            }
            else
            {
                 status = drateMex_LockSession32(vi, out callerHasLock);
            }
            return status;
        }

        /// <summary>
        /// Mirrors LockSession with the same out parameter type. Which lock state comes back is
        /// decided entirely on the native side.
        /// </summary>
        internal static int UnlockSession(UInt32 vi, out UInt16 callerHasLock)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_UnlockSession64(vi, out callerHasLock);
            }
            else
            {
                 status = drateMex_UnlockSession32(vi, out callerHasLock);
            }
            return status;
        }

        /// <summary>
        /// index selects which channel name to return. bufferSize is passed separately from name,
        /// so it has to match the StringBuilder's capacity at the call site.
        /// </summary>
        internal static int GetChannelName(UInt32 vi, Int32 index, Int32 bufferSize, StringBuilder name)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_GetChannelName64(vi, index, bufferSize, name);
            }
            else
            {
                 status = drateMex_GetChannelName32(vi, index, bufferSize, name);
            }
            return status;
        }

        /// <summary>
        /// Uses the same size-plus-buffer pair as GetChannelName, with warnString receiving the
        /// text.
        /// </summary>
        internal static int GetNextInterchangeWarning(UInt32 vi, Int32 bufferSize, StringBuilder warnString)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_GetNextInterchangeWarning64(vi, bufferSize, warnString);
            }
            else
            {
                 status = drateMex_GetNextInterchangeWarning32(vi, bufferSize, warnString);
            }
            return status;
        }

        /// <summary>
        /// Takes only vi. It belongs with GetNextInterchangeWarning and ClearInterchangeWarnings,
        /// and all three reach separate native entry pairs.
        /// </summary>
        internal static int ResetInterchangeCheck(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ResetInterchangeCheck64(vi);
            }
            else
            {
                 status = drateMex_ResetInterchangeCheck32(vi);
            }
            return status;
        }

        /// <summary>
        /// Another vi-only call. Its status is returned unchanged, like every other wrapper here.
        /// </summary>
        internal static int ClearInterchangeWarnings(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearInterchangeWarnings64(vi);
            }
            else
            {
                 status = drateMex_ClearInterchangeWarnings32(vi);
            }
            return status;
        }

        /// <summary>
        /// Follows the GetNextInterchangeWarning pattern: bufferSize is the length the native side
        /// is told about record.
        /// </summary>
        internal static int GetNextCoercionRecord(UInt32 vi, Int32 bufferSize, StringBuilder record)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_GetNextCoercionRecord64(vi, bufferSize, record);
            }
            else
            {
                 status = drateMex_GetNextCoercionRecord32(vi, bufferSize, record);
            }
            return status;
        }

        /// <summary>
        /// Takes only vi, so the call's scope is the whole session rather than a channel.
        /// </summary>
        internal static int InvalidateAllAttributes(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_InvalidateAllAttributes64(vi);
            }
            else
            {
                 status = drateMex_InvalidateAllAttributes32(vi);
            }
            return status;
        }

        /// <summary>
        /// A vi-only reset variant, distinct from Reset and ResetDevice only in its native entry
        /// pair.
        /// </summary>
        internal static int ResetWithDefaults(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ResetWithDefaults64(vi);
            }
            else
            {
                 status = drateMex_ResetWithDefaults32(vi);
            }
            return status;
        }

        /// <summary>
        /// vi-only. No channel argument is passed, so the call addresses the session as a whole.
        /// </summary>
        internal static int Disable(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_Disable64(vi);
            }
            else
            {
                 status = drateMex_Disable32(vi);
            }
            return status;
        }

        /// <summary>
        /// vi-only, with the status returned directly.
        /// </summary>
        internal static int Commit(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_Commit64(vi);
            }
            else
            {
                 status = drateMex_Commit32(vi);
            }
            return status;
        }

        /// <summary>
        /// state comes back as a raw Int32. This wrapper maps it to no named values, so callers
        /// compare it against the driver's own codes.
        /// </summary>
        internal static int GetHardwareState(UInt32 vi, out Int32 state)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_GetHardwareState64(vi, out state);
            }
            else
            {
                 status = drateMex_GetHardwareState32(vi, out state);
            }
            return status;
        }

        /// <summary>
        /// maxTime is passed straight through as an Int32. Its unit and any special values are
        /// defined by the native side, not checked here.
        /// </summary>
        internal static int WaitUntilDone(UInt32 vi, Int32 maxTime)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WaitUntilDone64(vi, maxTime);
            }
            else
            {
                 status = drateMex_WaitUntilDone32(vi, maxTime);
            }
            return status;
        }

        /// <summary>
        /// done is a UInt16 flag assigned in both branches. Read together with the returned status,
        /// it tells the caller whether the query itself succeeded.
        /// </summary>
        internal static int IsDone(UInt32 vi, out UInt16 done)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_IsDone64(vi, out done);
            }
            else
            {
                 status = drateMex_IsDone32(vi, out done);
            }
            return status;
        }

        /// <summary>
        /// The third reset variant, again taking only vi.
        /// </summary>
        internal static int ResetDevice(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ResetDevice64(vi);
            }
            else
            {
                 status = drateMex_ResetDevice32(vi);
            }
            return status;
        }

        /// <summary>
        /// mode is a raw Int32 code, and channelName picks the channel it applies to.
        /// </summary>
        internal static int ConfigureOperationMode(UInt32 vi, string channelName, Int32 mode)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureOperationMode64(vi, channelName, mode);
            }
            else
            {
                 status = drateMex_ConfigureOperationMode32(vi, channelName, mode);
            }
            return status;
        }

        /// <summary>
        /// Unlike ConfigureOperationMode, this takes no channelName, so outputMode applies at
        /// session level.
        /// </summary>
        internal static int ConfigureOutputMode(UInt32 vi, Int32 outputMode)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureOutputMode64(vi, outputMode);
            }
            else
            {
                 status = drateMex_ConfigureOutputMode32(vi, outputMode);
            }
            return status;
        }

        /// <summary>
        /// Sends a source name as a string and a frequency as a double together in one call.
        /// Neither value is validated here.
        /// </summary>
        internal static int ConfigureReferenceClock(UInt32 vi, string referenceClockSource, double referenceClockFrequency)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureReferenceClock64(vi, referenceClockSource, referenceClockFrequency);
            }
            else
            {
                 status = drateMex_ConfigureReferenceClock32(vi, referenceClockSource, referenceClockFrequency);
            }
            return status;
        }

        /// <summary>
        /// Sets a per-channel double. Range checks, if any, happen on the native side.
        /// </summary>
        internal static int ConfigureOutputImpedance(UInt32 vi, string channelName, double outputImpedance)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureOutputImpedance64(vi, channelName, outputImpedance);
            }
            else
            {
                 status = drateMex_ConfigureOutputImpedance32(vi, channelName, outputImpedance);
            }
            return status;
        }

        /// <summary>
        /// enabled is a UInt16 rather than a bool, in line with the other flag parameters in this
        /// class.
        /// </summary>
        internal static int ConfigureOutputEnabled(UInt32 vi, string channelName, UInt16 enabled)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureOutputEnabled64(vi, channelName, enabled);
            }
            else
            {
                 status = drateMex_ConfigureOutputEnabled32(vi, channelName, enabled);
            }
            return status;
        }

        /// <summary>
        /// Sends only a channel string. Its format is interpreted by the native side.
        /// </summary>
        internal static int ConfigureChannels(UInt32 vi, string channelName)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureChannels64(vi, channelName);
            }
            else
            {
                 status = drateMex_ConfigureChannels32(vi, channelName);
            }
            return status;
        }

        /// <summary>
        /// vi-only. It pairs with AbortGeneration and with the WaitUntilDone and IsDone queries
        /// above.
        /// </summary>
        internal static int InitiateGeneration(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_InitiateGeneration64(vi);
            }
            else
            {
                 status = drateMex_InitiateGeneration32(vi);
            }
            return status;
        }

        /// <summary>
        /// vi-only counterpart to InitiateGeneration.
        /// </summary>
        internal static int AbortGeneration(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_AbortGeneration64(vi);
            }
            else
            {
                 status = drateMex_AbortGeneration32(vi);
            }
            return status;
        }

        /// <summary>
        /// waveform is an Int32 code, sent alongside four doubles in a fixed order: amplitude,
        /// dcOffset, frequency and startPhase. Swapping any of them would compile silently, since
        /// all four are doubles.
        /// </summary>
        internal static int ConfigureStandardWaveform(UInt32 vi, string channelName, Int32 waveform, double amplitude, double dcOffset, double frequency, double startPhase)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureStandardWaveform64(vi, channelName, waveform, amplitude, dcOffset, frequency, startPhase);
            }
            else
            {
                 status = drateMex_ConfigureStandardWaveform32(vi, channelName, waveform, amplitude, dcOffset, frequency, startPhase);
            }
            return status;
        }

        /// <summary>
        /// numberOfSamples is passed separately from data. Nothing here compares it with
        /// data.Length, so the caller keeps them consistent.
        /// </summary>
        internal static int DefineUserStandardWaveform(UInt32 vi, string channelName, Int32 numberOfSamples, double[] data)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_DefineUserStandardWaveform64(vi, channelName, numberOfSamples, data);
            }
            else
            {
                 status = drateMex_DefineUserStandardWaveform32(vi, channelName, numberOfSamples, data);
            }
            return status;
        }

        /// <summary>
        /// Takes a channel name only, with no waveform identifier.
        /// </summary>
        internal static int ClearUserStandardWaveform(UInt32 vi, string channelName)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearUserStandardWaveform64(vi, channelName);
            }
            else
            {
                 status = drateMex_ClearUserStandardWaveform32(vi, channelName);
            }
            return status;
        }

        /// <summary>
        /// Sets one per-channel double. The parameter is capitalised, but it is passed positionally
        /// like any other.
        /// </summary>
        internal static int ConfigureFrequency(UInt32 vi, string channelName, double Frequency)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureFrequency64(vi, channelName, Frequency);
            }
            else
            {
                 status = drateMex_ConfigureFrequency32(vi, channelName, Frequency);
            }
            return status;
        }

        /// <summary>
        /// Same shape as ConfigureFrequency, for amplitude.
        /// </summary>
        internal static int ConfigureAmplitude(UInt32 vi, string channelName, double Amplitude)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureAmplitude64(vi, channelName, Amplitude);
            }
            else
            {
                 status = drateMex_ConfigureAmplitude32(vi, channelName, Amplitude);
            }
            return status;
        }

        /// <summary>
        /// Returns four Int32 limits through out parameters. Each is assigned by whichever native
        /// call runs, and this wrapper interprets none of them.
        /// </summary>
        internal static int QueryArbWfmCapabilities(UInt32 vi, out Int32 maxNumWfms, out Int32 wfmQuantum, out Int32 minNumberOfSamples, out Int32 maxNumberOfSamples)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_QueryArbWfmCapabilities64(vi, out maxNumWfms, out wfmQuantum, out minNumberOfSamples, out maxNumberOfSamples);
            }
            else
            {
                 status = drateMex_QueryArbWfmCapabilities32(vi, out maxNumWfms, out wfmQuantum, out minNumberOfSamples, out maxNumberOfSamples);
            }
            return status;
        }

        /// <summary>
        /// Returns a wfmHandle that ConfigureArbWaveform, ClearArbWaveform and the sequence
        /// builders take as input. The native names end in F6464 and F6432: the F64 data type
        /// followed by the process suffix.
        /// </summary>
        internal static int CreateWaveformF64(UInt32 vi, string channelName, Int32 numberOfSamples, double[] wfmData, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 // wfmData goes over with numberOfSamples as its count. The two are not
                 // cross-checked here.
                 status = drateMex_CreateWaveformF6464(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformF6432(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// The Int16 counterpart of CreateWaveformF64, with the same handle output and the same
        /// count-plus-array pairing.
        /// </summary>
        internal static int CreateWaveformI16(UInt32 vi, string channelName, Int32 numberOfSamples, Int16[] wfmData, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateWaveformI1664(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformI1632(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// Takes ComplexDouble samples from the NationalInstruments namespace and otherwise matches
        /// CreateWaveformF64.
        /// </summary>
        internal static int CreateWaveformComplexF64(UInt32 vi, string channelName, Int32 numberOfSamples, ComplexDouble[] wfmData, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateWaveformComplexF6464(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformComplexF6432(vi, channelName, numberOfSamples, wfmData, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// Loads samples from fileName rather than from an array. byteOrder is a raw Int32 code
        /// sent unchanged.
        /// </summary>
        internal static int CreateWaveformFromFileI16(UInt32 vi, string channelName, string fileName, Int32 byteOrder, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateWaveformFromFileI1664(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformFromFileI1632(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// The F64 file variant, with the same byteOrder and handle semantics as
        /// CreateWaveformFromFileI16.
        /// </summary>
        internal static int CreateWaveformFromFileF64(UInt32 vi, string channelName, string fileName, Int32 byteOrder, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateWaveformFromFileF6464(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformFromFileF6432(vi, channelName, fileName, byteOrder, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// Takes two UInt16 flags in place of byteOrder, and still returns a wfmHandle like the
        /// other create calls.
        /// </summary>
        internal static int CreateWaveformFromFileHWS(UInt32 vi, string channelName, string fileName, UInt16 useRateFromWaveform, UInt16 useGainAndOffsetFromWaveform, out Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateWaveformFromFileHWS64(vi, channelName, fileName, useRateFromWaveform, useGainAndOffsetFromWaveform, out wfmHandle);
            }
            else
            {
                 status = drateMex_CreateWaveformFromFileHWS32(vi, channelName, fileName, useRateFromWaveform, useGainAndOffsetFromWaveform, out wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// Takes no channel, so sampleRate is set for the session.
        /// </summary>
        internal static int ConfigureSampleRate(UInt32 vi, double sampleRate)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureSampleRate64(vi, sampleRate);
            }
            else
            {
                 status = drateMex_ConfigureSampleRate32(vi, sampleRate);
            }
            return status;
        }

        /// <summary>
        /// Binds a handle from one of the create wrappers to a channel, with arbGain and arbOffset
        /// sent as doubles.
        /// </summary>
        internal static int ConfigureArbWaveform(UInt32 vi, string channelName, Int32 wfmHandle, double arbGain, double arbOffset)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureArbWaveform64(vi, channelName, wfmHandle, arbGain, arbOffset);
            }
            else
            {
                 status = drateMex_ConfigureArbWaveform32(vi, channelName, wfmHandle, arbGain, arbOffset);
            }
            return status;
        }

        /// <summary>
        /// Releases a handle by value only, with no channel argument.
        /// </summary>
        internal static int ClearArbWaveform(UInt32 vi, Int32 wfmHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearArbWaveform64(vi, wfmHandle);
            }
            else
            {
                 status = drateMex_ClearArbWaveform32(vi, wfmHandle);
            }
            return status;
        }

        /// <summary>
        /// Named waveforms are addressed by wfmName instead of a numeric handle. This call reserves
        /// numberOfSamples under that name for the later write and delete wrappers.
        /// </summary>
        internal static int AllocateNamedWaveform(UInt32 vi, string channelName, string wfmName, Int32 numberOfSamples)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_AllocateNamedWaveform64(vi, channelName, wfmName, numberOfSamples);
            }
            else
            {
                 status = drateMex_AllocateNamedWaveform32(vi, channelName, wfmName, numberOfSamples);
            }
            return status;
        }

        /// <summary>
        /// relativeTo is a raw Int32 code and offset a sample count. Together they position the
        /// next write to the named waveform.
        /// </summary>
        internal static int SetNamedWaveformNextWritePosition(UInt32 vi, string channelName, string wfmName, Int32 relativeTo, Int32 offset)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_SetNamedWaveformNextWritePosition64(vi, channelName, wfmName, relativeTo, offset);
            }
            else
            {
                 status = drateMex_SetNamedWaveformNextWritePosition32(vi, channelName, wfmName, relativeTo, offset);
            }
            return status;
        }

        /// <summary>
        /// Writes numberOfSamples doubles from wfmData to a waveform allocated by name. As
        /// elsewhere, the count is not checked against the array length.
        /// </summary>
        internal static int WriteNamedWaveformF64(UInt32 vi, string channelName, string wfmName, Int32 numberOfSamples, double[] wfmData)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteNamedWaveformF6464(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                 status = drateMex_WriteNamedWaveformF6432(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            return status;
        }

        /// <summary>
        /// The Int16 variant of WriteNamedWaveformF64.
        /// </summary>
        internal static int WriteNamedWaveformI16(UInt32 vi, string channelName, string wfmName, Int32 numberOfSamples, Int16[] wfmData)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteNamedWaveformI1664(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                 status = drateMex_WriteNamedWaveformI1632(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            return status;
        }

        /// <summary>
        /// The ComplexDouble variant, with native entries suffixed F6464 and F6432.
        /// </summary>
        internal static int WriteNamedWaveformComplexF64(UInt32 vi, string channelName, string wfmName, Int32 numberOfSamples, ComplexDouble[] wfmData)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteNamedWaveformComplexF6464(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                 status = drateMex_WriteNamedWaveformComplexF6432(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            return status;
        }

        /// <summary>
        /// The ComplexInt16 variant, which completes the four named-write data types.
        /// </summary>
        internal static int WriteNamedWaveformComplexI16(UInt32 vi, string channelName, string wfmName, Int32 numberOfSamples, ComplexInt16[] wfmData)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteNamedWaveformComplexI1664(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            else
            {
                 status = drateMex_WriteNamedWaveformComplexI1632(vi, channelName, wfmName, numberOfSamples, wfmData);
            }
            return status;
        }

        /// <summary>
        /// Removes a named waveform, using the same channelName and wfmName pair as the allocate
        /// and write calls.
        /// </summary>
        internal static int DeleteNamedWaveform(UInt32 vi, string channelName, string wfmName)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_DeleteNamedWaveform64(vi, channelName, wfmName);
            }
            else
            {
                 status = drateMex_DeleteNamedWaveform32(vi, channelName, wfmName);
            }
            return status;
        }

        /// <summary>
        /// Four Int32 out values, assigned and returned in the same way as QueryArbWfmCapabilities.
        /// </summary>
        internal static int QueryArbSeqCapabilities(UInt32 vi, out Int32 maxNumSeqs, out Int32 minSeqLength, out Int32 maxSeqLength, out Int32 maxLoopCount)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_QueryArbSeqCapabilities64(vi, out maxNumSeqs, out minSeqLength, out maxSeqLength, out maxLoopCount);
            }
            else
            {
                 status = drateMex_QueryArbSeqCapabilities32(vi, out maxNumSeqs, out minSeqLength, out maxSeqLength, out maxLoopCount);
            }
            return status;
        }

        /// <summary>
        /// seqLength goes over alongside the wfmHandle and wfmLoopCount arrays. Nothing here
        /// compares it with either array's Length. The resulting seqHandle is used by
        /// ConfigureArbSequence and ClearArbSequence.
        /// </summary>
        internal static int CreateArbSequence(UInt32 vi, Int32 seqLength, Int32[] wfmHandle, Int32[] wfmLoopCount, out Int32 seqHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateArbSequence64(vi, seqLength, wfmHandle, wfmLoopCount, out seqHandle);
            }
            else
            {
                 status = drateMex_CreateArbSequence32(vi, seqLength, wfmHandle, wfmLoopCount, out seqHandle);
            }
            return status;
        }

        /// <summary>
        /// Five Int32 arrays share the single seqLength count. None of their lengths is checked
        /// here, and seqHandle is assigned in both branches.
        /// </summary>
        internal static int CreateAdvancedArbSequence(UInt32 vi, Int32 seqLength, Int32[] wfmHandles, Int32[] loopCounts, Int32[] sampleCounts, Int32[] markers, Int32[] coercedMarkers, out Int32 seqHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateAdvancedArbSequence64(vi, seqLength, wfmHandles, loopCounts, sampleCounts, markers, coercedMarkers, out seqHandle);
            }
            else
            {
                 status = drateMex_CreateAdvancedArbSequence32(vi, seqLength, wfmHandles, loopCounts, sampleCounts, markers, coercedMarkers, out seqHandle);
            }
            return status;
        }

        /// <summary>
        /// Binds a seqHandle to a channel with a gain and an offset, the same argument shape as
        /// ConfigureArbWaveform.
        /// </summary>
        internal static int ConfigureArbSequence(UInt32 vi, string channelName, Int32 seqHandle, double arbGain, double arbOffset)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureArbSequence64(vi, channelName, seqHandle, arbGain, arbOffset);
            }
            else
            {
                 status = drateMex_ConfigureArbSequence32(vi, channelName, seqHandle, arbGain, arbOffset);
            }
            return status;
        }

        /// <summary>
        /// Releases a sequence handle by value, like ClearArbWaveform does for waveforms.
        /// </summary>
        internal static int ClearArbSequence(UInt32 vi, Int32 seqHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearArbSequence64(vi, seqHandle);
            }
            else
            {
                 status = drateMex_ClearArbSequence32(vi, seqHandle);
            }
            return status;
        }

        /// <summary>
        /// vi-only, with no handle argument, so it is not limited to one waveform or sequence.
        /// </summary>
        internal static int ClearArbMemory(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearArbMemory64(vi);
            }
            else
            {
                 status = drateMex_ClearArbMemory32(vi);
            }
            return status;
        }

        /// <summary>
        /// Six out values: three Int32 counts and three doubles. All are assigned by the chosen
        /// native call.
        /// </summary>
        internal static int QueryFreqListCapabilities(UInt32 vi, out Int32 maximumNumberOfFreqLists, out Int32 minimumFrequencyListLength, out Int32 maximumFrequencyListLength, out double minimumFrequencyListDuration, out double maximumFrequencyListDuration, out double frequencyListDurationQuantum)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_QueryFreqListCapabilities64(vi, out maximumNumberOfFreqLists, out minimumFrequencyListLength, out maximumFrequencyListLength, out minimumFrequencyListDuration, out maximumFrequencyListDuration, out frequencyListDurationQuantum);
            }
            else
            {
                 status = drateMex_QueryFreqListCapabilities32(vi, out maximumNumberOfFreqLists, out minimumFrequencyListLength, out maximumFrequencyListLength, out minimumFrequencyListDuration, out maximumFrequencyListDuration, out frequencyListDurationQuantum);
            }
            return status;
        }

        /// <summary>
        /// frequencyArray and durationArray share frequencyListLength as their count. The handle
        /// returned here feeds ConfigureFreqList and ClearFreqList.
        /// </summary>
        internal static int CreateFreqList(UInt32 vi, Int32 waveform, Int32 frequencyListLength, double[] frequencyArray, double[] durationArray, out Int32 frequencyListHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_CreateFreqList64(vi, waveform, frequencyListLength, frequencyArray, durationArray, out frequencyListHandle);
            }
            else
            {
                 status = drateMex_CreateFreqList32(vi, waveform, frequencyListLength, frequencyArray, durationArray, out frequencyListHandle);
            }
            return status;
        }

        /// <summary>
        /// Binds a frequency-list handle to a channel and adds amplitude, dcOffset and startPhase,
        /// in the same order used by ConfigureStandardWaveform.
        /// </summary>
        internal static int ConfigureFreqList(UInt32 vi, string channelName, Int32 frequencyListHandle, double amplitude, double dcOffset, double startPhase)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureFreqList64(vi, channelName, frequencyListHandle, amplitude, dcOffset, startPhase);
            }
            else
            {
                 status = drateMex_ConfigureFreqList32(vi, channelName, frequencyListHandle, amplitude, dcOffset, startPhase);
            }
            return status;
        }

        /// <summary>
        /// Releases a frequency-list handle by value.
        /// </summary>
        internal static int ClearFreqList(UInt32 vi, Int32 frequencyListHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ClearFreqList64(vi, frequencyListHandle);
            }
            else
            {
                 status = drateMex_ClearFreqList32(vi, frequencyListHandle);
            }
            return status;
        }

        /// <summary>
        /// Sends the script as one string. Any parsing is done by the native side.
        /// </summary>
        internal static int WriteScript(UInt32 vi, string channelName, string script)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteScript64(vi, channelName, script);
            }
            else
            {
                 status = drateMex_WriteScript32(vi, channelName, script);
            }
            return status;
        }

        /// <summary>
        /// Identifies the script to delete by scriptName and channelName.
        /// </summary>
        internal static int DeleteScript(UInt32 vi, string channelName, string scriptName)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_DeleteScript64(vi, channelName, scriptName);
            }
            else
            {
                 status = drateMex_DeleteScript32(vi, channelName, scriptName);
            }
            return status;
        }

        /// <summary>
        /// signal is a raw Int32 code. signalIdentifier and outputTerminal are strings passed
        /// unchanged.
        /// </summary>
        internal static int ExportSignal(UInt32 vi, Int32 signal, string signalIdentifier, string outputTerminal)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ExportSignal64(vi, signal, signalIdentifier, outputTerminal);
            }
            else
            {
                 status = drateMex_ExportSignal32(vi, signal, signalIdentifier, outputTerminal);
            }
            return status;
        }

        /// <summary>
        /// from and to are both raw Int32 codes. from is a contextual keyword in C#, so it works as
        /// a parameter name here.
        /// </summary>
        internal static int RouteSignalOut(UInt32 vi, string channelName, Int32 from, Int32 to)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_RouteSignalOut64(vi, channelName, from, to);
            }
            else
            {
                 status = drateMex_RouteSignalOut32(vi, channelName, from, to);
            }
            return status;
        }

        /// <summary>
        /// triggerName is an Int32 code, while triggerIdentifier is a string.
        /// </summary>
        internal static int SendSoftwareEdgeTrigger(UInt32 vi, Int32 triggerName, string triggerIdentifier)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_SendSoftwareEdgeTrigger64(vi, triggerName, triggerIdentifier);
            }
            else
            {
                 status = drateMex_SendSoftwareEdgeTrigger32(vi, triggerName, triggerIdentifier);
            }
            return status;
        }

        /// <summary>
        /// edge is an Int32 code and source a terminal string.
        /// </summary>
        internal static int ConfigureDigitalEdgeStartTrigger(UInt32 vi, string source, Int32 edge)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureDigitalEdgeStartTrigger64(vi, source, edge);
            }
            else
            {
                 status = drateMex_ConfigureDigitalEdgeStartTrigger32(vi, source, edge);
            }
            return status;
        }

        /// <summary>
        /// vi-only. It and the next two calls reach separate native entry pairs for configuring or
        /// disabling the start trigger.
        /// </summary>
        internal static int ConfigureSoftwareEdgeStartTrigger(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureSoftwareEdgeStartTrigger64(vi);
            }
            else
            {
                 status = drateMex_ConfigureSoftwareEdgeStartTrigger32(vi);
            }
            return status;
        }

        /// <summary>
        /// vi-only, with the status returned directly.
        /// </summary>
        internal static int DisableStartTrigger(UInt32 vi)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_DisableStartTrigger64(vi);
            }
            else
            {
                 status = drateMex_DisableStartTrigger32(vi);
            }
            return status;
        }

        /// <summary>
        /// Sends a single Int32 fullness level with no channel argument.
        /// </summary>
        internal static int ConfigureP2PEndpointFullnessStartTrigger(UInt32 vi, Int32 p2pEndpointFullnessLevel)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureP2PEndpointFullnessStartTrigger64(vi, p2pEndpointFullnessLevel);
            }
            else
            {
                 status = drateMex_ConfigureP2PEndpointFullnessStartTrigger32(vi, p2pEndpointFullnessLevel);
            }
            return status;
        }

        /// <summary>
        /// Script-trigger calls take a triggerID string, unlike the start-trigger calls above.
        /// </summary>
        internal static int ConfigureDigitalEdgeScriptTrigger(UInt32 vi, string triggerID, string source, Int32 edge)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureDigitalEdgeScriptTrigger64(vi, triggerID, source, edge);
            }
            else
            {
                 status = drateMex_ConfigureDigitalEdgeScriptTrigger32(vi, triggerID, source, edge);
            }
            return status;
        }

        /// <summary>
        /// Uses the same argument shape as ConfigureDigitalEdgeScriptTrigger, but takes a level
        /// code in place of an edge code.
        /// </summary>
        internal static int ConfigureDigitalLevelScriptTrigger(UInt32 vi, string triggerID, string source, Int32 level)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureDigitalLevelScriptTrigger64(vi, triggerID, source, level);
            }
            else
            {
                 status = drateMex_ConfigureDigitalLevelScriptTrigger32(vi, triggerID, source, level);
            }
            return status;
        }

        /// <summary>
        /// Needs only the triggerID.
        /// </summary>
        internal static int ConfigureSoftwareEdgeScriptTrigger(UInt32 vi, string triggerID)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureSoftwareEdgeScriptTrigger64(vi, triggerID);
            }
            else
            {
                 status = drateMex_ConfigureSoftwareEdgeScriptTrigger32(vi, triggerID);
            }
            return status;
        }

        /// <summary>
        /// Names the script trigger to disable by triggerID.
        /// </summary>
        internal static int DisableScriptTrigger(UInt32 vi, string triggerID)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_DisableScriptTrigger64(vi, triggerID);
            }
            else
            {
                 status = drateMex_DisableScriptTrigger32(vi, triggerID);
            }
            return status;
        }

        /// <summary>
        /// clockMode is a raw Int32 code, set at session level.
        /// </summary>
        internal static int ConfigureClockMode(UInt32 vi, Int32 clockMode)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_ConfigureClockMode64(vi, clockMode);
            }
            else
            {
                 status = drateMex_ConfigureClockMode32(vi, clockMode);
            }
            return status;
        }

        /// <summary>
        /// time is sent as a double, and its unit is defined by the native side.
        /// </summary>
        internal static int AdjustSampleClockRelativeDelay(UInt32 vi, double time)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_AdjustSampleClockRelativeDelay64(vi, time);
            }
            else
            {
                 status = drateMex_AdjustSampleClockRelativeDelay32(vi, time);
            }
            return status;
        }

        /// <summary>
        /// The handle-based counterpart of AllocateNamedWaveform. waveformHandle is returned
        /// through out for the following two wrappers to use.
        /// </summary>
        internal static int AllocateWaveform(UInt32 vi, string channelName, Int32 numberOfSamples, out Int32 waveformHandle)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_AllocateWaveform64(vi, channelName, numberOfSamples, out waveformHandle);
            }
            else
            {
                 status = drateMex_AllocateWaveform32(vi, channelName, numberOfSamples, out waveformHandle);
            }
            return status;
        }

        /// <summary>
        /// Matches SetNamedWaveformNextWritePosition, except that the waveform is picked by
        /// waveformHandle instead of by name.
        /// </summary>
        internal static int SetWaveformNextWritePosition(UInt32 vi, string channelName, Int32 waveformHandle, Int32 relativeTo, Int32 offset)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_SetWaveformNextWritePosition64(vi, channelName, waveformHandle, relativeTo, offset);
            }
            else
            {
                 status = drateMex_SetWaveformNextWritePosition32(vi, channelName, waveformHandle, relativeTo, offset);
            }
            return status;
        }

        /// <summary>
        /// Writes doubles only; no Int16 or complex handle-based write exists in this class.
        /// numberOfSamples and wfmData.Length are not compared here.
        /// </summary>
        internal static int WriteWaveform(UInt32 vi, string channelName, Int32 waveformHandle, Int32 numberOfSamples, double[] wfmData)
        {
            int status = 0;

            if (Is64BitProcess)
            {
                 status = drateMex_WriteWaveform64(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }
            else
            {
                 status = drateMex_WriteWaveform32(vi, channelName, waveformHandle, numberOfSamples, wfmData);
            }
            return status;
        }


        #endregion
    }
}
