/*
 * Stands in for a data-acquisition task during tests. Every interface method here is implemented
 * explicitly and forwards its arguments, unchanged and in order, to a public settable delegate
 * property of the same name. A test assigns only the delegates it needs, such as lambdas that
 * record arguments or supply canned results, and leaves the rest null. When a delegate is null the
 * call does nothing, and every out parameter comes back as its type's default. Code under test
 * reaches these bodies only through the IDaqTask interface; through the DaqTask type, the same
 * names resolve to the delegate properties.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask : NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {

        #region SetAttribute - Calibration
        /// <summary>
        /// Each delegate property is a bare hook that is null until a test assigns it. It is read
        /// again on every interface call, so a test can replace or clear it between calls and
        /// change behaviour mid-run. The forwarding methods do not check arguments, so whatever the
        /// caller supplies reaches the delegate exactly as given.
        /// </summary>
        public CreateCIGPSTimestampChanDelegate CreateCIGPSTimestampChan { get; set; }

        /// <summary>
        /// Explicit implementation lets the interface method and the public property share the name
        /// CreateCIGPSTimestampChan without clashing. A caller holding an IDaqTask runs this body,
        /// while test code holding a DaqTask sees the property it assigns.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CreateCIGPSTimestampChan(string counter, string nameToAssignToChannel, NationalInstruments.DAQmx.Api.Internal.TimeUnits units, NationalInstruments.DAQmx.Api.Internal.GpsSignalType1 syncMethod, string customScaleName)
        {
            // The null-conditional call reads the property once. With no delegate assigned,
            // channel creation is skipped without an exception. An exception thrown by an assigned
            // delegate propagates straight to the caller.
            CreateCIGPSTimestampChan?.Invoke(counter, nameToAssignToChannel, units, syncMethod, customScaleName);
        }

        public CreateCOPulseChanFreqDelegate CreateCOPulseChanFreq { get; set; }

        /// <summary>
        /// freq, dutyCycle and initialDelay are passed through unchecked, so a test delegate sees
        /// zero or negative values exactly as the caller gave them.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CreateCOPulseChanFreq(string counter, string nameToAssignToChannel, NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 units, NationalInstruments.DAQmx.Api.Internal.Level1 idleState, double initialDelay, double freq, double dutyCycle)
        {
            CreateCOPulseChanFreq?.Invoke(counter, nameToAssignToChannel, units, idleState, initialDelay, freq, dutyCycle);
        }

        public CreateCOPulseChanTimeDelegate CreateCOPulseChanTime { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CreateCOPulseChanTime(string counter, string nameToAssignToChannel, NationalInstruments.DAQmx.Api.Internal.TimeUnits2 units, NationalInstruments.DAQmx.Api.Internal.Level1 idleState, double initialDelay, double lowTime, double highTime)
        {
            CreateCOPulseChanTime?.Invoke(counter, nameToAssignToChannel, units, idleState, initialDelay, lowTime, highTime);
        }

        public CreateCOPulseChanTicksDelegate CreateCOPulseChanTicks { get; set; }

        /// <summary>
        /// Unlike the time and frequency variants, this one takes int delays and tick counts, and a
        /// source terminal string takes the place of a units argument. All of them are forwarded
        /// without conversion to the CreateCOPulseChanTicks delegate.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CreateCOPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, NationalInstruments.DAQmx.Api.Internal.Level1 idleState, int initialDelay, int lowTicks, int highTicks)
        {
            CreateCOPulseChanTicks?.Invoke(counter, nameToAssignToChannel, sourceTerminal, idleState, initialDelay, lowTicks, highTicks);
        }

        public GetAIChanCalCalDateDelegate GetAIChanCalCalDate { get; set; }

        /// <summary>
        /// Out parameters must be definitely assigned before the method returns, and the delegate
        /// call below may be skipped. For that reason all five outputs are first set to zero.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIChanCalCalDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
        {
            year = default(uint);
            month = default(uint);
            day = default(uint);
            hour = default(uint);
            minute = default(uint);
            // An assigned delegate must itself assign all five out parameters before returning, so
            // it replaces every zero. For example, a delegate that sets year to 3 and the rest to
            // 1 yields 3, 1, 1, 1, 1. With no delegate, the caller reads 0, 0, 0, 0, 0.
            GetAIChanCalCalDate?.Invoke(channelName, out year, out month, out day, out hour, out minute);
        }

        public SetAIChanCalCalDateDelegate SetAIChanCalCalDate { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIChanCalCalDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
        {
            // This method keeps no copy of the values it forwards. A later GetAIChanCalCalDate
            // therefore returns zeros unless the test makes both delegates share state, for
            // example by capturing the same variables in the two lambdas.
            SetAIChanCalCalDate?.Invoke(channelName, year, month, day, hour, minute);
        }

        public GetAIChanCalExpDateDelegate GetAIChanCalExpDate { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetAIChanCalExpDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
        {
            // This uses the same zero-then-delegate pattern as the calibration-date getter. With
            // no delegate, the caller receives five zeros and cannot tell them apart from a
            // delegate that explicitly returned zeros.
            year = default(uint);
            month = default(uint);
            day = default(uint);
            hour = default(uint);
            minute = default(uint);
            GetAIChanCalExpDate?.Invoke(channelName, out year, out month, out day, out hour, out minute);
        }

        public SetAIChanCalExpDateDelegate SetAIChanCalExpDate { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.SetAIChanCalExpDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
        {
            // Setters take plain values, so nothing is pre-assigned. With no delegate, the year,
            // month, day, hour and minute values are simply dropped.
            SetAIChanCalExpDate?.Invoke(channelName, year, month, day, hour, minute);
        }
        #endregion

        #region SetAttribute - Channel

        public ResetChanAttributeDelegate ResetChanAttribute { get; set; }

        /// <summary>
        /// The attribute arrives as a raw int identifier and is forwarded unchanged, together with
        /// the channel string. This stub gives neither value any meaning, so matching on specific
        /// attribute numbers is left to the test's delegate.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetChanAttribute(string channel, int attribute)
        {
            ResetChanAttribute?.Invoke(channel, attribute);
        }
        #endregion

        #region SetAttribute - Timing
        public CfgSampClkTimingDelegate CfgSampClkTiming { get; set; }

        /// <summary>
        /// sampsPerChan is a ulong and reaches the delegate without narrowing, so a count above
        /// int.MaxValue arrives intact. The rate double is likewise forwarded as given, including
        /// zero or negative values.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgSampClkTiming(string source, double rate, NationalInstruments.DAQmx.Api.Internal.Edge activeEdge, NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan)
        {
            CfgSampClkTiming?.Invoke(source, rate, activeEdge, sampleMode, sampsPerChan);
        }

        public CfgHandshakingTimingDelegate CfgHandshakingTiming { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgHandshakingTiming(NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan)
        {
            // Handshaking and implicit timing take the same two arguments but go to separate
            // delegates. A test can therefore tell them apart only by which property fired.
            CfgHandshakingTiming?.Invoke(sampleMode, sampsPerChan);
        }

        public CfgBurstHandshakingTimingImportClockDelegate CfgBurstHandshakingTimingImportClock { get; set; }

        /// <summary>
        /// The import and export burst variants differ only in their fourth and fifth arguments: a
        /// clock source string and edge here, versus an output terminal and pulse polarity there.
        /// Each has its own delegate, so assigning one leaves calls to the other as no-ops.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgBurstHandshakingTimingImportClock(NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkSrc, NationalInstruments.DAQmx.Api.Internal.Edge1 sampleClkActiveEdge, NationalInstruments.DAQmx.Api.Internal.Level1 pauseWhen, NationalInstruments.DAQmx.Api.Internal.Polarity2 readyEventActiveLevel)
        {
            CfgBurstHandshakingTimingImportClock?.Invoke(sampleMode, sampsPerChan, sampleClkRate, sampleClkSrc, sampleClkActiveEdge, pauseWhen, readyEventActiveLevel);
        }

        public CfgBurstHandshakingTimingExportClockDelegate CfgBurstHandshakingTimingExportClock { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgBurstHandshakingTimingExportClock(NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkOutpTerm, NationalInstruments.DAQmx.Api.Internal.Polarity2 sampleClkPulsePolarity, NationalInstruments.DAQmx.Api.Internal.Level1 pauseWhen, NationalInstruments.DAQmx.Api.Internal.Polarity2 readyEventActiveLevel)
        {
            CfgBurstHandshakingTimingExportClock?.Invoke(sampleMode, sampsPerChan, sampleClkRate, sampleClkOutpTerm, sampleClkPulsePolarity, pauseWhen, readyEventActiveLevel);
        }

        public CfgChangeDetectionTimingDelegate CfgChangeDetectionTiming { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgChangeDetectionTiming(string risingEdgeChan, string fallingEdgeChan, NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan)
        {
            CfgChangeDetectionTiming?.Invoke(risingEdgeChan, fallingEdgeChan, sampleMode, sampsPerChan);
        }

        public CfgImplicitTimingDelegate CfgImplicitTiming { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgImplicitTiming(NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan)
        {
            CfgImplicitTiming?.Invoke(sampleMode, sampsPerChan);
        }

        public CfgPipelinedSampClkTimingDelegate CfgPipelinedSampClkTiming { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgPipelinedSampClkTiming(string source, double rate, NationalInstruments.DAQmx.Api.Internal.Edge activeEdge, NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode, ulong sampsPerChan)
        {
            // The pipelined variant has the same parameter list as CfgSampClkTiming but its own
            // delegate. A test that wires only CfgSampClkTiming will not observe pipelined calls.
            CfgPipelinedSampClkTiming?.Invoke(source, rate, activeEdge, sampleMode, sampsPerChan);
        }

        public ResetTimingAttributeDelegate ResetTimingAttribute { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetTimingAttribute(int attribute)
        {
            // ResetTimingAttribute and ResetTimingAttributeEx go to separate delegates. The Ex
            // form also carries a deviceNames string, and assigning only one delegate leaves the
            // other method silently doing nothing.
            ResetTimingAttribute?.Invoke(attribute);
        }

        public ResetTimingAttributeExDelegate ResetTimingAttributeEx { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetTimingAttributeEx(string deviceNames, int attribute)
        {
            ResetTimingAttributeEx?.Invoke(deviceNames, attribute);
        }
        #endregion

        #region SetAttribute - Trigger

        public DisableStartTrigDelegate DisableStartTrig { get; set; }

        /// <summary>
        /// This call has no arguments. A test verifies it by counting or flagging invocations
        /// inside the assigned lambda, because nothing else records that the call happened.
        /// </summary>
        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.DisableStartTrig()
        {
            DisableStartTrig?.Invoke();
        }

        public CfgDigEdgeStartTrigDelegate CfgDigEdgeStartTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgDigEdgeStartTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.Edge1 triggerEdge)
        {
            CfgDigEdgeStartTrig?.Invoke(triggerSource, triggerEdge);
        }

        public CfgAnlgEdgeStartTrigDelegate CfgAnlgEdgeStartTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgAnlgEdgeStartTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.Slope1 triggerSlope, double triggerLevel)
        {
            CfgAnlgEdgeStartTrig?.Invoke(triggerSource, triggerSlope, triggerLevel);
        }

        public CfgAnlgWindowStartTrigDelegate CfgAnlgWindowStartTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgAnlgWindowStartTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom)
        {
            CfgAnlgWindowStartTrig?.Invoke(triggerSource, triggerWhen, windowTop, windowBottom);
        }

        public CfgTimeStartTrigDelegate CfgTimeStartTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgTimeStartTrig(DateTime when, NationalInstruments.DAQmx.Api.Internal.Timescale2 timescale)
        {
            // The DateTime is forwarded as received, including its Kind. This method makes no
            // adjustment to it based on the timescale argument.
            CfgTimeStartTrig?.Invoke(when, timescale);
        }

        public CfgDigPatternStartTrigDelegate CfgDigPatternStartTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgDigPatternStartTrig(string triggerSource, string triggerPattern, NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 triggerWhen)
        {
            // The trigger pattern string is passed through untouched. This method does not check
            // its length or characters.
            CfgDigPatternStartTrig?.Invoke(triggerSource, triggerPattern, triggerWhen);
        }

        public DisableRefTrigDelegate DisableRefTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.DisableRefTrig()
        {
            DisableRefTrig?.Invoke();
        }

        public CfgDigEdgeRefTrigDelegate CfgDigEdgeRefTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgDigEdgeRefTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.Edge1 triggerEdge, uint pretriggerSamples)
        {
            // The reference-trigger methods add a uint pretriggerSamples to the matching
            // start-trigger arguments. Being unsigned, it cannot be negative, and zero is
            // forwarded like any other count.
            CfgDigEdgeRefTrig?.Invoke(triggerSource, triggerEdge, pretriggerSamples);
        }

        public CfgAnlgEdgeRefTrigDelegate CfgAnlgEdgeRefTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgAnlgEdgeRefTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.Slope1 triggerSlope, double triggerLevel, uint pretriggerSamples)
        {
            CfgAnlgEdgeRefTrig?.Invoke(triggerSource, triggerSlope, triggerLevel, pretriggerSamples);
        }

        public CfgAnlgWindowRefTrigDelegate CfgAnlgWindowRefTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgAnlgWindowRefTrig(string triggerSource, NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, uint pretriggerSamples)
        {
            CfgAnlgWindowRefTrig?.Invoke(triggerSource, triggerWhen, windowTop, windowBottom, pretriggerSamples);
        }

        public CfgDigPatternRefTrigDelegate CfgDigPatternRefTrig { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.CfgDigPatternRefTrig(string triggerSource, string triggerPattern, NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 triggerWhen, uint pretriggerSamples)
        {
            CfgDigPatternRefTrig?.Invoke(triggerSource, triggerPattern, triggerWhen, pretriggerSamples);
        }

        public ResetTrigAttributeDelegate ResetTrigAttribute { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetTrigAttribute(int attribute)
        {
            // As with the other reset hooks, the int attribute is forwarded unchanged, and a null
            // delegate makes the call a no-op.
            ResetTrigAttribute?.Invoke(attribute);
        }
        #endregion

        #region Read
        /// <summary>
        /// The array reads follow one pattern: zero the out counts, then let the delegate fill the
        /// caller's array and report how many samples per channel it supplied.
        /// </summary>
        public ReadAnalogF64Delegate ReadAnalogF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadAnalogF64(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, double[] readArray, out int sampsPerChanRead)
        {
            // Arrays are reference types, so a delegate that writes into readArray changes the
            // caller's buffer directly. For example, with numSampsPerChan 4 and a delegate that
            // stores four values and sets sampsPerChanRead to 4, the caller gets 4 and a filled
            // array. With no delegate, the array is left as it was and the count is 0. This method
            // does not check the array length against numSampsPerChan.
            sampsPerChanRead = default(int);
            ReadAnalogF64?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadAnalogScalarF64Delegate ReadAnalogScalarF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadAnalogScalarF64(double timeout, out double value)
        {
            // A scalar read has no array. With no delegate, value stays 0.0, which is
            // indistinguishable from a real reading of zero.
            value = default(double);
            ReadAnalogScalarF64?.Invoke(timeout, out value);
        }

        public ReadBinaryI16Delegate ReadBinaryI16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadBinaryI16(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, short[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            // The integer reads differ only in their element type; the count handling and fill
            // behaviour match ReadAnalogF64.
            ReadBinaryI16?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadBinaryU16Delegate ReadBinaryU16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadBinaryU16(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, ushort[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadBinaryU16?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadBinaryI32Delegate ReadBinaryI32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadBinaryI32(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, int[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadBinaryI32?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadBinaryU32Delegate ReadBinaryU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadBinaryU32(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadBinaryU32?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadDigitalU8Delegate ReadDigitalU8 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadDigitalU8(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, byte[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadDigitalU8?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadDigitalU16Delegate ReadDigitalU16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadDigitalU16(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, ushort[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadDigitalU16?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadDigitalU32Delegate ReadDigitalU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadDigitalU32(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadDigitalU32?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadDigitalScalarU32Delegate ReadDigitalScalarU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadDigitalScalarU32(double timeout, out uint value)
        {
            value = default(uint);
            ReadDigitalScalarU32?.Invoke(timeout, out value);
        }

        public ReadDigitalLinesDelegate ReadDigitalLines { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadDigitalLines(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp)
        {
            sampsPerChanRead = default(int);
            // Both outputs are zeroed before the call, since the delegate may be skipped. An
            // assigned delegate must set both, so numBytesPerSamp is only non-zero when a test
            // supplies it.
            numBytesPerSamp = default(int);
            ReadDigitalLines?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead, out numBytesPerSamp);
        }

        public ReadCounterF64Delegate ReadCounterF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterF64(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            // This form has no fillMode, unlike ReadCounterF64Ex. Each goes to its own delegate,
            // so a test must wire whichever one the code under test actually calls.
            ReadCounterF64?.Invoke(numSampsPerChan, timeout, readArray, out sampsPerChanRead);
        }

        public ReadCounterU32Delegate ReadCounterU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterU32(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadCounterU32?.Invoke(numSampsPerChan, timeout, readArray, out sampsPerChanRead);
        }

        public ReadCounterF64ExDelegate ReadCounterF64Ex { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterF64Ex(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, double[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadCounterF64Ex?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadCounterU32ExDelegate ReadCounterU32Ex { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterU32Ex(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadCounterU32Ex?.Invoke(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        public ReadCounterScalarF64Delegate ReadCounterScalarF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterScalarF64(double timeout, out double value)
        {
            value = default(double);
            ReadCounterScalarF64?.Invoke(timeout, out value);
        }

        public ReadCounterScalarU32Delegate ReadCounterScalarU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCounterScalarU32(double timeout, out uint value)
        {
            value = default(uint);
            ReadCounterScalarU32?.Invoke(timeout, out value);
        }

        public ReadCtrFreqDelegate ReadCtrFreq { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrFreq(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode interleaved, NationalInstruments.DAQmx.Api.Internal.CtrFreq[] value, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            // The parameter named interleaved is a FillMode and is forwarded as is. The CtrFreq
            // array is passed by reference in the usual array sense, so a delegate can fill its
            // elements.
            ReadCtrFreq?.Invoke(numSampsPerChan, timeout, interleaved, value, out sampsPerChanRead);
        }

        public ReadCtrTimeDelegate ReadCtrTime { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrTime(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode interleaved, NationalInstruments.DAQmx.Api.Internal.CtrTime[] value, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadCtrTime?.Invoke(numSampsPerChan, timeout, interleaved, value, out sampsPerChanRead);
        }

        public ReadCtrTicksDelegate ReadCtrTicks { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrTicks(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode interleaved, NationalInstruments.DAQmx.Api.Internal.CtrTick[] value, out int sampsPerChanRead)
        {
            sampsPerChanRead = default(int);
            ReadCtrTicks?.Invoke(numSampsPerChan, timeout, interleaved, value, out sampsPerChanRead);
        }

        public ReadCtrFreqScalarDelegate ReadCtrFreqScalar { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrFreqScalar(double timeout, NationalInstruments.DAQmx.Api.Internal.CtrFreq value)
        {
            // value is not an out parameter, so nothing is pre-assigned. The delegate receives it
            // exactly as the caller passed it.
            ReadCtrFreqScalar?.Invoke(timeout, value);
        }

        public ReadCtrTimeScalarDelegate ReadCtrTimeScalar { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrTimeScalar(double timeout, NationalInstruments.DAQmx.Api.Internal.CtrTime value)
        {
            ReadCtrTimeScalar?.Invoke(timeout, value);
        }

        public ReadCtrTicksScalarDelegate ReadCtrTicksScalar { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadCtrTicksScalar(double timeout, out uint highTicks, out uint lowTicks)
        {
            // Both tick counts are zeroed first. They are then passed to the delegate in the same
            // order, highTicks before lowTicks, so a delegate that swaps them would swap them for
            // the caller too.
            highTicks = default(uint);
            lowTicks = default(uint);
            ReadCtrTicksScalar?.Invoke(timeout, out highTicks, out lowTicks);
        }

        public ReadRawDelegate ReadRaw { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ReadRaw(int numSampsPerChan, double timeout, object[] readArray, out int sampsRead, out int numBytesPerSamp)
        {
            // The readArray elements are typed as object. The sampsRead and numBytesPerSamp counts
            // are zeroed first, so with no delegate the caller sees both as 0.
            sampsRead = default(int);
            numBytesPerSamp = default(int);
            ReadRaw?.Invoke(numSampsPerChan, timeout, readArray, out sampsRead, out numBytesPerSamp);
        }

        public GetNthTaskReadChannelDelegate GetNthTaskReadChannel { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.GetNthTaskReadChannel(uint index, out string buffer)
        {
            // The default for string is null, not an empty string. With no delegate assigned, a
            // caller asking for any index gets a null channel name back.
            buffer = default(string);
            GetNthTaskReadChannel?.Invoke(index, out buffer);
        }

        public ResetReadAttributeDelegate ResetReadAttribute { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ResetReadAttribute(int attribute)
        {
            ResetReadAttribute?.Invoke(attribute);
        }
        #endregion

        #region Configuration
        public ConfigureLoggingDelegate ConfigureLogging { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.ConfigureLogging(string filePath, NationalInstruments.DAQmx.Api.Internal.LoggingMode loggingMode, string groupName, NationalInstruments.DAQmx.Api.Internal.LoggingOperation operation)
        {
            // No file is opened or created here. The path, mode, group name and operation are
            // forwarded only, so the test delegate sees exactly what the caller passed.
            ConfigureLogging?.Invoke(filePath, loggingMode, groupName, operation);
        }

        public StartNewFileDelegate StartNewFile { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.StartNewFile(string filePath)
        {
            // As with ConfigureLogging, the file path is only forwarded, and a null delegate means
            // no effect.
            StartNewFile?.Invoke(filePath);
        }
        #endregion

        #region Write
        public WriteAnalogF64Delegate WriteAnalogF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten)
        {
            // autoStart is an int, not a bool, and is forwarded unconverted. With no delegate,
            // sampsPerChanWritten stays 0 even when writeArray holds data, so a caller would see
            // that nothing was written.
            sampsPerChanWritten = default(int);
            WriteAnalogF64?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteAnalogScalarF64Delegate WriteAnalogScalarF64 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteAnalogScalarF64(int autoStart, double timeout, double value)
        {
            // A scalar write has no out count, so there is nothing to pre-assign. With no
            // delegate, the value is discarded.
            WriteAnalogScalarF64?.Invoke(autoStart, timeout, value);
        }

        public WriteBinaryI16Delegate WriteBinaryI16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteBinaryI16(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten)
        {
            sampsPerChanWritten = default(int);
            WriteBinaryI16?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteBinaryU16Delegate WriteBinaryU16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteBinaryU16(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten)
        {
            sampsPerChanWritten = default(int);
            WriteBinaryU16?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteBinaryI32Delegate WriteBinaryI32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteBinaryI32(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten)
        {
            sampsPerChanWritten = default(int);
            WriteBinaryI32?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteBinaryU32Delegate WriteBinaryU32 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteBinaryU32(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten)
        {
            sampsPerChanWritten = default(int);
            WriteBinaryU32?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteDigitalU8Delegate WriteDigitalU8 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteDigitalU8(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten)
        {
            // The digital writes mirror the analog and binary writes: the count is zeroed, then
            // the array and layout are forwarded, so only the element type differs.
            sampsPerChanWritten = default(int);
            WriteDigitalU8?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        public WriteDigitalU16Delegate WriteDigitalU16 { get; set; }

        void NationalInstruments.DAQmx.Api.Internal.IDaqTask.WriteDigitalU16(int numSampsPerChan, int autoStart, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten)
        {
            sampsPerChanWritten = default(int);
            WriteDigitalU16?.Invoke(numSampsPerChan, autoStart, timeout, dataLayout, writeArray, out sampsPerChanWritten);
        }

        /// <summary>
        /// Like every other hook here, this property holds whatever delegate a test assigns and is
        /// null until then.
        /// </summary>
        public WriteDigitalU32Delegate WriteDigitalU32 { get; set; }
        #endregion

    }
}
