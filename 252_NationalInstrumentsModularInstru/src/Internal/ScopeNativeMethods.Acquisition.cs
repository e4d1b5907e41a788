/*
 * Wraps a native driver API: each internal static method forwards its arguments unchanged to one
 * of two external entry points and returns that entry point's integer status without inspecting
 * it. The entry point ending in 64 is called when Is64BitProcess is true, and the one ending in 32
 * otherwise. Init or InitWithOptions hands back the uint session handle through an out parameter,
 * and every other method here except IsDeviceReady takes that handle as its first argument, Close
 * included. Arrays, string builders and buffer sizes all come from callers; nothing here
 * allocates, checks a length or turns a failing status into an exception. Since P/Invoke binds an
 * entry point on its first call, a process only ever resolves the entry points for its own
 * bitness.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

using NationalInstruments;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    internal static partial class ScopeNativeMethods
    {
        /// <summary>
        /// Opens a session on resourceName and returns the handle through vi, which both branches
        /// must assign because it is an out parameter. IDQuery and resetDevice are ushort flags, so
        /// callers convert from bool themselves. Nothing here checks the status before vi reaches
        /// the caller.
        /// </summary>
        internal static int Init (string resourceName, ushort IDQuery, ushort resetDevice, out uint vi)
        {
            // This zero is always overwritten by one of the two branches, so the value returned is
            // exactly the native status. The same holds in every method below.
            int error = 0;

            // The branch is taken on every call. For example, a 64-bit process only ever reaches
            // telveRex_init64 and never binds telveRex_init32, and a 32-bit process does the
            // reverse.
            if (Is64BitProcess) {
                error = telveRex_init64(resourceName, IDQuery, resetDevice, out vi);
            }
            else {
                error = telveRex_init32(resourceName, IDQuery, resetDevice, out vi);
            }

            return error;
        }

        /// <summary>
        /// Same flow as Init, with optionString added before the out handle. A null string reaches
        /// the native side as a null pointer rather than as an empty string, which matters if
        /// callers mean "no options".
        /// </summary>
        internal static int InitWithOptions (string resourceName, ushort IDQuery, ushort resetDevice, string optionString, out uint newVi)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_InitWithOptions64(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }
            else {
                error = telveRex_InitWithOptions32(resourceName, IDQuery, resetDevice, optionString, out newVi);
            }

            return error;
        }
        /// <summary>
        /// vi is a plain uint passed by value, so this method cannot clear or invalidate the
        /// caller's copy. After it returns, the caller's variable still holds the same number.
        /// </summary>
        internal static int Close (uint vi)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_close64(vi);
            }
            else {
                error = telveRex_close32(vi);
            }

            return error;
        }

        /// <summary>
        /// Sends only the handle and no settings of its own, so whatever it configures is decided
        /// entirely on the native side from the session's state.
        /// </summary>
        internal static int AutoSetup(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_AutoSetup64(vi);
            }
            else {
                error = telveRex_AutoSetup32(vi);
            }

            return error;
        }
        
        /// <summary>
        /// range, offset and probeAttenuation go through unscaled, and coupling is a raw int, so
        /// callers must pass the native code for it. enabled is a ushort flag. channelList is one
        /// string and is never split or validated here.
        /// </summary>
        internal static int ConfigureVertical(uint vi, string channelList, double range, double offset, int coupling, double probeAttenuation, ushort enabled)
        {
            int error = 0;
            
            if (Is64BitProcess ) {
                error = telveRex_ConfigureVertical64(vi, channelList, range, offset, coupling, probeAttenuation, enabled);
            }
            else {
                error = telveRex_ConfigureVertical32(vi, channelList, range, offset, coupling, probeAttenuation, enabled);
            }

            return error;
        }

        
        /// <summary>
        /// Same shape as ConfigureVertical, with two doubles forwarded with no range check. For
        /// example, a zero or negative impedance reaches the native call as given.
        /// </summary>
        internal static int ConfigureChanCharacteristics(uint vi, string channelList, double inputImpedance, double maxInputFrequency)
        {
            int error = 0;
            
            if (Is64BitProcess ) {
                error = telveRex_ConfigureChanCharacteristics64(vi, channelList, inputImpedance, maxInputFrequency);
            }
            else {
                error = telveRex_ConfigureChanCharacteristics32(vi, channelList, inputImpedance, maxInputFrequency);
            }

            return error;
        }
        
        /// <summary>
        /// minNumPts and numRecords are forwarded as plain ints. Nothing in this class derives the
        /// size of the arrays later passed to Read or Fetch from them, so callers size those arrays
        /// on their own.
        /// </summary>
        internal static int ConfigureHorizontalTiming(uint vi, double minSampleRate, int minNumPts, double refPosition, int numRecords, ushort enforceRealtime)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureHorizontalTiming64(vi, minSampleRate, minNumPts, refPosition, numRecords, enforceRealtime);
            }
            else {
                error = telveRex_ConfigureHorizontalTiming32(vi, minSampleRate, minNumPts, refPosition, numRecords, enforceRealtime);
            }

            return error;
        }
        
        /// <summary>
        /// Takes three source strings and a ushort masterEnabled flag, in this order. Any of the
        /// strings may be null and would arrive as a null pointer.
        /// </summary>
        internal static int ConfigureClock(uint vi, string inputClockSource, string outputClockSource, string clockSyncPulseSource, ushort masterEnabled)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureClock64(vi, inputClockSource, outputClockSource, clockSyncPulseSource, masterEnabled);
            }
            else {
                error = telveRex_ConfigureClock32(vi, inputClockSource, outputClockSource, clockSyncPulseSource, masterEnabled);
            }

            return error;
        }
                                                
        /// <summary>
        /// signal is a raw int code, while signalIdentifier and outputTerminal are strings passed
        /// through unchanged.
        /// </summary>
        internal static int ExportSignal(uint vi, int signal, string signalIdentifier, string outputTerminal)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ExportSignal64(vi, signal, signalIdentifier, outputTerminal);
            }
            else {
                error = telveRex_ExportSignal32(vi, signal, signalIdentifier, outputTerminal);
            }

            return error;
        }
        
        /// <summary>
        /// A single double passes through with no unit conversion or clamping.
        /// </summary>
        internal static int AdjustSampleClockRelativeDelay(uint vi, double delay)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_AdjustSampleClockRelativeDelay64(vi, delay);
            }
            else {
                error = telveRex_AdjustSampleClockRelativeDelay32(vi, delay);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Trigger
        ///////////////////////////////////////////
        
        internal static int ConfigureTriggerEdge(uint vi, string triggerSource, double level, int slope, int triggerCoupling, double holdoff, double delay)
        {
            // slope and triggerCoupling are raw int codes. holdoff and delay come last here, as in
            // every trigger configurer below except SendSoftwareTriggerEdge and
            // ConfigureTriggerImmediate.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerEdge64(vi, triggerSource, level, slope, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerEdge32(vi, triggerSource, level, slope, triggerCoupling, holdoff, delay);
            }

            return error;
        }
        
        internal static int ConfigureTriggerHysteresis(uint vi, string triggerSource, double level, double hysteresis, int slope, int triggerCoupling, double holdoff, double delay)
        {
            // Arguments are positional, so hysteresis must stay between level and slope to match
            // the order both entry points receive. Swapping two doubles would compile without
            // complaint.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerHysteresis64(vi, triggerSource, level, hysteresis, slope, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerHysteresis32(vi, triggerSource, level, hysteresis, slope, triggerCoupling, holdoff, delay);
            }

            return error;
        }

        internal static int ConfigureTriggerWindow(uint vi, string triggerSource, double lowLevel, double highLevel, int windowMode, int triggerCoupling, double holdoff, double delay)
        {
            // lowLevel and highLevel are not compared here. A call with low greater than high
            // reaches the native side exactly as given.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerWindow64(vi, triggerSource, lowLevel, highLevel, windowMode, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerWindow32(vi, triggerSource, lowLevel, highLevel, windowMode, triggerCoupling, holdoff, delay);
            }

            return error;
        }
        
        internal static int ConfigureTriggerSoftware(uint vi, double holdoff, double delay)
        {
            // Takes no source or level, only the two timing doubles that the other trigger
            // configurers also take.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerSoftware64(vi, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerSoftware32(vi, holdoff, delay);
            }

            return error;
        }
        
        internal static int SendSoftwareTriggerEdge(uint vi, int whichTrigger)
        {
            // whichTrigger is a raw int code forwarded as is. No trigger state is tracked here, so
            // this call does not depend on which configurer ran before it.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_SendSoftwareTriggerEdge64(vi, whichTrigger);
            }
            else {
                error = telveRex_SendSoftwareTriggerEdge32(vi, whichTrigger);
            }

            return error;
        }

        internal static int ConfigureTriggerImmediate(uint vi)
        {
            // Takes only the handle, so it carries no level, source or timing values.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerImmediate64(vi);
            }
            else {
                error = telveRex_ConfigureTriggerImmediate32(vi);
            }

            return error;
        }

        internal static int ConfigureTriggerDigital(uint vi, string triggerSource, int slope, double holdoff, double delay)
        {
            // Carries no level or coupling, unlike the edge trigger: only source, slope code,
            // holdoff and delay.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerDigital64(vi, triggerSource, slope, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerDigital32(vi, triggerSource, slope, holdoff, delay);
            }

            return error;
        }

        internal static int ConfigureTriggerVideo(uint vi, string triggerSource, ushort enableDCRestore, int signalFormat, int eventParameter, int lineNumber, int polarity, int triggerCoupling, double holdoff, double delay)
        {
            // Ten arguments in a fixed order. enableDCRestore is a ushort flag, and signalFormat,
            // eventParameter, lineNumber and polarity are raw ints with no range check.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerVideo64(vi, triggerSource, enableDCRestore, signalFormat, eventParameter, lineNumber, polarity, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerVideo32(vi, triggerSource, enableDCRestore, signalFormat, eventParameter, lineNumber, polarity, triggerCoupling, holdoff, delay);
            }

            return error;
        }
        
        internal static int ConfigureTriggerGlitch(uint vi, string triggerSource, double level, double glitchWidth, int glitchPolarity, int glitchCondition, int triggerCoupling, double holdoff, double delay)
        {
            // glitchWidth sits between level and the two polarity and condition codes. All of them
            // are forwarded positionally to both entry points.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerGlitch64(vi, triggerSource, level, glitchWidth, glitchPolarity, glitchCondition, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerGlitch32(vi, triggerSource, level, glitchWidth, glitchPolarity, glitchCondition, triggerCoupling, holdoff, delay);
            }

            return error;
        }
        
        internal static int ConfigureTriggerWidth(uint vi, string triggerSource, double level, double widthLowThreshold, double widthHighTreshold, int widthPolarity, int widthCondition, int triggerCoupling, double holdoff, double delay)
        {
            // Two width thresholds follow level. widthHighTreshold keeps its spelling, and the
            // pair is not ordered or checked here.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerWidth64(vi, triggerSource, level, widthLowThreshold, widthHighTreshold, widthPolarity, widthCondition, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerWidth32(vi, triggerSource, level, widthLowThreshold, widthHighTreshold, widthPolarity, widthCondition, triggerCoupling, holdoff, delay);
            }

            return error;
        }
                               
        internal static int ConfigureTriggerRunt(uint vi, string triggerSource, double runtLowThreshold, double runtHighTreshold, int runtPolarity, int triggerCoupling, double holdoff, double delay)
        {
            // Takes two thresholds and a polarity code but no single level, unlike the width and
            // glitch variants.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureTriggerRunt64(vi, triggerSource, runtLowThreshold, runtHighTreshold, runtPolarity, triggerCoupling, holdoff, delay);
            }
            else {
                error = telveRex_ConfigureTriggerRunt32(vi, triggerSource, runtLowThreshold, runtHighTreshold, runtPolarity, triggerCoupling, holdoff, delay);
            }

            return error;
        }        

        internal static int ConfigureEqualizationFilterCoefficients(uint vi, string channel, int numberOfCoefficients, double[] coefficients)
        {
            // numberOfCoefficients travels separately from coefficients and is never compared with
            // coefficients.Length. For example, a count of 10 with a 5-element array reaches the
            // native call unchanged.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureEqualizationFilterCoefficients64(vi, channel, numberOfCoefficients, coefficients);
            }
            else {
                error = telveRex_ConfigureEqualizationFilterCoefficients32(vi, channel, numberOfCoefficients, coefficients);
            }

            return error;
        }
        
        internal static int GetEqualizationFilterCoefficients(uint vi, string channel, int numberOfCoefficients, double[] coefficients)
        {
            // Same signature as the configuring call. A double[] is blittable and is pinned during
            // the call, so whatever the native side writes lands directly in the caller's array.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetEqualizationFilterCoefficients64(vi, channel, numberOfCoefficients, coefficients);
            }
            else {
                error = telveRex_GetEqualizationFilterCoefficients32(vi, channel, numberOfCoefficients, coefficients);
            }

            return error;
        }
        
        internal static int GetFrequencyResponse(uint vi, string channelName, int bufferSize, double[] frequencies, double[] amplitudes, double[] phases, out int numberOfFrequencies) 
        {
            // bufferSize is one number covering the frequencies, amplitudes and phases arrays.
            // None of the three lengths is checked against it, and numberOfFrequencies is always
            // assigned because it is an out parameter.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetFrequencyResponse64(vi, channelName, bufferSize, frequencies, amplitudes, phases, out numberOfFrequencies);
            }
            else {
                error = telveRex_GetFrequencyResponse32(vi, channelName, bufferSize, frequencies, amplitudes, phases, out numberOfFrequencies);
            }

            return error;
        }

        ///////////////////////////////////////////
        // Aqusition and Fetch
        ///////////////////////////////////////////
                       
        internal static int ConfigureAcquisition(uint vi, int acquisitionType)
        {
            // acquisitionType is a raw int code and is not validated here.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ConfigureAcquisition64(vi, acquisitionType);
            }
            else {
                error = telveRex_ConfigureAcquisition32(vi, acquisitionType);
            }

            return error;
        }

        internal static int InitiateAcquisition (uint vi)
        {
            // Takes only the handle. Nothing here records that an acquisition is running, so
            // repeated calls all go straight to the native side.
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_InitiateAcquisition64 (vi);
            }
            else {
                error = telveRex_InitiateAcquisition32 (vi);
            }

            return error;
        }

        internal static int Abort (uint vi)
        {
            // Takes only the handle, like InitiateAcquisition. This class keeps no flag, so
            // calling it with nothing started is passed on as well.
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_Abort64 (vi);
            }
            else {
                error = telveRex_Abort32 (vi);
            }

            return error;
        }

        internal static int Commit (uint vi)
        {
            // Takes only the handle. Any ordering between Commit and the configure calls is up to
            // the native side and is not enforced here.
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_Commit64 (vi);
            }
            else {
                error = telveRex_Commit32 (vi);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Waveform Primary Data Retrieval
        ///////////////////////////////////////////
        
        internal static int Read(uint vi, string channelList, double timeout, int numSamples, double[] wfm, [Out]ScopeWaveformInfo[] wfmInfo)
        {
            // Read and Fetch have identical signatures and differ only in the entry points they
            // call. timeout is a double passed with no conversion.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_Read64(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_Read32(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }
        
        /// <summary>
        /// wfm and wfmInfo are caller-allocated. Nothing here relates their lengths to numSamples
        /// or to the number of channels in channelList.
        /// </summary>
        internal static int Fetch(uint vi, string channelList, double timeout, int numSamples, double[] wfm, [Out]ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_Fetch64(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_Fetch32(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }


        /// <summary>
        /// The entry points are the name FetchBinary8 with the bitness suffix appended, giving
        /// telveRex_FetchBinary864 and telveRex_FetchBinary832. Samples here are signed 8-bit
        /// values in an sbyte[].
        /// </summary>
        internal static int FetchBinary8(uint vi, string channelList, double timeout, int numSamples, sbyte[] wfm, [Out] ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchBinary864(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_FetchBinary832(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }

        /// <summary>
        /// Same flow as FetchBinary8 with short[] samples. The entry point names
        /// telveRex_FetchBinary1664 and telveRex_FetchBinary1632 likewise end in the bitness
        /// suffix.
        /// </summary>
        internal static int FetchBinary16(uint vi, string channelList, double timeout, int numSamples, short[] wfm, [Out] ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchBinary1664(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_FetchBinary1632(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }

        /// <summary>
        /// Same flow with int[] samples. Each element is 4 bytes in both 32-bit and 64-bit
        /// processes, so only the entry point differs by bitness.
        /// </summary>
        internal static int FetchBinary32(uint vi, string channelList, double timeout, int numSamples, int[] wfm, [Out] ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchBinary3264(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_FetchBinary3232(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }


        /// <summary>
        /// Samples arrive as ComplexDouble elements in a caller-supplied array, so the element
        /// layout must match what both entry points expect.
        /// </summary>
        internal static int FetchComplex(uint vi, string channelList, double timeout, int numSamples, [Out]ComplexDouble[] wfm, [Out] ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchComplex64(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_FetchComplex32(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }

        /// <summary>
        /// The entry points are FetchComplexBinary16 plus the bitness suffix. Samples are
        /// ComplexInt16 elements in a caller-supplied array.
        /// </summary>
        internal static int FetchComplexBinary16(uint vi, string channelList, double timeout, int numSamples, [Out]ComplexInt16[] wfm, [Out] ScopeWaveformInfo[] wfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchComplexBinary1664(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }
            else {
                error = telveRex_FetchComplexBinary1632(vi, channelList, timeout, numSamples, wfm, wfmInfo);
            }

            return error;
        }

        /// <summary>
        /// acqStatus is a raw int code that both branches assign. Callers interpret it themselves.
        /// </summary>
        internal static int AcquisitionStatus(uint vi, out int acqStatus)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_AcquisitionStatus64(vi, out acqStatus);
            }
            else {
                error = telveRex_AcquisitionStatus32(vi, out acqStatus);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Waveform Information
        ///////////////////////////////////////////
        
        internal static int ActualNumWfms(uint vi, string channelList, out int numWfms)
        {
            // Returns a count through numWfms for the given channelList. Callers can use it to
            // size the wfmInfo array passed to Read or Fetch, since this class does no sizing
            // itself.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ActualNumWfms64(vi, channelList, out numWfms);
            }
            else {
                error = telveRex_ActualNumWfms32(vi, channelList, out numWfms);
            }

            return error;
        }

        /// <summary>
        /// arrayMeasFunction is a raw int code, and the size comes back through measWfmSize. That
        /// is the same size argument FetchArrayMeasurement takes.
        /// </summary>
        internal static int ActualMeasWfmSize(uint vi, int arrayMeasFunction, out int measWfmSize)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ActualMeasWfmSize64(vi, arrayMeasFunction, out measWfmSize);
            }
            else {
                error = telveRex_ActualMeasWfmSize32(vi, arrayMeasFunction, out measWfmSize);
            }

            return error;
        }

        /// <summary>
        /// Takes no channel list, only the handle, and returns one int through actualRecordLength.
        /// </summary>
        internal static int ActualRecordLength(uint vi, out int actualRecordLength)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_ActualRecordLength64(vi, out actualRecordLength);
            }
            else {
                error = telveRex_ActualRecordLength32(vi, out actualRecordLength);
            }

            return error;
        }

        /// <summary>
        /// Returns a single double through sampleRate, with no rounding or conversion here.
        /// </summary>
        internal static int SampleRate(uint vi, out double sampleRate)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_SampleRate64(vi, out sampleRate);
            }
            else {
                error = telveRex_SampleRate32(vi, out sampleRate);
            }

            return error;
        }

        /// <summary>
        /// sampleMode comes back as a raw int code.
        /// </summary>
        internal static int SampleMode(uint vi, out int sampleMode)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SampleMode64(vi, out sampleMode);
            }
            else {
                error = telveRex_SampleMode32(vi, out sampleMode);
            }
            return error;
        }

        ///////////////////////////////////////////
        // Waveform Measurement
        ///////////////////////////////////////////
        
        internal static int AddWaveformProcessing(uint vi, string channelList, int measFunction)
        {
            // measFunction is a raw int code. Each call is forwarded separately, and this class
            // keeps no list of what has been added.
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_AddWaveformProcessing64(vi, channelList, measFunction);
            }
            else {
                error = telveRex_AddWaveformProcessing32(vi, channelList, measFunction);
            }

            return error;
        }
                
        /// <summary>
        /// Takes no measFunction, only channelList, so it covers everything on those channels as
        /// far as this class is concerned.
        /// </summary>
        internal static int ClearWaveformProcessing(uint vi, string channelList)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_ClearWaveformProcessing64(vi, channelList);
            }
            else {
                error = telveRex_ClearWaveformProcessing32(vi, channelList);
            }

            return error;
        }

        /// <summary>
        /// Pairs a channelList with one measFunction code, using the same arguments as
        /// AddWaveformProcessing.
        /// </summary>
        internal static int ClearWaveformMeasurementStats(uint vi, string channelList, int measFunction)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_ClearWaveformMeasurementStats64(vi, channelList, measFunction);
            }
            else {
                error = telveRex_ClearWaveformMeasurementStats32(vi, channelList, measFunction);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Measurement Data Fetch and Read
        ///////////////////////////////////////////
        
        internal static int ReadMeasurement(uint vi, string channelList, double timeout, int scalarMeasFunction, double[] result)
        {
            // result goes over as a pinned array pointer with no length argument, so the native
            // side has no count from this call. The caller's array must already be large enough
            // for every value written.
            int error = 0;

            if (Is64BitProcess) {
                error=telveRex_ReadMeasurement64(vi, channelList, timeout, scalarMeasFunction, result);
            }
            else {
                error=telveRex_ReadMeasurement32(vi, channelList, timeout, scalarMeasFunction, result);
            }
            
            return error;
        }
        
        /// <summary>
        /// Same arguments as ReadMeasurement and the same missing length, with only the entry point
        /// names differing.
        /// </summary>
        internal static int FetchMeasurement(uint vi, string channelList, double timeout, int scalarMeasFunction, double[] result)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchMeasurement64(vi, channelList, timeout, scalarMeasFunction, result);
            }
            else {
                error = telveRex_FetchMeasurement32(vi, channelList, timeout, scalarMeasFunction, result);
            }

            return error;
        }
        
        /// <summary>
        /// Passes six caller arrays (result, mean, stdev, min, max and numInStats) without any
        /// length argument. Each one is pinned for the call, and none is checked here.
        /// </summary>
        internal static int FetchMeasurementStats(uint vi, string channelList, double timeout, int scalarMeasFunction, double[] result, double[] mean, double[] stdev, double[] min, double[] max, int[] numInStats)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchMeasurementStats64(vi, channelList, timeout, scalarMeasFunction, result, mean, stdev, min, max, numInStats);
            }
            else {
                error = telveRex_FetchMeasurementStats32(vi, channelList, timeout, scalarMeasFunction, result, mean, stdev, min, max, numInStats);
            }
            
            return error;
        }
        
        /// <summary>
        /// Unlike the scalar fetches, measWfmSize is passed explicitly. It is still not compared
        /// with measWfm.Length or measWfmInfo.Length.
        /// </summary>
        internal static int FetchArrayMeasurement(uint vi, string channelList, double timeout, int arrayMeasFunction, int measWfmSize, double[] measWfm, [Out]ScopeWaveformInfo[] measWfmInfo)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_FetchArrayMeasurement64(vi, channelList, timeout, arrayMeasFunction, measWfmSize, measWfm, measWfmInfo);
            }
            else {
                error = telveRex_FetchArrayMeasurement32(vi, channelList, timeout, arrayMeasFunction, measWfmSize, measWfm, measWfmInfo);
            }
            
            return error;
        }

        ///////////////////////////////////////////
        // Utility
        ///////////////////////////////////////////

        internal static int Reset(uint vi)
        {
            // Takes only the handle. It differs from ResetDevice only in which entry points it
            // calls.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_reset64(vi);
            }
            else {
                error = telveRex_reset32(vi);
            }

            return error;
        }

        /// <summary>
        /// selfTestResult is a short, which both branches assign. testMessage has no size argument,
        /// so its capacity is the only bound on the buffer the native side gets.
        /// </summary>
        internal static int SelfTest(uint vi, out short selfTestResult, StringBuilder testMessage)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_self_test64(vi, out selfTestResult, testMessage);
            }
            else {
                error = telveRex_self_test32(vi, out selfTestResult, testMessage);
            }

            return error;
        }

        /// <summary>
        /// Takes only the handle and keeps no state.
        /// </summary>
        internal static int Disable(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_Disable64(vi);
            }
            else {
                error = telveRex_Disable32(vi);
            }

            return error;
        }

        /// <summary>
        /// Handle only. It is kept separate from Reset because it binds to different entry points.
        /// </summary>
        internal static int ResetDevice(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ResetDevice64(vi);
            }
            else {
                error = telveRex_ResetDevice32(vi);
            }

            return error;
        }

        /// <summary>
        /// option is a raw int code, and channelNameList is forwarded as one string.
        /// </summary>
        internal static int CalSelfCalibrate(uint vi, string channelNameList, int option)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_CalSelfCalibrate64(vi, channelNameList, option);
            }
            else {
                error = telveRex_CalSelfCalibrate32(vi, channelNameList, option);
            }

            return error;
        }

        internal static int RevisionQuery(uint vi, System.Text.StringBuilder driverRev, System.Text.StringBuilder alrirenRev)
        {
            // driverRev and alrirenRev carry no size argument; each builder's capacity alone sizes
            // the buffer handed over.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_revision_query64(vi, driverRev, alrirenRev);
            }
            else {
                error = telveRex_revision_query32(vi, driverRev, alrirenRev);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Hardware-specific functions
        ///////////////////////////////////////////

        internal static int ProbeCompensationSignalStart(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ProbeCompensationSignalStart64(vi);
            }
            else {
                error = telveRex_ProbeCompensationSignalStart32(vi);
            }

            return error;
        }

        /// <summary>
        /// Stop counterpart of ProbeCompensationSignalStart, again taking only the handle.
        /// </summary>
        internal static int ProbeCompensationSignalStop(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_ProbeCompensationSignalStop64(vi);
            }
            else {
                error = telveRex_ProbeCompensationSignalStop32(vi);
            }

            return error;
        }

        /// <summary>
        /// Start and stop for this signal are separate calls with no pairing enforced in this
        /// class.
        /// </summary>
        internal static int CableSenseSignalStart(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_CableSenseSignalStart64(vi);
            }
            else {
                error = telveRex_CableSenseSignalStart32(vi);
            }

            return error;
        }

        /// <summary>
        /// Stop counterpart of CableSenseSignalStart.
        /// </summary>
        internal static int CableSenseSignalStop(uint vi)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_CableSenseSignalStop64(vi);
            }
            else {
                error = telveRex_CableSenseSignalStop32(vi);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // IsDeviceReady
        ///////////////////////////////////////////
        
        internal static int IsDeviceReady(string resourceName, string channelList, out ushort deviceReady)
        {
            // This is the only method taking resourceName without returning a handle, so it needs
            // no open session from Init. deviceReady comes back as a ushort flag.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_IsDeviceReady64(resourceName, channelList, out deviceReady);
            }
            else {
                error = telveRex_IsDeviceReady32(resourceName, channelList, out deviceReady);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Get Channel Name
        ///////////////////////////////////////////
        
        internal static int GetChannelName(uint vi, int index, int bufferSize, System.Text.StringBuilder name)
        {
            // bufferSize is forwarded as given and is not checked against name's capacity, so
            // callers must keep the two in step. index is an int here.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetChannelName64(vi, index, bufferSize, name);
            }
            else {
                error = telveRex_GetChannelName32(vi, index, bufferSize, name);
            }

            return error;
        }

        ///////////////////////////////////////////
        // Get Channel Name From String 
        ///////////////////////////////////////////
        
        internal static int GetChannelNameFromString(uint vi, string index, int bufferSize, System.Text.StringBuilder name)
        {
            // Same flow as GetChannelName, except that index is a string rather than an int.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetChannelNameFromString64(vi, index, bufferSize, name);
            }
            else {
                error = telveRex_GetChannelNameFromString32(vi, index, bufferSize, name);
            }

            return error;
        }        
        
        ///////////////////////////////////////////
        // Error Handling
        ///////////////////////////////////////////
        
        internal static int ErrorHandler(uint vi, int code, System.Text.StringBuilder errorSource, System.Text.StringBuilder errorDescription)
        {
            // Neither errorSource nor errorDescription carries a size argument, so each builder's
            // capacity alone bounds what the native side may write.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_errorHandler64(vi, code, errorSource, errorDescription);
            }
            else {
                error = telveRex_errorHandler32(vi, code, errorSource, errorDescription);
            }

            return error;
        }
        
        /// <summary>
        /// code comes back as an out int next to a bufferSize for description. The size is not
        /// checked against the builder's capacity here.
        /// </summary>
        internal static int GetError(uint vi, out int code, int bufferSize, System.Text.StringBuilder description)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetError64(vi, out code, bufferSize, description);
            }
            else {
                error = telveRex_GetError32(vi, out code, bufferSize, description);
            }

            return error;
        }
        
        /// <summary>
        /// Same pattern as GetError, except that code is an input and only the message comes back.
        /// </summary>
        internal static int GetErrorMessage(uint vi, int code, int bufferSize, System.Text.StringBuilder errorMessage)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetErrorMessage64(vi, code, bufferSize, errorMessage);
            }
            else {
                error = telveRex_GetErrorMessage32(vi, code, bufferSize, errorMessage);
            }

            return error;
        }
        
        
        ///////////////////////////////////////////
        // Lock Session
        ///////////////////////////////////////////
        
        internal static int LockSession(uint vi, out ushort callerHasLock)
        {
            // callerHasLock is always assigned through the out parameter. The lock itself is held
            // on the native side, and this class records nothing about it.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_LockSession64(vi, out callerHasLock);
            }
            else {
                error = telveRex_LockSession32(vi, out callerHasLock);
            }

            return error;
        }
        
        ///////////////////////////////////////////
        // Unlock Session
        ///////////////////////////////////////////
        
        internal static int UnlockSession(uint vi, out ushort callerHasLock)
        {
            // Uses the same out flag as LockSession. Nothing here counts or pairs lock and unlock
            // calls.
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_UnlockSession64(vi, out callerHasLock);
            }
            else {
                error = telveRex_UnlockSession32(vi, out callerHasLock);
            }

            return error;
        }        
        
        ///////////////////////////////////////////
        // Get Attribute 
        ///////////////////////////////////////////

        internal static int GetAttributeViInt32(uint vi, string channelList, ScopePropertyId attributeId, out int value)
        {
            // attributeId is a ScopePropertyId enum, which is marshaled as its underlying integer.
            // channelList picks which channels the attribute applies to.
            int error = 0;

            if (Is64BitProcess) {
                // The trailing 64 or 32 is the bitness suffix appended after the function's own
                // name. So telveRex_GetAttributeViInt3264 is the ViInt32 getter for the 64-bit
                // branch, and telveRex_GetAttributeViInt3232 is the same getter for the 32-bit
                // branch. Reading the suffix as part of the type name leads to the wrong entry
                // point.
                error = telveRex_GetAttributeViInt3264(vi, channelList, attributeId, out value);
            }
            else {
                error = telveRex_GetAttributeViInt3232(vi, channelList, attributeId, out value);
            }

            return error;        
        }
        
        /// <summary>
        /// Setter counterpart of GetAttributeViInt32, with value passed by value.
        /// </summary>
        internal static int SetAttributeViInt32(uint vi, string channelList, ScopePropertyId attributeId, int value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SetAttributeViInt3264(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViInt3232(vi, channelList, attributeId, value);
            }

            return error;        
        }

        /// <summary>
        /// Takes the same arguments as SetAttributeViInt32. Only the status separates acceptance
        /// from rejection, since nothing comes back through the parameters.
        /// </summary>
        internal static int CheckAttributeViInt32(uint vi, string channelList, ScopePropertyId attributeId, int value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_CheckAttributeViInt3264(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_CheckAttributeViInt3232(vi, channelList, attributeId, value);
            }

            return error;        
        }

        /// <summary>
        /// value is a C# long, which is 8 bytes in both 32-bit and 64-bit processes. The suffix on
        /// telveRex_GetAttributeViInt6464 therefore names the process bitness, not the value size.
        /// </summary>
        internal static int GetAttributeViInt64(uint vi, string channelList, ScopePropertyId attributeId, out long value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_GetAttributeViInt6464(vi, channelList, attributeId, out value);
            }
            else {
                error = telveRex_GetAttributeViInt6432(vi, channelList, attributeId, out value);
            }

            return error;        
        }
        
        /// <summary>
        /// Setter for 64-bit integer attributes, passing a long by value to the suffixed entry
        /// point.
        /// </summary>
        internal static int SetAttributeViInt64(uint vi, string channelList, ScopePropertyId attributeId, long value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SetAttributeViInt6464(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViInt6432(vi, channelList, attributeId, value);
            }

            return error;        
        }

        /// <summary>
        /// Check form for 64-bit integers, taking the same arguments as the setter.
        /// </summary>
        internal static int CheckAttributeViInt64(uint vi, string channelList, ScopePropertyId attributeId, long value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_CheckAttributeViInt6464(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_CheckAttributeViInt6432(vi, channelList, attributeId, value);
            }

            return error;        
        }

        /// <summary>
        /// Returns a double through value. The trailing 64 or 32 on the entry point is again the
        /// bitness suffix.
        /// </summary>
        internal static int GetAttributeViReal64(uint vi, string channelList, ScopePropertyId attributeId, out double value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_GetAttributeViReal6464(vi, channelList, attributeId, out value);
            }
            else {
                error = telveRex_GetAttributeViReal6432(vi, channelList, attributeId, out value);
            }

            return error;        
        }
        
        /// <summary>
        /// Setter for double attributes.
        /// </summary>
        internal static int SetAttributeViReal64(uint vi, string channelList, ScopePropertyId attributeId, double value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SetAttributeViReal6464(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViReal6432(vi, channelList, attributeId, value);
            }

            return error;        
        }

        /// <summary>
        /// Check form for double attributes, taking the same arguments as the setter.
        /// </summary>
        internal static int CheckAttributeViReal64(uint vi, string channelList, ScopePropertyId attributeId, double value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_CheckAttributeViReal6464(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_CheckAttributeViReal6432(vi, channelList, attributeId, value);
            }

            return error;        
        }

        //Attribute String
        internal static int GetAttributeViString(uint vi, string channelList, ScopePropertyId attributeId, int bufSize, System.Text.StringBuilder value)
        {
            // bufSize is forwarded as given and is not compared with value's capacity, so callers
            // size the builder to at least bufSize.
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_GetAttributeViString64(vi, channelList, attributeId, bufSize, value);
            }
            else {
                error = telveRex_GetAttributeViString32(vi, channelList, attributeId, bufSize, value);
            }

            return error;
        }
        
        /// <summary>
        /// value is an input string here. A null would arrive as a null pointer.
        /// </summary>
        internal static int SetAttributeViString(uint vi, string channelList, ScopePropertyId attributeId, string value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SetAttributeViString64(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViString32(vi, channelList, attributeId, value);
            }

            return error;
        }
        
        /// <summary>
        /// Check form for string attributes, taking the same arguments as the setter.
        /// </summary>
        internal static int CheckAttributeViString(uint vi, string channelList, ScopePropertyId attributeId, string value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_CheckAttributeViString64(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_CheckAttributeViString32(vi, channelList, attributeId, value);
            }

            return error;
        }

        /// <summary>
        /// value is a uint, the same type as the session handle vi itself.
        /// </summary>
        internal static int GetAttributeViSession(uint vi, string channelList, ScopePropertyId attributeId, out uint value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_GetAttributeViSession64(vi, channelList, attributeId, out value);
            }
            else {
                error = telveRex_GetAttributeViSession32(vi, channelList, attributeId, out value);
            }

            return error;
        }

        /// <summary>
        /// Setter for session-typed attributes, passing the uint by value.
        /// </summary>
        internal static int SetAttributeViSession(uint vi, string channelList, ScopePropertyId attributeId, uint value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_SetAttributeViSession64(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViSession32(vi, channelList, attributeId, value);
            }

            return error;
        }

        /// <summary>
        /// Check form for session-typed attributes.
        /// </summary>
        internal static int CheckAttributeViSession(uint vi, string channelList, ScopePropertyId attributeId, uint value)
        {
            int error = 0;

            if (Is64BitProcess) {
                error = telveRex_CheckAttributeViSession64(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_CheckAttributeViSession32(vi, channelList, attributeId, value);
            }

            return error;
        }
        
        /// <summary>
        /// Booleans travel as ushort, so callers convert to and from bool themselves.
        /// </summary>
        internal static int GetAttributeViBoolean(uint vi, string channelList, ScopePropertyId attributeId, out ushort value)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_GetAttributeViBoolean64(vi, channelList, attributeId, out value);
            }
            else {
                error = telveRex_GetAttributeViBoolean32(vi, channelList, attributeId, out value);
            }

            return error;
        }

        /// <summary>
        /// Setter for boolean attributes, passing the ushort unchanged.
        /// </summary>
        internal static int SetAttributeViBoolean(uint vi, string channelList, ScopePropertyId attributeId, ushort value)
        {
            int error = 0;
            
            if (Is64BitProcess) {
                error = telveRex_SetAttributeViBoolean64(vi, channelList, attributeId, value);
            }
            else {
                error = telveRex_SetAttributeViBoolean32(vi, channelList, attributeId, value);
            }

            return error;
        }
    
    }//class ScopeNativeMethods
}//NationalInstruments.ModularInstruments.TelveRex.Internal
