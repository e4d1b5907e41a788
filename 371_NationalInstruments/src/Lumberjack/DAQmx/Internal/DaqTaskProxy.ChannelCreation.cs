/*
 * Each public method adds one channel to the task and then configures it. It first calls
 * CreateChannel with the physical channel or line string, a channel type (AI, AO, DI, DO or CI)
 * and a line grouping. The channel name is passed by ref, so every later setter on
 * Attributes.Channel uses whatever name CreateChannel leaves in that variable, not necessarily the
 * caller's original string. After creation, most methods set the measurement or output type and
 * then the type-specific attributes, all keyed by that name. None of the methods returns a value,
 * and the digital methods set no attributes after creation.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal {
    abstract partial class DaqTaskProxy : IDaqTask {
        /// <summary>
        /// Builds an analog-input pressure bridge channel whose reading is scaled by a two-point
        /// linear map from electrical to physical values. Creation must come first because the
        /// setters after it find the channel by the name that creation settles on. The measurement
        /// type is written right after creation, followed by range, units, excitation, bridge
        /// wiring and then the scale.
        /// </summary>
        public void CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.PressureBridge);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIPressureUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIBridgeCfg(nameToAssignToChannel, bridgeConfig);
            Attributes.Channel.SetAIBridgeNomResistance(nameToAssignToChannel, nominalBridgeResistance);
            // The bridge scale type is fixed here rather than taken from a parameter, so the four
            // two-point values below are the scale this channel uses.
            Attributes.Channel.SetAIBridgeScaleType(nameToAssignToChannel, ScaleType4.TwoPointLinear);
            // The first and second electrical values pair with the first and second physical
            // values to define the line. For example, pairs (0, 0) and (2, 100) map each
            // electrical unit to 50 physical units. Both electrical values are written before
            // either physical value, and the units for each side follow its pair.
            Attributes.Channel.SetAIBridgeTwoPointLinFirstElectricalVal(nameToAssignToChannel, firstElectricalVal);
            Attributes.Channel.SetAIBridgeTwoPointLinSecondElectricalVal(nameToAssignToChannel, secondElectricalVal);
            Attributes.Channel.SetAIBridgeElectricalUnits(nameToAssignToChannel, electricalUnits);
            Attributes.Channel.SetAIBridgeTwoPointLinFirstPhysicalVal(nameToAssignToChannel, firstPhysicalVal);
            Attributes.Channel.SetAIBridgeTwoPointLinSecondPhysicalVal(nameToAssignToChannel, secondPhysicalVal);
            Attributes.Channel.SetAIBridgePhysicalUnits(nameToAssignToChannel, physicalUnits);
        }

        /// <summary>
        /// Follows the same attribute sequence as the pressure bridge method, setting the same
        /// bridge, excitation and two-point linear values. Only the measurement type and the units
        /// setter differ, so a change to one of these two methods usually needs the same change in
        /// the other.
        /// </summary>
        public void CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.TorqueBridge);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAITorqueUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIBridgeCfg(nameToAssignToChannel, bridgeConfig);
            Attributes.Channel.SetAIBridgeNomResistance(nameToAssignToChannel, nominalBridgeResistance);
            Attributes.Channel.SetAIBridgeScaleType(nameToAssignToChannel, ScaleType4.TwoPointLinear);
            Attributes.Channel.SetAIBridgeTwoPointLinFirstElectricalVal(nameToAssignToChannel, firstElectricalVal);
            Attributes.Channel.SetAIBridgeTwoPointLinSecondElectricalVal(nameToAssignToChannel, secondElectricalVal);
            Attributes.Channel.SetAIBridgeElectricalUnits(nameToAssignToChannel, electricalUnits);
            Attributes.Channel.SetAIBridgeTwoPointLinFirstPhysicalVal(nameToAssignToChannel, firstPhysicalVal);
            Attributes.Channel.SetAIBridgeTwoPointLinSecondPhysicalVal(nameToAssignToChannel, secondPhysicalVal);
            Attributes.Channel.SetAIBridgePhysicalUnits(nameToAssignToChannel, physicalUnits);
        }

        /// <summary>
        /// Creates a plain bridge channel whose units are bridge units. It writes range, bridge
        /// configuration, voltage excitation and nominal resistance. It sets no scale type and no
        /// two-point values, so no electrical-to-physical mapping is configured by this method.
        /// </summary>
        public void CreateAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, BridgeUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Bridge);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIBridgeUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIBridgeCfg(nameToAssignToChannel, bridgeConfig);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIBridgeNomResistance(nameToAssignToChannel, nominalBridgeResistance);
        }

        /// <summary>
        /// Creates a custom voltage channel that also drives excitation. The terminal configuration
        /// goes straight to the attribute setter after the measurement type is set. The bridge
        /// configuration is written here too, even though the measurement type is not a bridge
        /// type.
        /// </summary>
        public void CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.VoltageCustomWithExcitation);
            Attributes.Channel.SetAITermCfg(nameToAssignToChannel, terminalConfig);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);            
            // The parameter is a VoltageUnits2 but the setter takes VoltageUnits1. An enum cast
            // keeps the underlying integer, so the result is whichever VoltageUnits1 member has
            // the same numeric value, and no name matching takes place.
            Attributes.Channel.SetAIVoltageUnits(nameToAssignToChannel, (VoltageUnits1)units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIBridgeCfg(nameToAssignToChannel, bridgeConfig);
            // The scaling flag is an int and is passed through unchanged, with no check that it is
            // zero or one.
            Attributes.Channel.SetAIExcitUseForScaling(nameToAssignToChannel, useExcitForScaling);
        }

        /// <summary>
        /// Creates an accelerometer channel with current excitation. The sensitivity and its units
        /// are written as a pair after the acceleration units.
        /// </summary>
        public void CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            // In this method the terminal configuration goes through the SetTerminalConfig helper,
            // and it runs before the measurement type is written. In the voltage-with-excitation
            // and velocity methods the setter is called directly, after the measurement type.
            SetTerminalConfig(terminalConfig, nameToAssignToChannel);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Accelerometer);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIAccelUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIAccelSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAIAccelSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
            // The excitation kind is hard-coded to current, so the excitation value above is read
            // as a current regardless of what the caller intends. The IEPE velocity, IEPE force
            // and microphone methods hard-code it the same way.
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
        }

        /// <summary>
        /// Creates an IEPE velocity sensor channel. The terminal configuration goes straight to the
        /// attribute setter after the measurement type, and the sensitivity pair is written after
        /// the excitation source and value.
        /// </summary>
        public void CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.VelocityIepeSensor);
            Attributes.Channel.SetAITermCfg(nameToAssignToChannel, terminalConfig);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIVelocityUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
            Attributes.Channel.SetAIVelocityIEPESensorSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAIVelocityIEPESensorSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
        }

        /// <summary>
        /// Creates an IEPE force sensor channel. Terminal configuration comes before the
        /// measurement type, as in the accelerometer method, and the sensitivity pair is written
        /// last.
        /// </summary>
        public void CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            SetTerminalConfig(terminalConfig, nameToAssignToChannel);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.ForceIepeSensor);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            // ForceUnits1 is cast to ForceUnits by underlying integer value, so the two enums must
            // keep matching numeric values for each unit.
            Attributes.Channel.SetAIForceUnits(nameToAssignToChannel, (ForceUnits)units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
            Attributes.Channel.SetAIForceIEPESensorSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAIForceIEPESensorSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
        }

        /// <summary>
        /// Creates a microphone channel. Unlike the other analog-input methods it writes no minimum
        /// or maximum, and the sound-pressure attributes take the place of a range. Here the
        /// terminal configuration helper runs after the measurement type.
        /// </summary>
        public void CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Microphone);
            SetTerminalConfig(terminalConfig, nameToAssignToChannel);
            Attributes.Channel.SetAISoundPressureUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIMicrophoneSensitivity(nameToAssignToChannel, micSensitivity);
            // The maximum sound pressure level is passed through unchanged, with no check against
            // the sensitivity.
            Attributes.Channel.SetAISoundPressureMaxSoundPressureLvl(nameToAssignToChannel, maxSndPressLevel);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, currentExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, currentExcitVal);
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Current);
        }

        /// <summary>
        /// Creates an LVDT position channel driven by AC voltage excitation. The wire mode and
        /// frequency are written before the sensitivity. The excitation is then fixed to AC and to
        /// voltage, so the caller cannot pick DC or current through this method.
        /// </summary>
        public void CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Lvdt);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAILVDTUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIACExcitWireMode(nameToAssignToChannel, ACExcitWireMode);
            Attributes.Channel.SetAIACExcitFreq(nameToAssignToChannel, voltageExcitFreq);
            Attributes.Channel.SetAILVDTSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAILVDTSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
            // These two hard-coded settings are what make the frequency and wire mode above apply.
            // They are written last, after all caller-supplied values.
            Attributes.Channel.SetAIExcitDCorAC(nameToAssignToChannel, ExcitationDCorAC.AC);
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Voltage);
        }

        /// <summary>
        /// Creates an RVDT channel with the same step order as the LVDT method. Only the angle
        /// units and the RVDT sensitivity setters differ, including the fixed AC voltage excitation
        /// at the end.
        /// </summary>
        public void CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.Rvdt);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIRVDTUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIExcitSrc(nameToAssignToChannel, voltageExcitSource);
            Attributes.Channel.SetAIExcitVal(nameToAssignToChannel, voltageExcitVal);
            Attributes.Channel.SetAIACExcitWireMode(nameToAssignToChannel, ACExcitWireMode);
            Attributes.Channel.SetAIACExcitFreq(nameToAssignToChannel, voltageExcitFreq);
            Attributes.Channel.SetAIRVDTSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAIRVDTSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
            Attributes.Channel.SetAIExcitDCorAC(nameToAssignToChannel, ExcitationDCorAC.AC);
            Attributes.Channel.SetAIExcitVoltageOrCurrent(nameToAssignToChannel, ExcitationVoltageOrCurrent.Voltage);
        }

        /// <summary>
        /// Creates an eddy-current proximity probe channel. It writes the range, units and
        /// sensitivity, and no excitation settings. The minimum and maximum are written twice with
        /// the same values before the units.
        /// </summary>
        public void CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAIMeasType(nameToAssignToChannel, AIMeasurementType.EddyCurrentProximityProbe);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAIEddyCurrentProxProbeUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetAIEddyCurrentProxProbeSensitivity(nameToAssignToChannel, sensitivity);
            Attributes.Channel.SetAIEddyCurrentProxProbeSensitivityUnits(nameToAssignToChannel, sensitivityUnits);
        }

        /// <summary>
        /// Creates an analog-output voltage channel. The output type is set first, then the range,
        /// then the units. The units value is passed without a cast because the setter takes
        /// VoltageUnits2 directly.
        /// </summary>
        public void CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AO, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAOOutputType(nameToAssignToChannel, AOOutputChannelType.Voltage);
            Attributes.Channel.SetAOMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAOMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetAOVoltageUnits(nameToAssignToChannel, units);
        }

        /// <summary>
        /// Creates an analog-output current channel in the same order as the voltage output method.
        /// </summary>
        public void CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, physicalChannel, ChannelType.AO, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetAOOutputType(nameToAssignToChannel, AOOutputChannelType.Current);
            Attributes.Channel.SetAOMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetAOMax(nameToAssignToChannel, maxVal);
            // CurrentUnits2 is converted to CurrentUnits1 by numeric value, the same way as the
            // voltage input cast.
            Attributes.Channel.SetAOCurrentUnits(nameToAssignToChannel, (CurrentUnits1)units);
        }

        /// <summary>
        /// Creates a digital-input channel over the given lines. The caller's line grouping is
        /// forwarded as-is, and null goes in place of a custom scale name. No attributes are set
        /// after creation.
        /// </summary>
        public void CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping) {
            CreateChannel(ref nameToAssignToLines, lines, ChannelType.DI, lineGrouping, null);
        }

        /// <summary>
        /// Creates a digital-output channel in the same way as the digital-input method: the
        /// caller's grouping is forwarded, no scale is passed and nothing is configured afterwards.
        /// </summary>
        public void CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping) {
            CreateChannel(ref nameToAssignToLines, lines, ChannelType.DO, lineGrouping, null);
        }

        /// <summary>
        /// Creates a counter-input frequency channel. It writes the range, units, starting edge and
        /// measurement method, and then, depending on the method, the measurement time and divisor.
        /// </summary>
        public void CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, UInt32 divisor, string customScaleName) {
            CreateChannel(ref nameToAssignToChannel, counter, ChannelType.CI, LineGrouping.ChanPerLine, customScaleName);
            Attributes.Channel.SetCIMeasType(nameToAssignToChannel, CIMeasurementType.Frequency);
            Attributes.Channel.SetCIMin(nameToAssignToChannel, minVal);
            Attributes.Channel.SetCIMax(nameToAssignToChannel, maxVal);
            Attributes.Channel.SetCIFreqUnits(nameToAssignToChannel, units);
            Attributes.Channel.SetCIFreqStartingEdge(nameToAssignToChannel, edge);
            Attributes.Channel.SetCIFreqMeasMeth(nameToAssignToChannel, measMethod);
            // For LowFrequencyOneCounter and DynamicAveraging, measTime and divisor are ignored
            // and never written. For any other method, including members added to the enum later,
            // both are written. For example, passing DynamicAveraging with a divisor of 4 leaves
            // the divisor attribute untouched.
            switch (measMethod) {
            case CounterFrequencyMethod.LowFrequencyOneCounter:
            case CounterFrequencyMethod.DynamicAveraging:
                break;
            default:
                // These two writes follow the method setter, so the measurement method is already
                // in place when the time and divisor are applied.
                Attributes.Channel.SetCIFreqMeasTime(nameToAssignToChannel, measTime);
                Attributes.Channel.SetCIFreqDiv(nameToAssignToChannel, divisor);
                break;
            }
        }
    }
}
