/*
 * Adds analog-input channels of many sensor kinds to a task by forwarding each call to a matching
 * native DAQmx channel-creation function. Every method follows the same path. Its text arguments
 * are turned into byte arrays by Utf8.ConvertString, and any array argument is measured, with null
 * treated as length zero. The native function then receives the task's handle, the converted
 * strings, the numeric and enum arguments in declared order, and each count right after its array.
 * The native status code goes with the task's logger to DaqException.ThrowOnError, so no method
 * returns a value. The methods read only the handle and logger fields and set no state of their
 * own.
 */
using System;
namespace NationalInstruments.DAQmx.Api.Internal;
internal partial class DaqTask : IDaqTask, IDisposable
{
	/// <summary>
	/// Creates a current RMS channel, passing a terminal configuration, a shunt location and an
	/// external shunt value together. Both shunt arguments are forwarded whatever the location is,
	/// so this wrapper never decides whether extShuntResistorVal applies. The method is virtual, so
	/// a derived type can replace the whole forwarding step.
	/// </summary>
	public virtual void CreateAICurrentRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
	{
		// Each name is converted on its own line before the native call is built. If any
		// conversion throws, the native function is never reached and this method makes no change
		// to the task.
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// The arguments go out in parameter order, with byte arrays in place of strings. Keep this
		// in step with the native signature by hand: swapping two doubles such as minVal and
		// maxVal, or two values of the same enum type, compiles without complaint yet sends each
		// into the other's slot.
		DaqException.ThrowOnError(Native.DAQmxCreateAICurrentRMSChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a thermocouple channel. Here the third converted string is the cold-junction channel
	/// name, and there is no custom scale name. cjcVal and cjcChannel are both sent whatever
	/// cjcSource holds, so this wrapper never picks between them.
	/// </summary>
	public virtual void CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] cjcChannelBytes = Utf8.ConvertString(cjcChannel);
		// cjcChannelBytes is the last argument, the slot that customScaleNameBytes takes in most
		// other methods. Changing one of these two families does not carry over to the other.
		DaqException.ThrowOnError(Native.DAQmxCreateAIThrmcplChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, thermocoupleType, cjcSource, cjcVal, cjcChannelBytes), logger);
	}

	/// <summary>
	/// Creates an RTD channel. Only two strings are converted because this form has no custom scale
	/// name. r0 is passed last, after the current excitation source and value.
	/// </summary>
	public virtual void CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		// Only eleven arguments reach the native call here, the handle included, since no
		// scale-name bytes are appended.
		DaqException.ThrowOnError(Native.DAQmxCreateAIRTDChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, rtdType, resistanceConfig, currentExcitSource, currentExcitVal, r0), logger);
	}

	/// <summary>
	/// Creates a thermistor channel with current excitation. The coefficients a, b and c go as
	/// three separate doubles, in that order, right after currentExcitVal. No custom scale string
	/// is converted.
	/// </summary>
	public virtual void CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateAIThrmstrChanIex(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, a, b, c), logger);
	}

	/// <summary>
	/// Creates a thermistor channel with voltage excitation. It has the same shape as the
	/// current-excited form, but it takes a voltage source and value and adds r1 after a, b and c.
	/// Twelve arguments follow the handle.
	/// </summary>
	public virtual void CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		// The four trailing doubles a, b, c and r1 are positional only. Reordering them in either
		// signature would compile and shift each coefficient into another slot.
		DaqException.ThrowOnError(Native.DAQmxCreateAIThrmstrChanVex(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, voltageExcitSource, voltageExcitVal, a, b, c, r1), logger);
	}

	/// <summary>
	/// Creates a frequency channel measured from a voltage signal. thresholdLevel and hysteresis
	/// are forwarded as given. This method checks neither of them against minVal or maxVal.
	/// </summary>
	public virtual void CreateAIFreqVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits units, double thresholdLevel, double hysteresis, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// customScaleNameBytes again closes the list, after hysteresis.
		DaqException.ThrowOnError(Native.DAQmxCreateAIFreqVoltageChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, thresholdLevel, hysteresis, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a resistance channel. The excitation is a current source and value, in the position
	/// where the bridge methods take a voltage source and value.
	/// </summary>
	public virtual void CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// units uses the ResistanceUnits2 type. The TEDS resistance method at the end of this file
		// passes TEDSUnits in that position instead.
		DaqException.ThrowOnError(Native.DAQmxCreateAIResistanceChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a strain gage channel. The five doubles from gageFactor through leadWireResistance
	/// are sent in sequence between voltageExcitVal and customScaleName. Because they share one
	/// type, only their position tells them apart in the native call.
	/// </summary>
	public virtual void CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// Fourteen arguments follow the handle. The last is the scale-name bytes, converted from
		// customScaleName like the two channel strings.
		DaqException.ThrowOnError(Native.DAQmxCreateAIStrainGageChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, strainConfig, voltageExcitSource, voltageExcitVal, gageFactor, initialBridgeVoltage, nominalGageResistance, poissonRatio, leadWireResistance, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a rosette strain gage channel. This is the only method here that forwards an enum
	/// array, and it takes no custom scale name. gageOrientation and rosetteType come before the
	/// array, and the bridge and excitation values come after its count.
	/// </summary>
	public virtual void CreateAIRosetteStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainGageRosetteType rosetteType, double gageOrientation, StrainGageRosetteMeasurementType[] rosetteMeasTypes, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double nominalGageResistance, double poissonRatio, double leadWireResistance)
	{
		// A null rosetteMeasTypes gives a count of 0, while the null reference itself is still
		// passed on. For example, three measurement types give a count of 3. Length is never
		// negative, so the later cast to uint cannot wrap.
		int rosetteMeasTypeCount = ((rosetteMeasTypes != null) ? rosetteMeasTypes.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		// The count sits directly after the array it measures, as (uint)rosetteMeasTypeCount.
		// Moving either one breaks the pairing the native signature expects.
		DaqException.ThrowOnError(Native.DAQmxCreateAIRosetteStrainGageChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, rosetteType, gageOrientation, rosetteMeasTypes, (uint)rosetteMeasTypeCount, strainConfig, voltageExcitSource, voltageExcitVal, gageFactor, nominalGageResistance, poissonRatio, leadWireResistance), logger);
	}

	/// <summary>
	/// Creates a force bridge channel with two-point linear scaling. The first and second
	/// electrical values, followed by electricalUnits, and the first and second physical values,
	/// followed by physicalUnits, are forwarded untouched. This method does not check that the two
	/// points differ.
	/// </summary>
	public virtual void CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// Sixteen arguments follow the handle, the longest list in this file that holds no arrays.
		// Every value after nominalBridgeResistance is a double or a units enum whose position
		// carries its meaning.
		DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgeTwoPointLinChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a force bridge channel with table scaling. The electrical and physical tables are
	/// separate arrays, and each is sent with its own length.
	/// </summary>
	public virtual void CreateAIForceBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// The two counts are computed separately, with null counting as 0. For example,
		// electricalVals of length 5 and physicalVals null give counts 5 and 0, and both are sent
		// as they are. Any rule that the lengths match is left to the native call.
		int electricalValCount = ((electricalVals != null) ? electricalVals.Length : 0);
		int physicalValCount = ((physicalVals != null) ? physicalVals.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// Each array is followed by its count and then its units enum: electricalVals, its count,
		// electricalUnits, then physicalVals, its count, physicalUnits, and the scale name last.
		DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgeTableChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, (uint)electricalValCount, electricalUnits, physicalVals, (uint)physicalValCount, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a force bridge channel with polynomial scaling. Forward and reverse coefficient
	/// arrays take the place of table data. The electrical and physical units both come after the
	/// reverse count, not after each array.
	/// </summary>
	public virtual void CreateAIForceBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// Null coefficient arrays give counts of 0. For example, forwardCoeffs of length 4 and
		// reverseCoeffs of length 3 are sent with counts 4 and 3, with no check that the two
		// agree.
		int forwardCoeffCount = ((forwardCoeffs != null) ? forwardCoeffs.Length : 0);
		int reverseCoeffCount = ((reverseCoeffs != null) ? reverseCoeffs.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// The order is forwardCoeffs, its count, reverseCoeffs, its count, then electricalUnits
		// and physicalUnits. This differs from the table form, where each units value follows its
		// own array.
		DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgePolynomialChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, (uint)forwardCoeffCount, reverseCoeffs, (uint)reverseCoeffCount, electricalUnits, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a pressure bridge channel with two-point linear scaling. Its argument layout matches
	/// the force form exactly; only the units type changes, to PressureUnits. The force, pressure
	/// and torque versions of each scaling form share one layout.
	/// </summary>
	public virtual void CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// The same sixteen arguments as the force two-point call follow the handle, in the same
		// order, with the pressure units in the fifth slot.
		DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgeTwoPointLinChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a pressure bridge channel with table scaling. It uses the same per-array counting
	/// and interleaved order as the force table method.
	/// </summary>
	public virtual void CreateAIPressureBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// Null counts as 0 here too. For example, two tables of length 10 each are sent with
		// counts 10 and 10, each count cast to uint on the call line.
		int electricalValCount = ((electricalVals != null) ? electricalVals.Length : 0);
		int physicalValCount = ((physicalVals != null) ? physicalVals.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgeTableChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, (uint)electricalValCount, electricalUnits, physicalVals, (uint)physicalValCount, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a pressure bridge channel with polynomial scaling. Each coefficient array is sent
	/// with its own count, as in the force polynomial method.
	/// </summary>
	public virtual void CreateAIPressureBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// Null coefficient arrays give counts of 0. The null references themselves still go to the
		// native call in the array slots.
		int forwardCoeffCount = ((forwardCoeffs != null) ? forwardCoeffs.Length : 0);
		int reverseCoeffCount = ((reverseCoeffs != null) ? reverseCoeffs.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgePolynomialChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, (uint)forwardCoeffCount, reverseCoeffs, (uint)reverseCoeffCount, electricalUnits, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a torque bridge channel with two-point linear scaling. Only the units type,
	/// TorqueUnits, sets it apart from the force and pressure two-point methods.
	/// </summary>
	public virtual void CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgeTwoPointLinChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, firstElectricalVal, secondElectricalVal, electricalUnits, firstPhysicalVal, secondPhysicalVal, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a torque bridge channel with table scaling. The electrical and physical arrays are
	/// measured one at a time and sent, each with its own count, in the shared table order.
	/// </summary>
	public virtual void CreateAITorqueBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// A null array here gives a count of 0, and the two counts are never compared in this
		// method.
		int electricalValCount = ((electricalVals != null) ? electricalVals.Length : 0);
		int physicalValCount = ((physicalVals != null) ? physicalVals.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgeTableChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, electricalVals, (uint)electricalValCount, electricalUnits, physicalVals, (uint)physicalValCount, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a torque bridge channel with polynomial scaling. forwardCoeffs and reverseCoeffs are
	/// each sent with their own count, ahead of the two units values.
	/// </summary>
	public virtual void CreateAITorqueBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName)
	{
		// For example, forwardCoeffs null and reverseCoeffs of length 2 give counts 0 and 2.
		int forwardCoeffCount = ((forwardCoeffs != null) ? forwardCoeffs.Length : 0);
		int reverseCoeffCount = ((reverseCoeffs != null) ? reverseCoeffs.Length : 0);
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgePolynomialChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, forwardCoeffs, (uint)forwardCoeffCount, reverseCoeffs, (uint)reverseCoeffCount, electricalUnits, physicalUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a bridge channel with no scaling data. The list ends at nominalBridgeResistance and
	/// the custom scale name, and its units type is BridgeUnits rather than a force, pressure or
	/// torque type.
	/// </summary>
	public virtual void CreateAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, BridgeUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIBridgeChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, nominalBridgeResistance, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a voltage channel with excitation. useExcitForScaling is an int, not a bool, and is
	/// passed unchanged, so the caller supplies the exact integer the native function receives.
	/// </summary>
	public virtual void CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// terminalConfig comes right after the channel name, ahead of the range, as in the other
		// methods here that take a terminal configuration.
		DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageChanWithExcit(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, bridgeConfig, voltageExcitSource, voltageExcitVal, useExcitForScaling, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a channel for a built-in temperature sensor. It is one of the two shortest methods
	/// here, with only two converted strings and a units value.
	/// </summary>
	public virtual void CreateAITempBuiltInSensorChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateAITempBuiltInSensorChan(handle, physicalChannelBytes, channelNameBytes, units), logger);
	}

	/// <summary>
	/// Creates an accelerometer channel. The current excitation source and value come after
	/// sensitivity and sensitivityUnits, with the custom scale name last.
	/// </summary>
	public virtual void CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIAccelChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates an IEPE velocity channel. It has the same layout as the accelerometer method, but
	/// with VelocityUnits and a velocity-specific sensitivity units type.
	/// </summary>
	public virtual void CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIVelocityIEPEChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates an IEPE force channel. Its units use ForceUnits1, a different type from the
	/// ForceUnits taken by the force bridge methods, so the two cannot be passed for one another.
	/// </summary>
	public virtual void CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIForceIEPEChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a microphone channel. It takes no minVal or maxVal; micSensitivity and
	/// maxSndPressLevel follow units in their place.
	/// </summary>
	public virtual void CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		// units is sent right after terminalConfig here, because no range values come between
		// them.
		DaqException.ThrowOnError(Native.DAQmxCreateAIMicrophoneChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, units, micSensitivity, maxSndPressLevel, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a charge channel. Only the terminal configuration, range, units and scale name are
	/// forwarded, with no sensitivity or excitation.
	/// </summary>
	public virtual void CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIChargeChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a charge-based accelerometer channel. It takes a sensitivity and charge sensitivity
	/// units but no excitation source or value.
	/// </summary>
	public virtual void CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIAccelChargeChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a four-wire DC voltage accelerometer channel. It combines the accelerometer
	/// sensitivity with voltage excitation. As in CreateAIVoltageChanWithExcit, useExcitForScaling
	/// is an int that is passed unchanged.
	/// </summary>
	public virtual void CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIAccel4WireDCVoltageChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, useExcitForScaling, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates an LVDT position channel. voltageExcitFreq and the wire mode follow voltageExcitVal.
	/// The parameter named ACExcitWireMode shares its name with its type, and in the call C#
	/// resolves that name to the parameter value.
	/// </summary>
	public virtual void CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIPosLVDTChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates an RVDT position channel. Its layout matches the LVDT method, but it uses angle
	/// units and RVDT sensitivity units.
	/// </summary>
	public virtual void CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIPosRVDTChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, sensitivity, sensitivityUnits, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates an eddy current proximity probe channel. It has the range, length units and
	/// sensitivity, and no excitation arguments.
	/// </summary>
	public virtual void CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateAIPosEddyCurrProxProbeChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, sensitivity, sensitivityUnits, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a device temperature channel. Its shape matches the built-in sensor method, with two
	/// strings and units, but it calls a different native function.
	/// </summary>
	public virtual void CreateAIDeviceTempChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateAIDeviceTempChan(handle, physicalChannelBytes, channelNameBytes, units), logger);
	}

	/// <summary>
	/// Creates a TEDS voltage channel. Its units are TEDSUnits; otherwise it has the same terminal,
	/// range and scale layout as a plain voltage channel.
	/// </summary>
	public virtual void CreateTEDSAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIVoltageChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a TEDS current channel. Like the current RMS method, it takes a shunt location and
	/// an external shunt value, but its units are TEDSUnits.
	/// </summary>
	public virtual void CreateTEDSAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAICurrentChan(handle, physicalChannelBytes, channelNameBytes, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, customScaleNameBytes), logger);
	}

	/// <summary>
	/// Creates a TEDS thermocouple channel. It has no thermocoupleType parameter, unlike
	/// CreateAIThrmcplChan. It still converts cjcChannel and sends it last.
	/// </summary>
	public virtual void CreateTEDSAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] cjcChannelBytes = Utf8.ConvertString(cjcChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmcplChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, cjcSource, cjcVal, cjcChannelBytes), logger);
	}

	/// <summary>
	/// Creates a TEDS RTD channel. Compared with CreateAIRTDChan, it drops rtdType and r0, so the
	/// list ends at currentExcitVal.
	/// </summary>
	public virtual void CreateTEDSAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIRTDChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal), logger);
	}

	/// <summary>
	/// Creates a TEDS thermistor channel with current excitation. It drops the coefficients a, b
	/// and c and ends at currentExcitVal.
	/// </summary>
	public virtual void CreateTEDSAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmstrChanIex(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal), logger);
	}

	/// <summary>
	/// Creates a TEDS thermistor channel with voltage excitation. It keeps r1 but drops a, b and c,
	/// so r1 directly follows voltageExcitVal.
	/// </summary>
	public virtual void CreateTEDSAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmstrChanVex(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, voltageExcitSource, voltageExcitVal, r1), logger);
	}

	/// <summary>
	/// Creates a TEDS resistance channel. It passes TEDSUnits where CreateAIResistanceChan passes
	/// ResistanceUnits2. Of the TEDS methods here, only the voltage, current and resistance forms
	/// take a custom scale name.
	/// </summary>
	public virtual void CreateTEDSAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
	{
		byte[] physicalChannelBytes = Utf8.ConvertString(physicalChannel);
		byte[] channelNameBytes = Utf8.ConvertString(nameToAssignToChannel);
		byte[] customScaleNameBytes = Utf8.ConvertString(customScaleName);
		DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIResistanceChan(handle, physicalChannelBytes, channelNameBytes, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, customScaleNameBytes), logger);
	}
}
