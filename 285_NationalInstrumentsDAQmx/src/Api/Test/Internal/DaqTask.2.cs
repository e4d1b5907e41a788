/*
 * Stands in for a data-acquisition task: each channel-creation method of IDaqTask is implemented
 * explicitly and only forwards its arguments, unchanged and in the same order, to a public
 * delegate property of the same name. A test assigns a delegate to a property to record or check
 * the arguments, or to throw, and leaves any property null when that call should do nothing. No
 * state is kept apart from these properties, and the methods can be called in any order. Code that
 * holds the object as DaqTask sees the properties, while code that holds it as IDaqTask reaches
 * the forwarding methods.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// The handler for the charge channel call; it is an auto-property, so a test can replace
        /// or clear it at any time, and the next call uses whatever is assigned then.
        /// </summary>
        public CreateAIChargeChanDelegate CreateAIChargeChan { get; set; }

        /// <summary>
        /// Because this is an explicit interface implementation, it shares its name with the
        /// property above without a clash, and it can only be reached through an IDaqTask
        /// reference.
        /// </summary>
        void IDaqTask.CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName)
        {
            // The null-conditional call reads the property once, so an unset handler makes this a
            // silent no-op, and any exception the handler throws reaches the caller unchanged.
            CreateAIChargeChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, customScaleName);
        }

        public CreateAIAccelChargeChanDelegate CreateAIAccelChargeChan { get; set; }

        /// <summary>
        /// Passes sensitivity and sensitivityUnits after units and before customScaleName, so a
        /// handler that checks its arguments by position must follow this order.
        /// </summary>
        void IDaqTask.CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName)
        {
            CreateAIAccelChargeChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, customScaleName);
        }

        /// <summary>
        /// For tests that drive the four-wire DC voltage accelerometer call; the handler gets all
        /// twelve arguments.
        /// </summary>
        public CreateAIAccel4WireDCVoltageChanDelegate CreateAIAccel4WireDCVoltageChan { get; set; }

        /// <summary>
        /// useExcitForScaling is an int, not a bool, and it reaches the handler exactly as given,
        /// so any nonzero value passes through unchanged.
        /// </summary>
        void IDaqTask.CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName)
        {
            CreateAIAccel4WireDCVoltageChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, useExcitForScaling, customScaleName);
        }

        /// <summary>
        /// Handler for the LVDT position call; unlike the analog input calls above, this one and
        /// the RVDT call take no terminal configuration.
        /// </summary>
        public CreateAIPosLVDTChanDelegate CreateAIPosLVDTChan { get; set; }

        /// <summary>
        /// The parameter ACExcitWireMode has the same name as its enum type, which C# allows; in
        /// the Invoke below the name refers to the parameter value.
        /// </summary>
        void IDaqTask.CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
        {
            CreateAIPosLVDTChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleName);
        }

        /// <summary>
        /// Its parameter shape matches the LVDT call except for the angle units and
        /// sensitivity-units types, so one test helper can only serve both if its delegate types
        /// line up.
        /// </summary>
        public CreateAIPosRVDTChanDelegate CreateAIPosRVDTChan { get; set; }

        void IDaqTask.CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
        {
            CreateAIPosRVDTChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleName);
        }

        /// <summary>
        /// Handler for the eddy-current proximity probe call, which takes no excitation arguments,
        /// only range, units, sensitivity and scale name.
        /// </summary>
        public CreateAIPosEddyCurrProxProbeChanDelegate CreateAIPosEddyCurrProxProbeChan { get; set; }

        void IDaqTask.CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName)
        {
            CreateAIPosEddyCurrProxProbeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, sensitivity, sensitivityUnits, customScaleName);
        }

        public CreateAIDeviceTempChanDelegate CreateAIDeviceTempChan { get; set; }

        /// <summary>
        /// This is the shortest signature here: only the channel, its name and the temperature
        /// units, with no range or scale name.
        /// </summary>
        void IDaqTask.CreateAIDeviceTempChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units)
        {
            CreateAIDeviceTempChan?.Invoke(physicalChannel, nameToAssignToChannel, units);
        }

        /// <summary>
        /// The TEDS calls from here on follow the same pattern; a handler sees only what the caller
        /// passed, because nothing from any sensor is read.
        /// </summary>
        public CreateTEDSAIVoltageChanDelegate CreateTEDSAIVoltageChan { get; set; }

        void IDaqTask.CreateTEDSAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName)
        {
            CreateTEDSAIVoltageChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, customScaleName);
        }

        public CreateTEDSAICurrentChanDelegate CreateTEDSAICurrentChan { get; set; }

        /// <summary>
        /// shuntResistorLoc and extShuntResistorVal are forwarded between units and
        /// customScaleName; the stub does not check whether the value goes with the chosen
        /// location.
        /// </summary>
        void IDaqTask.CreateTEDSAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
        {
            CreateTEDSAICurrentChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, customScaleName);
        }

        public CreateTEDSAIThrmcplChanDelegate CreateTEDSAIThrmcplChan { get; set; }

        /// <summary>
        /// The CJC source, value and channel string are passed through as given, so a null or empty
        /// cjcChannel reaches the handler without any check.
        /// </summary>
        void IDaqTask.CreateTEDSAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
        {
            CreateTEDSAIThrmcplChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, cjcSource, cjcVal, cjcChannel);
        }

        public CreateTEDSAIRTDChanDelegate CreateTEDSAIRTDChan { get; set; }

        void IDaqTask.CreateTEDSAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
        {
            CreateTEDSAIRTDChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal);
        }

        /// <summary>
        /// The Iex and Vex thermistor handlers are separate properties, so a test that sets one
        /// still gets no-ops from the other.
        /// </summary>
        public CreateTEDSAIThrmstrChanIexDelegate CreateTEDSAIThrmstrChanIex { get; set; }

        void IDaqTask.CreateTEDSAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
        {
            CreateTEDSAIThrmstrChanIex?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal);
        }

        public CreateTEDSAIThrmstrChanVexDelegate CreateTEDSAIThrmstrChanVex { get; set; }

        /// <summary>
        /// Unlike the Iex variant, this one takes voltage excitation and a final r1 argument, for
        /// nine in all; the handler's delegate type must accept them in this order.
        /// </summary>
        void IDaqTask.CreateTEDSAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1)
        {
            CreateTEDSAIThrmstrChanVex?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, voltageExcitSource, voltageExcitVal, r1);
        }

        public CreateTEDSAIResistanceChanDelegate CreateTEDSAIResistanceChan { get; set; }

        /// <summary>
        /// Takes TEDSUnits and a customScaleName, which the TEDS RTD and thermistor calls above do
        /// not have.
        /// </summary>
        void IDaqTask.CreateTEDSAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            CreateTEDSAIResistanceChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, customScaleName);
        }

        public CreateTEDSAIStrainGageChanDelegate CreateTEDSAIStrainGageChan { get; set; }

        /// <summary>
        /// initialBridgeVoltage and leadWireResistance come after the excitation pair, and the stub
        /// forwards them untouched, with no range check.
        /// </summary>
        void IDaqTask.CreateTEDSAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, string customScaleName)
        {
            CreateTEDSAIStrainGageChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, initialBridgeVoltage, leadWireResistance, customScaleName);
        }

        public CreateTEDSAIForceBridgeChanDelegate CreateTEDSAIForceBridgeChan { get; set; }

        /// <summary>
        /// The force, pressure and torque bridge calls share one argument layout and differ only in
        /// the units enum type.
        /// </summary>
        void IDaqTask.CreateTEDSAIForceBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
        {
            CreateTEDSAIForceBridgeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, customScaleName);
        }

        public CreateTEDSAIPressureBridgeChanDelegate CreateTEDSAIPressureBridgeChan { get; set; }

        void IDaqTask.CreateTEDSAIPressureBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
        {
            CreateTEDSAIPressureBridgeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, customScaleName);
        }

        public CreateTEDSAITorqueBridgeChanDelegate CreateTEDSAITorqueBridgeChan { get; set; }

        void IDaqTask.CreateTEDSAITorqueBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
        {
            CreateTEDSAITorqueBridgeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, customScaleName);
        }

        public CreateTEDSAIBridgeChanDelegate CreateTEDSAIBridgeChan { get; set; }

        /// <summary>
        /// The general bridge variant uses TEDSUnits where the three above use a specific physical
        /// unit enum.
        /// </summary>
        void IDaqTask.CreateTEDSAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
        {
            CreateTEDSAIBridgeChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, customScaleName);
        }

        public CreateTEDSAIVoltageChanWithExcitDelegate CreateTEDSAIVoltageChanWithExcit { get; set; }

        /// <summary>
        /// Compared with CreateTEDSAIVoltageChan, this adds the voltage excitation source and value
        /// between units and customScaleName.
        /// </summary>
        void IDaqTask.CreateTEDSAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
        {
            CreateTEDSAIVoltageChanWithExcit?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, customScaleName);
        }

        public CreateTEDSAIAccelChanDelegate CreateTEDSAIAccelChan { get; set; }

        /// <summary>
        /// Uses current excitation, not voltage excitation, and keeps the terminal configuration
        /// argument that the TEDS bridge calls lack.
        /// </summary>
        void IDaqTask.CreateTEDSAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            CreateTEDSAIAccelChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, currentExcitSource, currentExcitVal, customScaleName);
        }

        public CreateTEDSAIForceIEPEChanDelegate CreateTEDSAIForceIEPEChan { get; set; }

        /// <summary>
        /// Has the same layout as the TEDS accelerometer call, but takes ForceUnits1, a different
        /// type from the ForceUnits used by the force bridge call.
        /// </summary>
        void IDaqTask.CreateTEDSAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            CreateTEDSAIForceIEPEChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, minVal, maxVal, units, currentExcitSource, currentExcitVal, customScaleName);
        }

        public CreateTEDSAIMicrophoneChanDelegate CreateTEDSAIMicrophoneChan { get; set; }

        /// <summary>
        /// There is no min or max here; maxSndPressLevel follows units, so handlers that index
        /// arguments by position must not assume the range layout.
        /// </summary>
        void IDaqTask.CreateTEDSAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
        {
            CreateTEDSAIMicrophoneChan?.Invoke(physicalChannel, nameToAssignToChannel, terminalConfig, units, maxSndPressLevel, currentExcitSource, currentExcitVal, customScaleName);
        }

        public CreateTEDSAIPosLVDTChanDelegate CreateTEDSAIPosLVDTChan { get; set; }

        /// <summary>
        /// The TEDS LVDT call leaves out the sensitivity pair that CreateAIPosLVDTChan takes and
        /// otherwise forwards the same excitation arguments.
        /// </summary>
        void IDaqTask.CreateTEDSAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
        {
            CreateTEDSAIPosLVDTChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleName);
        }

        public CreateTEDSAIPosRVDTChanDelegate CreateTEDSAIPosRVDTChan { get; set; }

        void IDaqTask.CreateTEDSAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
        {
            CreateTEDSAIPosRVDTChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleName);
        }

        public CreateAOVoltageChanDelegate CreateAOVoltageChan { get; set; }

        /// <summary>
        /// Analog output voltage creation goes to its own handler, so an AI handler set elsewhere
        /// is never called for it.
        /// </summary>
        void IDaqTask.CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName)
        {
            CreateAOVoltageChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, customScaleName);
        }

        public CreateAOCurrentChanDelegate CreateAOCurrentChan { get; set; }

        /// <summary>
        /// Same layout as the AO voltage call, with CurrentUnits2 in place of VoltageUnits2.
        /// </summary>
        void IDaqTask.CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName)
        {
            CreateAOCurrentChan?.Invoke(physicalChannel, nameToAssignToChannel, minVal, maxVal, units, customScaleName);
        }

        public CreateAOFuncGenChanDelegate CreateAOFuncGenChan { get; set; }

        /// <summary>
        /// Takes waveform type, frequency, amplitude and offset, but no range or scale name; zero
        /// or negative values are forwarded unchanged.
        /// </summary>
        void IDaqTask.CreateAOFuncGenChan(string physicalChannel, string nameToAssignToChannel, FuncGenType type, double freq, double amplitude, double offset)
        {
            CreateAOFuncGenChan?.Invoke(physicalChannel, nameToAssignToChannel, type, freq, amplitude, offset);
        }

        public CreateDIChanDelegate CreateDIChan { get; set; }

        /// <summary>
        /// The first argument is named lines rather than physicalChannel, and lineGrouping is
        /// passed through so a test can check which grouping was asked for.
        /// </summary>
        void IDaqTask.CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping)
        {
            CreateDIChan?.Invoke(lines, nameToAssignToLines, lineGrouping);
        }

        public CreateDOChanDelegate CreateDOChan { get; set; }

        /// <summary>
        /// Mirrors CreateDIChan exactly, but uses a separate handler, so input and output line
        /// calls can be told apart.
        /// </summary>
        void IDaqTask.CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping)
        {
            CreateDOChan?.Invoke(lines, nameToAssignToLines, lineGrouping);
        }

        public CreateCIFreqChanDelegate CreateCIFreqChan { get; set; }

        /// <summary>
        /// divisor is a uint, so a negative value cannot reach the handler; measTime and divisor
        /// are forwarded whatever measMethod is.
        /// </summary>
        void IDaqTask.CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName)
        {
            CreateCIFreqChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units, edge, measMethod, measTime, divisor, customScaleName);
        }

        public CreateCIPeriodChanDelegate CreateCIPeriodChan { get; set; }

        /// <summary>
        /// Uses the same layout as the frequency call, with TimeUnits3 in place of FrequencyUnits3,
        /// so tests can share argument checks apart from units.
        /// </summary>
        void IDaqTask.CreateCIPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName)
        {
            CreateCIPeriodChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units, edge, measMethod, measTime, divisor, customScaleName);
        }

        public CreateCICountEdgesChanDelegate CreateCICountEdgesChan { get; set; }

        /// <summary>
        /// initialCount is a uint, so the handler receives only values from zero up, and
        /// countDirection is forwarded as given.
        /// </summary>
        void IDaqTask.CreateCICountEdgesChan(string counter, string nameToAssignToChannel, Edge1 edge, uint initialCount, CountDirection1 countDirection)
        {
            CreateCICountEdgesChan?.Invoke(counter, nameToAssignToChannel, edge, initialCount, countDirection);
        }

        public CreateCIDutyCycleChanDelegate CreateCIDutyCycleChan { get; set; }

        /// <summary>
        /// The range here is named minFreq and maxFreq, and no units argument comes before edge.
        /// </summary>
        void IDaqTask.CreateCIDutyCycleChan(string counter, string nameToAssignToChannel, double minFreq, double maxFreq, Edge1 edge, string customScaleName)
        {
            CreateCIDutyCycleChan?.Invoke(counter, nameToAssignToChannel, minFreq, maxFreq, edge, customScaleName);
        }

        public CreateCIPulseWidthChanDelegate CreateCIPulseWidthChan { get; set; }

        /// <summary>
        /// startingEdge is the only edge argument, whereas the two-edge separation call below takes
        /// a first and a second edge.
        /// </summary>
        void IDaqTask.CreateCIPulseWidthChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, string customScaleName)
        {
            CreateCIPulseWidthChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units, startingEdge, customScaleName);
        }

        public CreateCISemiPeriodChanDelegate CreateCISemiPeriodChan { get; set; }

        /// <summary>
        /// The semi-period call takes no edge at all; only range, units and scale name follow the
        /// channel name.
        /// </summary>
        void IDaqTask.CreateCISemiPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, string customScaleName)
        {
            CreateCISemiPeriodChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units, customScaleName);
        }

        public CreateCITwoEdgeSepChanDelegate CreateCITwoEdgeSepChan { get; set; }

        /// <summary>
        /// firstEdge and secondEdge are forwarded in that order, so a handler that swaps them would
        /// check the wrong values.
        /// </summary>
        void IDaqTask.CreateCITwoEdgeSepChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 firstEdge, Edge1 secondEdge, string customScaleName)
        {
            CreateCITwoEdgeSepChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units, firstEdge, secondEdge, customScaleName);
        }

        public CreateCIPulseChanFreqDelegate CreateCIPulseChanFreq { get; set; }

        /// <summary>
        /// The three pulse-channel calls (frequency, time, ticks) take no customScaleName, unlike
        /// most counter calls here.
        /// </summary>
        void IDaqTask.CreateCIPulseChanFreq(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits2 units)
        {
            CreateCIPulseChanFreq?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units);
        }

        public CreateCIPulseChanTimeDelegate CreateCIPulseChanTime { get; set; }

        /// <summary>
        /// Uses TimeUnits2, a different type from the TimeUnits3 used by the period and pulse-width
        /// calls.
        /// </summary>
        void IDaqTask.CreateCIPulseChanTime(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits2 units)
        {
            CreateCIPulseChanTime?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, units);
        }

        public CreateCIPulseChanTicksDelegate CreateCIPulseChanTicks { get; set; }

        /// <summary>
        /// sourceTerminal comes between the channel name and the range, and it is the only extra
        /// string the pulse calls take.
        /// </summary>
        void IDaqTask.CreateCIPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, double minVal, double maxVal)
        {
            CreateCIPulseChanTicks?.Invoke(counter, nameToAssignToChannel, sourceTerminal, minVal, maxVal);
        }

        public CreateCILinEncoderChanDelegate CreateCILinEncoderChan { get; set; }

        /// <summary>
        /// ZidxEnable is an int used as an on or off value and is forwarded as is, as are ZidxVal
        /// and ZidxPhase.
        /// </summary>
        void IDaqTask.CreateCILinEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, string customScaleName)
        {
            CreateCILinEncoderChan?.Invoke(counter, nameToAssignToChannel, decodingType, ZidxEnable, ZidxVal, ZidxPhase, units, distPerPulse, initialPos, customScaleName);
        }

        public CreateCIAngEncoderChanDelegate CreateCIAngEncoderChan { get; set; }

        /// <summary>
        /// Takes the same Z-index arguments as the linear encoder call, but pulsesPerRev (uint) and
        /// initialAngle replace distPerPulse and initialPos.
        /// </summary>
        void IDaqTask.CreateCIAngEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, string customScaleName)
        {
            CreateCIAngEncoderChan?.Invoke(counter, nameToAssignToChannel, decodingType, ZidxEnable, ZidxVal, ZidxPhase, units, pulsesPerRev, initialAngle, customScaleName);
        }

        public CreateCILinVelocityChanDelegate CreateCILinVelocityChan { get; set; }

        /// <summary>
        /// Here the range comes before decodingType, unlike the encoder position calls, where
        /// decodingType directly follows the channel name.
        /// </summary>
        void IDaqTask.CreateCILinVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, string customScaleName)
        {
            CreateCILinVelocityChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, decodingType, units, distPerPulse, customScaleName);
        }

        public CreateCIAngVelocityChanDelegate CreateCIAngVelocityChan { get; set; }

        /// <summary>
        /// Matches the linear velocity layout, with AngularVelocityUnits and a uint pulsesPerRev in
        /// place of VelocityUnits and distPerPulse.
        /// </summary>
        void IDaqTask.CreateCIAngVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, string customScaleName)
        {
            CreateCIAngVelocityChan?.Invoke(counter, nameToAssignToChannel, minVal, maxVal, decodingType, units, pulsesPerRev, customScaleName);
        }

        /// <summary>
        /// Settable handler like the others; the auto-property stores whatever is assigned,
        /// including null, with no checks.
        /// </summary>
        public CreateCIGPSTimestampChanDelegate CreateCIGPSTimestampChan { get; set; }
    }
}
