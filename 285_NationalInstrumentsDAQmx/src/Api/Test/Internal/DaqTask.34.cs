/*
 * Declares, inside the DaqTask partial class, a set of public nested delegate types whose
 * parameter lists carry the arguments for configuring triggers, timing, buffers, watchdog
 * expiration states and logging, for clearing or controlling the task, and for creating channels
 * of many measurement kinds. Nothing here holds state or runs code; each delegate only fixes a
 * call shape, so any method or lambda with a matching parameter list can be bound to it and
 * invoked positionally. Every delegate returns void, so a bound handler can report back only
 * through side effects or by throwing. Being nested, each type is named from outside as, for
 * example, DaqTask.CreateDIChanDelegate.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask: NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {

        /// <summary>
        /// Differs from CfgAnlgEdgeStartTrigDelegate only by the trailing uint pretriggerSamples,
        /// so a handler written for the start form cannot be bound here without adding that fourth
        /// parameter.
        /// </summary>
        public delegate void CfgAnlgEdgeRefTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.Slope1 triggerSlope,
            double triggerLevel,
            uint pretriggerSamples);

        /// <summary>
        /// Three parameters: a source string, a Slope1 value and a double level; there is no
        /// pretrigger count, unlike the reference-trigger form above.
        /// </summary>
        public delegate void CfgAnlgEdgeStartTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.Slope1 triggerSlope,
            double triggerLevel);

        /// <summary>
        /// Takes two adjacent doubles, windowTop then windowBottom; because arguments are
        /// positional and share a type, swapping them compiles silently, so callers must keep top
        /// before bottom.
        /// </summary>
        public delegate void CfgAnlgWindowRefTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 triggerWhen,
            double windowTop,
            double windowBottom,
            uint pretriggerSamples);

        /// <summary>
        /// Same shape as CfgAnlgWindowRefTrigDelegate minus the trailing pretriggerSamples, with
        /// the same top-then-bottom order for the two window doubles.
        /// </summary>
        public delegate void CfgAnlgWindowStartTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1 triggerWhen,
            double windowTop,
            double windowBottom);

        /// <summary>
        /// Export variant of burst handshaking: it takes an output terminal string and a Polarity2
        /// pulse polarity for the sample clock, where the import variant below takes a source
        /// string and an Edge1 edge instead; the remaining five parameters match between the two.
        /// </summary>
        public delegate void CfgBurstHandshakingTimingExportClockDelegate(
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan,
            double sampleClkRate,
            string sampleClkOutpTerm,
            NationalInstruments.DAQmx.Api.Internal.Polarity2 sampleClkPulsePolarity,
            NationalInstruments.DAQmx.Api.Internal.Level1 pauseWhen,
            NationalInstruments.DAQmx.Api.Internal.Polarity2 readyEventActiveLevel);

        /// <summary>
        /// Import counterpart of the export delegate above; the shared parameters (sampleMode,
        /// sampsPerChan, sampleClkRate, pauseWhen, readyEventActiveLevel) keep the same positions,
        /// so only the fourth and fifth arguments change type and meaning.
        /// </summary>
        public delegate void CfgBurstHandshakingTimingImportClockDelegate(
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan,
            double sampleClkRate,
            string sampleClkSrc,
            NationalInstruments.DAQmx.Api.Internal.Edge1 sampleClkActiveEdge,
            NationalInstruments.DAQmx.Api.Internal.Level1 pauseWhen,
            NationalInstruments.DAQmx.Api.Internal.Polarity2 readyEventActiveLevel);

        /// <summary>
        /// Takes two channel-name strings, rising first and falling second, followed by the
        /// AcquisitionType and the ulong per-channel sample count used by the other timing
        /// delegates.
        /// </summary>
        public delegate void CfgChangeDetectionTimingDelegate(
            string risingEdgeChan,
            string fallingEdgeChan,
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan);

        /// <summary>
        /// Two parameters only, source and Edge1; this shape is identical to
        /// CfgDigEdgeStartTrigDelegate, yet the two remain distinct delegate types, so an instance
        /// of one cannot be assigned to a variable of the other even though the same lambda can be
        /// bound to either.
        /// </summary>
        public delegate void CfgDigEdgeAdvTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.Edge1 triggerEdge);

        /// <summary>
        /// The digital edge start shape plus a trailing uint pretriggerSamples, mirroring how the
        /// analog reference-trigger delegates extend their start forms.
        /// </summary>
        public delegate void CfgDigEdgeRefTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.Edge1 triggerEdge,
            uint pretriggerSamples);

        /// <summary>
        /// Same parameter list as CfgDigEdgeAdvTrigDelegate; kept as its own type so handlers for
        /// start and advance triggers cannot be mixed up by assignment.
        /// </summary>
        public delegate void CfgDigEdgeStartTrigDelegate(
            string triggerSource, 
            NationalInstruments.DAQmx.Api.Internal.Edge1 triggerEdge);

        /// <summary>
        /// Takes two strings in a row, source then pattern; both are positional strings, so passing
        /// them in the wrong order is not caught by the compiler.
        /// </summary>
        public delegate void CfgDigPatternRefTrigDelegate(
            string triggerSource, 
            string triggerPattern,
            NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 triggerWhen,
            uint pretriggerSamples);

        /// <summary>
        /// The pattern reference-trigger shape without pretriggerSamples, keeping the
        /// source-then-pattern string order.
        /// </summary>
        public delegate void CfgDigPatternStartTrigDelegate(
            string triggerSource, 
            string triggerPattern,
            NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1 triggerWhen);

        /// <summary>
        /// Only the AcquisitionType and ulong per-channel count; this signature matches
        /// CfgImplicitTimingDelegate exactly, but the types are not interchangeable by assignment.
        /// </summary>
        public delegate void CfgHandshakingTimingDelegate(
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan);

        /// <summary>
        /// Same two parameters as CfgHandshakingTimingDelegate; note the count is ulong here, while
        /// the buffer delegates below take a uint count.
        /// </summary>
        public delegate void CfgImplicitTimingDelegate(
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan);

        /// <summary>
        /// A single uint per-channel sample count; its signature is identical to
        /// CfgOutputBufferDelegate, and the uint type means a ulong count from the timing delegates
        /// needs an explicit narrowing cast to be passed here.
        /// </summary>
        public delegate void CfgInputBufferDelegate(
            uint numSampsPerChan);

        /// <summary>
        /// Output-side twin of CfgInputBufferDelegate with the same single uint parameter.
        /// </summary>
        public delegate void CfgOutputBufferDelegate(
            uint numSampsPerChan);

        /// <summary>
        /// Identical parameter list to CfgSampClkTimingDelegate; both use the Edge type for
        /// activeEdge rather than the Edge1 type used by the trigger delegates, so values of one
        /// enum type cannot be passed where the other is expected without a cast.
        /// </summary>
        public delegate void CfgPipelinedSampClkTimingDelegate(
            string source,
            double rate,
            NationalInstruments.DAQmx.Api.Internal.Edge activeEdge,
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan);

        /// <summary>
        /// Five parameters ordered source, rate, activeEdge, sampleMode, sampsPerChan; the rate is
        /// a double and the count a ulong.
        /// </summary>
        public delegate void CfgSampClkTimingDelegate(
            string source,
            double rate,
            NationalInstruments.DAQmx.Api.Internal.Edge activeEdge,
            NationalInstruments.DAQmx.Api.Internal.AcquisitionType sampleMode,
            ulong sampsPerChan);

        /// <summary>
        /// Takes a System.DateTime and a Timescale2 value; DateTime carries its own Kind, which a
        /// handler sees alongside the separate timescale argument.
        /// </summary>
        public delegate void CfgTimeStartTrigDelegate(
            System.DateTime when,
            NationalInstruments.DAQmx.Api.Internal.Timescale2 timescale);

        /// <summary>
        /// Pairs a channel-name string with an array of AOExpirState values, whereas the CO and DO
        /// watchdog delegates below take plain int arrays.
        /// </summary>
        public delegate void CfgWatchdogAOExpirStatesDelegate(
            string channelNames,
            NationalInstruments.DAQmx.Api.Internal.AOExpirState[] value);

        /// <summary>
        /// Channel names plus an int array of expiration states; the signature is the same as
        /// CfgWatchdogDOExpirStatesDelegate.
        /// </summary>
        public delegate void CfgWatchdogCOExpirStatesDelegate(
            string channelNames,
            int[] expirStateArray);

        /// <summary>
        /// Same shape as the CO watchdog delegate: a string and an int array, with no enum typing
        /// on the states.
        /// </summary>
        public delegate void CfgWatchdogDOExpirStatesDelegate(
            string channelNames,
            int[] expirStateArray);

        /// <summary>
        /// The only parameterless delegate here, so any bound handler receives no context beyond
        /// what it captures itself.
        /// </summary>
        public delegate void ClearTaskDelegate();

        /// <summary>
        /// Four parameters alternating string, LoggingMode, string, LoggingOperation, so the two
        /// strings, filePath first and groupName third, are separated by an enum and cannot be
        /// swapped by accident.
        /// </summary>
        public delegate void ConfigureLoggingDelegate(
            string filePath,
            NationalInstruments.DAQmx.Api.Internal.LoggingMode loggingMode,
            string groupName, 
            NationalInstruments.DAQmx.Api.Internal.LoggingOperation operation);

        /// <summary>
        /// A single WDTTaskAction argument selects what is done to the watchdog task.
        /// </summary>
        public delegate void ControlWatchdogTaskDelegate(
            NationalInstruments.DAQmx.Api.Internal.WDTTaskAction action);

        /// <summary>
        /// Twelve parameters; useExcitForScaling is an int rather than a bool, and the excitation
        /// here is a voltage source and value, unlike CreateAIAccelChanDelegate, which takes a
        /// current source and value.
        /// </summary>
        public delegate void CreateAIAccel4WireDCVoltageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.AccelUnits2 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1 sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            int useExcitForScaling,
            string customScaleName);

        /// <summary>
        /// Eleven parameters ending in customScaleName; sensitivity is a double whose units arrive
        /// separately as AccelSensitivityUnits1, and minVal precedes maxVal as in all channel
        /// delegates that take a range.
        /// </summary>
        public delegate void CreateAIAccelChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.AccelUnits2 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1 sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal, 
            string customScaleName);

        /// <summary>
        /// Nine parameters with no excitation arguments; sensitivity units use the
        /// AccelChargeSensitivityUnits type rather than AccelSensitivityUnits1.
        /// </summary>
        public delegate void CreateAIAccelChargeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.AccelUnits2 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits sensitivityUnits,
            string customScaleName);

        /// <summary>
        /// Ten parameters with no terminal configuration; it takes BridgeUnits, a
        /// BridgeConfiguration1, voltage excitation source and value, and a nominal resistance
        /// before the trailing customScaleName.
        /// </summary>
        public delegate void CreateAIBridgeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.BridgeUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            string customScaleName);

        /// <summary>
        /// The shortest range-bearing channel shape: physical channel, name, terminal
        /// configuration, min, max, ChargeUnits and customScaleName.
        /// </summary>
        public delegate void CreateAIChargeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ChargeUnits units,
            string customScaleName);

        /// <summary>
        /// Nine parameters; its list is identical to CreateAICurrentRMSChanDelegate, so the two
        /// differ only as types, not in what a handler receives.
        /// </summary>
        public delegate void CreateAICurrentChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.CurrentUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName);

        /// <summary>
        /// Same parameter types and order as CreateAICurrentChanDelegate, including the shunt
        /// location and external shunt value before customScaleName.
        /// </summary>
        public delegate void CreateAICurrentRMSChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.CurrentUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName);

        /// <summary>
        /// Only three parameters and no range or scale; this signature matches
        /// CreateAITempBuiltInSensorChanDelegate exactly.
        /// </summary>
        public delegate void CreateAIDeviceTempChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units);

        /// <summary>
        /// Fourteen parameters; the two coefficient arrays come together, forward then reverse,
        /// followed by both unit values, which differs from the table form where each array is
        /// followed by its own units.
        /// </summary>
        public delegate void CreateAIForceBridgePolynomialChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Interleaves arrays and units as electricalVals, electricalUnits, physicalVals,
        /// physicalUnits; code adapting a polynomial handler to this shape must reorder arguments
        /// rather than swap arrays for arrays.
        /// </summary>
        public delegate void CreateAIForceBridgeTableChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Sixteen parameters, the longest shape alongside its pressure and torque twins; four
        /// doubles give two electrical then two physical points, and each pair's units follow it.
        /// </summary>
        public delegate void CreateAIForceBridgeTwoPointLinChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Eleven parameters using ForceUnits1, not the ForceUnits of the force bridge delegates,
        /// with current excitation source and value before customScaleName.
        /// </summary>
        public delegate void CreateAIForceIEPEChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits1 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Eight parameters with no terminal configuration or excitation; thresholdLevel and
        /// hysteresis are adjacent doubles after the FrequencyUnits value.
        /// </summary>
        public delegate void CreateAIFreqVoltageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.FrequencyUnits units,
            double thresholdLevel,
            double hysteresis,
            string customScaleName);

        /// <summary>
        /// Has no minVal or maxVal; its range information comes from the double maxSndPressLevel,
        /// which follows micSensitivity, so those two adjacent doubles must not be swapped.
        /// </summary>
        public delegate void CreateAIMicrophoneChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1 units,
            double micSensitivity,
            double maxSndPressLevel,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Eight parameters using LengthUnits2 and a separate sensitivity-units enum, with no
        /// excitation arguments.
        /// </summary>
        public delegate void CreateAIPosEddyCurrProxProbeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.LengthUnits2 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits sensitivityUnits,
            string customScaleName);

        /// <summary>
        /// Twelve parameters; the parameter named ACExcitWireMode has the same name as its type,
        /// which C# permits, and follows the three excitation arguments source, value and
        /// frequency.
        /// </summary>
        public delegate void CreateAIPosLVDTChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.LengthUnits2 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1 sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double voltageExcitFreq,
            NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode ACExcitWireMode,
            string customScaleName);

        /// <summary>
        /// Same layout as CreateAIPosLVDTChanDelegate except for AngleUnits1 and
        /// RVDTSensitivityUnits1 in place of the length and LVDT sensitivity types.
        /// </summary>
        public delegate void CreateAIPosRVDTChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.AngleUnits1 units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1 sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double voltageExcitFreq,
            NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode ACExcitWireMode,
            string customScaleName);

        /// <summary>
        /// Parameter order matches CreateAIForceBridgePolynomialChanDelegate position by position,
        /// with PressureUnits in the fifth slot.
        /// </summary>
        public delegate void CreateAIPressureBridgePolynomialChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.PressureUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Pressure counterpart of the force table shape, keeping the interleaved electricalVals,
        /// electricalUnits, physicalVals, physicalUnits order.
        /// </summary>
        public delegate void CreateAIPressureBridgeTableChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.PressureUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Pressure counterpart of the two-point force shape: first and second electrical values,
        /// their units, then first and second physical values and their units.
        /// </summary>
        public delegate void CreateAIPressureBridgeTwoPointLinChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.PressureUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Ten parameters ending in the double r0 rather than customScaleName, and taking current
        /// excitation source and value.
        /// </summary>
        public delegate void CreateAIRTDChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units,
            NationalInstruments.DAQmx.Api.Internal.RTDType1 rtdType,
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration resistanceConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            double r0);

        /// <summary>
        /// Nine parameters with ResistanceUnits2, a ResistanceConfiguration, and current
        /// excitation, ending in customScaleName.
        /// </summary>
        public delegate void CreateAIResistanceChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration resistanceConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Fourteen parameters with no units value and no customScaleName; rosetteMeasTypes is an
        /// int array rather than an enum array, and four doubles in a row end the list, so argument
        /// order there must be kept exactly.
        /// </summary>
        public delegate void CreateAIRosetteStrainGageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType rosetteType,
            double gageOrientation,
            int[] rosetteMeasTypes,
            NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 strainConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double gageFactor,
            double nominalGageResistance,
            double poissonRatio,
            double leadWireResistance);

        /// <summary>
        /// Fourteen parameters; after the excitation value come five doubles in a row (gageFactor,
        /// initialBridgeVoltage, nominalGageResistance, poissonRatio, leadWireResistance), an order
        /// the compiler cannot check.
        /// </summary>
        public delegate void CreateAIStrainGageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.StrainUnits1 units,
            NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 strainConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double gageFactor,
            double initialBridgeVoltage,
            double nominalGageResistance,
            double poissonRatio,
            double leadWireResistance,
            string customScaleName);

        /// <summary>
        /// Same three-parameter shape as CreateAIDeviceTempChanDelegate, with only channel, name
        /// and TemperatureUnits.
        /// </summary>
        public delegate void CreateAITempBuiltInSensorChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units);

        /// <summary>
        /// Nine parameters; cjcVal is a double and cjcChannel a string, so the handler receives
        /// both regardless of which CJCSource1 value is chosen.
        /// </summary>
        public delegate void CreateAIThrmcplChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units,
            NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1 thermocoupleType,
            NationalInstruments.DAQmx.Api.Internal.CJCSource1 cjcSource,
            double cjcVal, 
            string cjcChannel);

        /// <summary>
        /// Current-excitation thermistor shape ending in three doubles a, b and c; compared with
        /// the voltage form below it has no r1.
        /// </summary>
        public delegate void CreateAIThrmstrChanIexDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units,
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration resistanceConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            double a,
            double b,
            double c);

        /// <summary>
        /// Voltage-excitation counterpart of the thermistor delegate above, with the same a, b, c
        /// doubles plus a trailing r1, twelve parameters in all.
        /// </summary>
        public delegate void CreateAIThrmstrChanVexDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits units,
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration resistanceConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double a,
            double b,
            double c,
            double r1);

        /// <summary>
        /// Torque counterpart of the bridge polynomial shapes, matching them position by position
        /// with TorqueUnits in the fifth slot.
        /// </summary>
        public delegate void CreateAITorqueBridgePolynomialChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TorqueUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Torque counterpart of the table shapes, keeping each values array immediately before its
        /// units.
        /// </summary>
        public delegate void CreateAITorqueBridgeTableChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TorqueUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Torque counterpart of the two-point shapes with the same sixteen-parameter order.
        /// </summary>
        public delegate void CreateAITorqueBridgeTwoPointLinChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TorqueUnits units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits physicalUnits,
            string customScaleName);

        /// <summary>
        /// Eleven parameters using VelocityUnits and VelocityIEPESensorSensitivityUnits, with
        /// current excitation, matching the IEPE force layout position by position.
        /// </summary>
        public delegate void CreateAIVelocityIEPEChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.VelocityUnits units,
            double sensitivity,
            NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits sensitivityUnits,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Seven parameters with VoltageUnits2; the signature is identical to
        /// CreateAIVoltageRMSChanDelegate.
        /// </summary>
        public delegate void CreateAIVoltageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 units,
            string customScaleName);

        /// <summary>
        /// Extends the plain voltage shape with a BridgeConfiguration1, voltage excitation source
        /// and value, and an int useExcitForScaling before customScaleName.
        /// </summary>
        public delegate void CreateAIVoltageChanWithExcitDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 bridgeConfig,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            int useExcitForScaling,
            string customScaleName);

        /// <summary>
        /// Same parameter list as CreateAIVoltageChanDelegate, kept as a separate type.
        /// </summary>
        public delegate void CreateAIVoltageRMSChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 units,
            string customScaleName);

        /// <summary>
        /// Six parameters with no terminal configuration; it uses CurrentUnits2 like the input
        /// current delegates.
        /// </summary>
        public delegate void CreateAOCurrentChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.CurrentUnits2 units,
            string customScaleName);

        /// <summary>
        /// Takes no range or scale; the FuncGenType is followed by three adjacent doubles, freq,
        /// amplitude and offset, in that order.
        /// </summary>
        public delegate void CreateAOFuncGenChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.FuncGenType type,
            double freq,
            double amplitude,
            double offset);

        /// <summary>
        /// Same order as CreateAOCurrentChanDelegate with VoltageUnits2 in place of CurrentUnits2.
        /// </summary>
        public delegate void CreateAOVoltageChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.VoltageUnits2 units,
            string customScaleName);

        /// <summary>
        /// Starts with a counter string instead of a physical channel; ZidxEnable is an int,
        /// pulsesPerRev a uint and initialAngle a double.
        /// </summary>
        public delegate void CreateCIAngEncoderChanDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.EncoderType2 decodingType,
            int ZidxEnable,
            double ZidxVal,
            NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1 ZidxPhase,
            NationalInstruments.DAQmx.Api.Internal.AngleUnits2 units,
            uint pulsesPerRev,
            double initialAngle,
            string customScaleName);

        /// <summary>
        /// Takes a min/max range before the EncoderType2, unlike the angular encoder shape, and a
        /// uint pulsesPerRev.
        /// </summary>
        public delegate void CreateCIAngVelocityChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.EncoderType2 decodingType,
            NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits units,
            uint pulsesPerRev,
            string customScaleName);

        /// <summary>
        /// Five parameters: counter, name, Edge1, a uint initialCount and a CountDirection1, with
        /// no range or scale.
        /// </summary>
        public delegate void CreateCICountEdgesChanDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.Edge1 edge,
            uint initialCount,
            NationalInstruments.DAQmx.Api.Internal.CountDirection1 countDirection);

        /// <summary>
        /// Range is given as minFreq and maxFreq rather than minVal and maxVal, followed by an
        /// Edge1 and customScaleName.
        /// </summary>
        public delegate void CreateCIDutyCycleChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minFreq,
            double maxFreq,
            NationalInstruments.DAQmx.Api.Internal.Edge1 edge,
            string customScaleName);

        /// <summary>
        /// Ten parameters ending in measTime as a double, divisor as a uint, then customScaleName;
        /// its layout matches CreateCIPeriodChanDelegate except for the units type.
        /// </summary>
        public delegate void CreateCIFreqChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.FrequencyUnits3 units,
            NationalInstruments.DAQmx.Api.Internal.Edge1 edge,
            NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod measMethod,
            double measTime,
            uint divisor,
            string customScaleName);

        /// <summary>
        /// Five parameters with TimeUnits and GpsSignalType1 and no range.
        /// </summary>
        public delegate void CreateCIGPSTimestampChanDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits units,
            NationalInstruments.DAQmx.Api.Internal.GpsSignalType1 syncMethod,
            string customScaleName);

        /// <summary>
        /// Linear counterpart of the angular encoder shape: distPerPulse and initialPos are doubles
        /// where the angular one has a uint pulsesPerRev and an initialAngle.
        /// </summary>
        public delegate void CreateCILinEncoderChanDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.EncoderType2 decodingType,
            int ZidxEnable,
            double ZidxVal,
            NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1 ZidxPhase,
            NationalInstruments.DAQmx.Api.Internal.LengthUnits3 units,
            double distPerPulse,
            double initialPos,
            string customScaleName);

        /// <summary>
        /// Uses double distPerPulse where the angular velocity shape uses uint pulsesPerRev, with
        /// VelocityUnits as the units type.
        /// </summary>
        public delegate void CreateCILinVelocityChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.EncoderType2 decodingType,
            NationalInstruments.DAQmx.Api.Internal.VelocityUnits units,
            double distPerPulse,
            string customScaleName);

        /// <summary>
        /// Same positions as CreateCIFreqChanDelegate, with TimeUnits3 in place of FrequencyUnits3.
        /// </summary>
        public delegate void CreateCIPeriodChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits3 units,
            NationalInstruments.DAQmx.Api.Internal.Edge1 edge,
            NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod measMethod,
            double measTime,
            uint divisor,
            string customScaleName);

        /// <summary>
        /// Five parameters ending in FrequencyUnits2, with no scale name.
        /// </summary>
        public delegate void CreateCIPulseChanFreqDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 units);

        /// <summary>
        /// Places the sourceTerminal string between the name and the range, and has no units
        /// parameter.
        /// </summary>
        public delegate void CreateCIPulseChanTicksDelegate(
            string counter,
            string nameToAssignToChannel,
            string sourceTerminal,
            double minVal,
            double maxVal);

        /// <summary>
        /// Same shape as the frequency pulse delegate with TimeUnits2 in the last slot.
        /// </summary>
        public delegate void CreateCIPulseChanTimeDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits2 units);

        /// <summary>
        /// Seven parameters using TimeUnits3 and an Edge1 starting edge before customScaleName.
        /// </summary>
        public delegate void CreateCIPulseWidthChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits3 units,
            NationalInstruments.DAQmx.Api.Internal.Edge1 startingEdge,
            string customScaleName);

        /// <summary>
        /// Six parameters with TimeUnits3 and no edge argument.
        /// </summary>
        public delegate void CreateCISemiPeriodChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits3 units,
            string customScaleName);

        /// <summary>
        /// Takes two Edge1 values in a row, first then second, which are positional and of the same
        /// type, so their order is not checked by the compiler.
        /// </summary>
        public delegate void CreateCITwoEdgeSepChanDelegate(
            string counter,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits3 units,
            NationalInstruments.DAQmx.Api.Internal.Edge1 firstEdge,
            NationalInstruments.DAQmx.Api.Internal.Edge1 secondEdge,
            string customScaleName);

        /// <summary>
        /// Four trailing doubles, initialDelay, freq and dutyCycle after the Level1 idle state;
        /// units come before the idle state.
        /// </summary>
        public delegate void CreateCOPulseChanFreqDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.Level1 idleState,
            double initialDelay,
            double freq,
            double dutyCycle);

        /// <summary>
        /// Ticks variant uses int for initialDelay, lowTicks and highTicks, where the frequency and
        /// time variants use doubles, and takes a sourceTerminal string.
        /// </summary>
        public delegate void CreateCOPulseChanTicksDelegate(
            string counter,
            string nameToAssignToChannel,
            string sourceTerminal,
            NationalInstruments.DAQmx.Api.Internal.Level1 idleState,
            int initialDelay,
            int lowTicks,
            int highTicks);

        /// <summary>
        /// Same positions as the frequency pulse shape with TimeUnits2, and lowTime before highTime
        /// as two adjacent doubles.
        /// </summary>
        public delegate void CreateCOPulseChanTimeDelegate(
            string counter,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.TimeUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.Level1 idleState,
            double initialDelay,
            double lowTime,
            double highTime);

        /// <summary>
        /// Takes lines and nameToAssignToLines strings plus a LineGrouping; the signature is
        /// identical to CreateDOChanDelegate.
        /// </summary>
        public delegate void CreateDIChanDelegate(
            string lines,
            string nameToAssignToLines,
            NationalInstruments.DAQmx.Api.Internal.LineGrouping lineGrouping);

        /// <summary>
        /// Output counterpart with the same three parameters as CreateDIChanDelegate.
        /// </summary>
        public delegate void CreateDOChanDelegate(
            string lines,
            string nameToAssignToLines,
            NationalInstruments.DAQmx.Api.Internal.LineGrouping lineGrouping);

        /// <summary>
        /// Nine parameters; compared with CreateAIAccelChanDelegate it lacks the sensitivity value
        /// and its units.
        /// </summary>
        public delegate void CreateTEDSAIAccelChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.AccelUnits2 units,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Uses TEDSUnits rather than BridgeUnits and has no bridge configuration or nominal
        /// resistance, leaving eight parameters.
        /// </summary>
        public delegate void CreateTEDSAIBridgeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TEDSUnits units,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            string customScaleName);

        /// <summary>
        /// Same positions as CreateAICurrentChanDelegate with TEDSUnits in the units slot.
        /// </summary>
        public delegate void CreateTEDSAICurrentChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.TEDSUnits units,
            NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName);

        /// <summary>
        /// Eight parameters; compared with the force bridge delegates it has no bridge
        /// configuration, resistance or scaling arrays or points.
        /// </summary>
        public delegate void CreateTEDSAIForceBridgeChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits units,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            string customScaleName);

        /// <summary>
        /// Same layout as CreateAIForceIEPEChanDelegate minus the sensitivity value and its units.
        /// </summary>
        public delegate void CreateTEDSAIForceIEPEChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            NationalInstruments.DAQmx.Api.Internal.ForceUnits1 units,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);

        /// <summary>
        /// Compared with CreateAIMicrophoneChanDelegate it drops micSensitivity, so
        /// maxSndPressLevel directly follows the units value.
        /// </summary>
        public delegate void CreateTEDSAIMicrophoneChanDelegate(
            string physicalChannel,
            string nameToAssignToChannel,
            NationalInstruments.DAQmx.Api.Internal.InputTermCfg terminalConfig,
            NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1 units,
            double maxSndPressLevel,
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName);
    }
}
