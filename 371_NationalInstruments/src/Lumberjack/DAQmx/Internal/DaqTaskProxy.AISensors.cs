/*
 * Exposes per-channel analog-input settings on the proxy by forwarding each call, with the same
 * channel string and value, to Attributes.Channel. Most settings come as a Get, Set and Reset
 * trio. Get hands the result back through an out parameter, Set passes a value through, and Reset
 * takes only the channel. A few settings offer Get alone, and the custom scale name offers only
 * Reset. The proxy holds no state of its own in these members, so call order, validation and
 * errors are whatever Attributes.Channel imposes. The one method with a body turns the rosette
 * strain channels it receives as an array into a single comma-joined string.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
	abstract partial class DaqTaskProxy : IDaqTask
	{
		#region AI attributes

		/// <summary>
		/// Only the reset operation for the custom scale name is exposed in this region, with no
		/// matching Get or Set beside it. Like every accessor below, it hands the channel string to
		/// Attributes.Channel unchanged. The accepted channel syntax, and the reaction to an
		/// unknown or empty channel name, are therefore decided there and not in the proxy.
		/// </summary>
		public void ResetAICustomScaleName(string channel) => Attributes.Channel.ResetAICustomScaleName(channel);
		/// <summary>
		/// The measurement type is read-only here, with Get and no Set or Reset. The out parameter
		/// is assigned by the forwarded call, so whatever value or exception Attributes.Channel
		/// produces reaches the caller directly, with nothing caught or translated in between.
		/// </summary>
		public void GetAIMeasType(string channel, out AIMeasurementType data) => Attributes.Channel.GetAIMeasType(channel, out data);
		/// <summary>
		/// From here on, the Get, Set and Reset for one setting sit together in that order. Set
		/// passes the VoltageUnits1 value through with no range or membership check in this layer,
		/// and Reset sends only the channel.
		/// </summary>
		public void GetAIVoltageUnits(string channel, out VoltageUnits1 data) => Attributes.Channel.GetAIVoltageUnits(channel, out data);
		public void SetAIVoltageUnits(string channel, VoltageUnits1 data) => Attributes.Channel.SetAIVoltageUnits(channel, data);
		public void ResetAIVoltageUnits(string channel) => Attributes.Channel.ResetAIVoltageUnits(channel);
		/// <summary>
		/// The dBRef accessors carry a plain double, and the proxy does no unit conversion or
		/// clamping. A value such as 1.0 arrives at Attributes.Channel exactly as given, and so
		/// would a zero or negative value.
		/// </summary>
		public void GetAIVoltagedBRef(string channel, out double data) => Attributes.Channel.GetAIVoltagedBRef(channel, out data);
		public void SetAIVoltagedBRef(string channel, double data) => Attributes.Channel.SetAIVoltagedBRef(channel, data);
		public void ResetAIVoltagedBRef(string channel) => Attributes.Channel.ResetAIVoltagedBRef(channel);
		/// <summary>
		/// The AC RMS voltage units use the same VoltageUnits1 type as the plain voltage units
		/// above but forward to differently named members. The proxy never writes both, so setting
		/// one of these pairs does not set the other in this code.
		/// </summary>
		public void GetAIVoltageACRMSUnits(string channel, out VoltageUnits1 data) => Attributes.Channel.GetAIVoltageACRMSUnits(channel, out data);
		public void SetAIVoltageACRMSUnits(string channel, VoltageUnits1 data) => Attributes.Channel.SetAIVoltageACRMSUnits(channel, data);
		public void ResetAIVoltageACRMSUnits(string channel) => Attributes.Channel.ResetAIVoltageACRMSUnits(channel);
		/// <summary>
		/// Temperature units form a full trio using TemperatureUnits1, forwarded without conversion
		/// like the units settings around it.
		/// </summary>
		public void GetAITempUnits(string channel, out TemperatureUnits1 data) => Attributes.Channel.GetAITempUnits(channel, out data);
		public void SetAITempUnits(string channel, TemperatureUnits1 data) => Attributes.Channel.SetAITempUnits(channel, data);
		public void ResetAITempUnits(string channel) => Attributes.Channel.ResetAITempUnits(channel);
		/// <summary>
		/// Thermocouple type and scale type are enum trios, each forwarded to its own
		/// Attributes.Channel member with the value untouched.
		/// </summary>
		public void GetAIThrmcplType(string channel, out ThermocoupleType1 data) => Attributes.Channel.GetAIThrmcplType(channel, out data);
		public void SetAIThrmcplType(string channel, ThermocoupleType1 data) => Attributes.Channel.SetAIThrmcplType(channel, data);
		public void ResetAIThrmcplType(string channel) => Attributes.Channel.ResetAIThrmcplType(channel);
		public void GetAIThrmcplScaleType(string channel, out ScaleType2 data) => Attributes.Channel.GetAIThrmcplScaleType(channel, out data);
		public void SetAIThrmcplScaleType(string channel, ScaleType2 data) => Attributes.Channel.SetAIThrmcplScaleType(channel, data);
		public void ResetAIThrmcplScaleType(string channel) => Attributes.Channel.ResetAIThrmcplScaleType(channel);
		/// <summary>
		/// The CJC source can only be read here. The CJC value that follows has the full trio with
		/// a double. The CJC channel after that is read-only again.
		/// </summary>
		public void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data) => Attributes.Channel.GetAIThrmcplCJCSrc(channel, out data);
		public void GetAIThrmcplCJCVal(string channel, out double data) => Attributes.Channel.GetAIThrmcplCJCVal(channel, out data);
		public void SetAIThrmcplCJCVal(string channel, double data) => Attributes.Channel.SetAIThrmcplCJCVal(channel, data);
		public void ResetAIThrmcplCJCVal(string channel) => Attributes.Channel.ResetAIThrmcplCJCVal(channel);
		/// <summary>
		/// The CJC channel name comes back as one string straight from the forwarded call. This
		/// differs from the rosette strain channels further down, which arrive as an array and are
		/// joined in this class.
		/// </summary>
		public void GetAIThrmcplCJCChan(string channel, out string data) => Attributes.Channel.GetAIThrmcplCJCChan(channel, out data);
		/// <summary>
		/// RTD type is an enum trio. The R0, A, B and C coefficients that follow are doubles, each
		/// forwarded on its own, so setting several coefficients takes one call per coefficient and
		/// per channel, with no batching here.
		/// </summary>
		public void GetAIRTDType(string channel, out RTDType1 data) => Attributes.Channel.GetAIRTDType(channel, out data);
		public void SetAIRTDType(string channel, RTDType1 data) => Attributes.Channel.SetAIRTDType(channel, data);
		public void ResetAIRTDType(string channel) => Attributes.Channel.ResetAIRTDType(channel);
		public void GetAIRTDR0(string channel, out double data) => Attributes.Channel.GetAIRTDR0(channel, out data);
		public void SetAIRTDR0(string channel, double data) => Attributes.Channel.SetAIRTDR0(channel, data);
		public void ResetAIRTDR0(string channel) => Attributes.Channel.ResetAIRTDR0(channel);
		public void GetAIRTDA(string channel, out double data) => Attributes.Channel.GetAIRTDA(channel, out data);
		public void SetAIRTDA(string channel, double data) => Attributes.Channel.SetAIRTDA(channel, data);
		public void ResetAIRTDA(string channel) => Attributes.Channel.ResetAIRTDA(channel);
		public void GetAIRTDB(string channel, out double data) => Attributes.Channel.GetAIRTDB(channel, out data);
		public void SetAIRTDB(string channel, double data) => Attributes.Channel.SetAIRTDB(channel, data);
		public void ResetAIRTDB(string channel) => Attributes.Channel.ResetAIRTDB(channel);
		public void GetAIRTDC(string channel, out double data) => Attributes.Channel.GetAIRTDC(channel, out data);
		public void SetAIRTDC(string channel, double data) => Attributes.Channel.SetAIRTDC(channel, data);
		public void ResetAIRTDC(string channel) => Attributes.Channel.ResetAIRTDC(channel);
		/// <summary>
		/// Thermistor A, B, C and R1 follow the same double trio pattern as the RTD coefficients.
		/// None of these accessors checks or combines the values before forwarding them.
		/// </summary>
		public void GetAIThrmstrA(string channel, out double data) => Attributes.Channel.GetAIThrmstrA(channel, out data);
		public void SetAIThrmstrA(string channel, double data) => Attributes.Channel.SetAIThrmstrA(channel, data);
		public void ResetAIThrmstrA(string channel) => Attributes.Channel.ResetAIThrmstrA(channel);
		public void GetAIThrmstrB(string channel, out double data) => Attributes.Channel.GetAIThrmstrB(channel, out data);
		public void SetAIThrmstrB(string channel, double data) => Attributes.Channel.SetAIThrmstrB(channel, data);
		public void ResetAIThrmstrB(string channel) => Attributes.Channel.ResetAIThrmstrB(channel);
		public void GetAIThrmstrC(string channel, out double data) => Attributes.Channel.GetAIThrmstrC(channel, out data);
		public void SetAIThrmstrC(string channel, double data) => Attributes.Channel.SetAIThrmstrC(channel, data);
		public void ResetAIThrmstrC(string channel) => Attributes.Channel.ResetAIThrmstrC(channel);
		public void GetAIThrmstrR1(string channel, out double data) => Attributes.Channel.GetAIThrmstrR1(channel, out data);
		public void SetAIThrmstrR1(string channel, double data) => Attributes.Channel.SetAIThrmstrR1(channel, data);
		public void ResetAIThrmstrR1(string channel) => Attributes.Channel.ResetAIThrmstrR1(channel);
		/// <summary>
		/// This force-read setting is typed as int rather than bool, and the integer is passed
		/// through unchanged. Any value, zero, one or otherwise, is left for Attributes.Channel to
		/// interpret or reject.
		/// </summary>
		public void GetAIForceReadFromChan(string channel, out int data) => Attributes.Channel.GetAIForceReadFromChan(channel, out data);
		public void SetAIForceReadFromChan(string channel, int data) => Attributes.Channel.SetAIForceReadFromChan(channel, data);
		public void ResetAIForceReadFromChan(string channel) => Attributes.Channel.ResetAIForceReadFromChan(channel);
		/// <summary>
		/// Current units and AC RMS current units both use CurrentUnits1 but map to separate
		/// attributes, mirroring the two voltage units pairs above.
		/// </summary>
		public void GetAICurrentUnits(string channel, out CurrentUnits1 data) => Attributes.Channel.GetAICurrentUnits(channel, out data);
		public void SetAICurrentUnits(string channel, CurrentUnits1 data) => Attributes.Channel.SetAICurrentUnits(channel, data);
		public void ResetAICurrentUnits(string channel) => Attributes.Channel.ResetAICurrentUnits(channel);
		public void GetAICurrentACRMSUnits(string channel, out CurrentUnits1 data) => Attributes.Channel.GetAICurrentACRMSUnits(channel, out data);
		public void SetAICurrentACRMSUnits(string channel, CurrentUnits1 data) => Attributes.Channel.SetAICurrentACRMSUnits(channel, data);
		public void ResetAICurrentACRMSUnits(string channel) => Attributes.Channel.ResetAICurrentACRMSUnits(channel);
		/// <summary>
		/// Strain units form an ordinary enum trio using StrainUnits1.
		/// </summary>
		public void GetAIStrainUnits(string channel, out StrainUnits1 data) => Attributes.Channel.GetAIStrainUnits(channel, out data);
		public void SetAIStrainUnits(string channel, StrainUnits1 data) => Attributes.Channel.SetAIStrainUnits(channel, data);
		public void ResetAIStrainUnits(string channel) => Attributes.Channel.ResetAIStrainUnits(channel);
		/// <summary>
		/// The strain gage force-read setting is a second int-typed value, separate from the
		/// general one above. It is likewise forwarded with no conversion.
		/// </summary>
		public void GetAIStrainGageForceReadFromChan(string channel, out int data) => Attributes.Channel.GetAIStrainGageForceReadFromChan(channel, out data);
		public void SetAIStrainGageForceReadFromChan(string channel, int data) => Attributes.Channel.SetAIStrainGageForceReadFromChan(channel, data);
		public void ResetAIStrainGageForceReadFromChan(string channel) => Attributes.Channel.ResetAIStrainGageForceReadFromChan(channel);
		/// <summary>
		/// Gage factor and Poisson ratio are independent double trios. The proxy passes each value
		/// as given, including zero or negative numbers.
		/// </summary>
		public void GetAIStrainGageGageFactor(string channel, out double data) => Attributes.Channel.GetAIStrainGageGageFactor(channel, out data);
		public void SetAIStrainGageGageFactor(string channel, double data) => Attributes.Channel.SetAIStrainGageGageFactor(channel, data);
		public void ResetAIStrainGageGageFactor(string channel) => Attributes.Channel.ResetAIStrainGageGageFactor(channel);
		public void GetAIStrainGagePoissonRatio(string channel, out double data) => Attributes.Channel.GetAIStrainGagePoissonRatio(channel, out data);
		public void SetAIStrainGagePoissonRatio(string channel, double data) => Attributes.Channel.SetAIStrainGagePoissonRatio(channel, data);
		public void ResetAIStrainGagePoissonRatio(string channel) => Attributes.Channel.ResetAIStrainGagePoissonRatio(channel);
		/// <summary>
		/// The strain gage configuration uses StrainGageBridgeType1 and has the full trio.
		/// </summary>
		public void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data) => Attributes.Channel.GetAIStrainGageCfg(channel, out data);
		public void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data) => Attributes.Channel.SetAIStrainGageCfg(channel, data);
		public void ResetAIStrainGageCfg(string channel) => Attributes.Channel.ResetAIStrainGageCfg(channel);
		/// <summary>
		/// Rosette type is read-only in this class, while the orientation below it has the full
		/// trio with a double value.
		/// </summary>
		public void GetAIRosetteStrainGageRosetteType(string channel, out StrainGageRosetteType data) => Attributes.Channel.GetAIRosetteStrainGageRosetteType(channel, out data);
		public void GetAIRosetteStrainGageOrientation(string channel, out double data) => Attributes.Channel.GetAIRosetteStrainGageOrientation(channel, out data);
		public void SetAIRosetteStrainGageOrientation(string channel, double data) => Attributes.Channel.SetAIRosetteStrainGageOrientation(channel, data);
		public void ResetAIRosetteStrainGageOrientation(string channel) => Attributes.Channel.ResetAIRosetteStrainGageOrientation(channel);
		/// <summary>
		/// This accessor reshapes the data it forwards: the underlying call yields a string array,
		/// which is flattened so that the out parameter can be a plain string. For example, the
		/// array {"ch0", "ch1", "ch2"} becomes "ch0,ch1,ch2". A single element comes back alone
		/// with no comma, and an empty array gives an empty string.
		/// </summary>
		public void GetAIRosetteStrainGageStrainChans(string channel, out string data)
		{
			// The array is held in a local because it arrives through an out argument and must be
			// converted before data is assigned. The null initial value is overwritten by that out
			// argument before the join reads it.
			string[] strainChans = null;
			Attributes.Channel.GetAIRosetteStrainGageStrainChans(channel, out strainChans);
			// string.Join places the separator only between elements and adds no spaces. It throws
			// ArgumentNullException when the array itself is null, so a null array from the
			// forwarded call surfaces here as that exception rather than as an empty string.
			data = string.Join(",", strainChans);
		}
		/// <summary>
		/// The rosette measurement type has Get, Set and Reset using
		/// StrainGageRosetteMeasurementType, unlike the read-only rosette type above.
		/// </summary>
		public void GetAIRosetteStrainGageRosetteMeasType(string channel, out StrainGageRosetteMeasurementType data) => Attributes.Channel.GetAIRosetteStrainGageRosetteMeasType(channel, out data);
		public void SetAIRosetteStrainGageRosetteMeasType(string channel, StrainGageRosetteMeasurementType data) => Attributes.Channel.SetAIRosetteStrainGageRosetteMeasType(channel, data);
		public void ResetAIRosetteStrainGageRosetteMeasType(string channel) => Attributes.Channel.ResetAIRosetteStrainGageRosetteMeasType(channel);
		/// <summary>
		/// Resistance units form a plain enum trio using ResistanceUnits1.
		/// </summary>
		public void GetAIResistanceUnits(string channel, out ResistanceUnits1 data) => Attributes.Channel.GetAIResistanceUnits(channel, out data);
		public void SetAIResistanceUnits(string channel, ResistanceUnits1 data) => Attributes.Channel.SetAIResistanceUnits(channel, data);
		public void ResetAIResistanceUnits(string channel) => Attributes.Channel.ResetAIResistanceUnits(channel);
		/// <summary>
		/// Frequency settings cover the units enum plus threshold voltage and hysteresis as
		/// doubles. Each is a separate attribute with its own trio, and the proxy does not relate
		/// the threshold to the hysteresis.
		/// </summary>
		public void GetAIFreqUnits(string channel, out FrequencyUnits data) => Attributes.Channel.GetAIFreqUnits(channel, out data);
		public void SetAIFreqUnits(string channel, FrequencyUnits data) => Attributes.Channel.SetAIFreqUnits(channel, data);
		public void ResetAIFreqUnits(string channel) => Attributes.Channel.ResetAIFreqUnits(channel);
		public void GetAIFreqThreshVoltage(string channel, out double data) => Attributes.Channel.GetAIFreqThreshVoltage(channel, out data);
		public void SetAIFreqThreshVoltage(string channel, double data) => Attributes.Channel.SetAIFreqThreshVoltage(channel, data);
		public void ResetAIFreqThreshVoltage(string channel) => Attributes.Channel.ResetAIFreqThreshVoltage(channel);
		public void GetAIFreqHyst(string channel, out double data) => Attributes.Channel.GetAIFreqHyst(channel, out data);
		public void SetAIFreqHyst(string channel, double data) => Attributes.Channel.SetAIFreqHyst(channel, data);
		public void ResetAIFreqHyst(string channel) => Attributes.Channel.ResetAIFreqHyst(channel);
		/// <summary>
		/// LVDT settings pair a units enum with a double sensitivity and a sensitivity-units enum.
		/// The number and its units are set by separate calls, and the proxy does not tie them
		/// together, so a caller changing both must make both calls.
		/// </summary>
		public void GetAILVDTUnits(string channel, out LengthUnits2 data) => Attributes.Channel.GetAILVDTUnits(channel, out data);
		public void SetAILVDTUnits(string channel, LengthUnits2 data) => Attributes.Channel.SetAILVDTUnits(channel, data);
		public void ResetAILVDTUnits(string channel) => Attributes.Channel.ResetAILVDTUnits(channel);
		public void GetAILVDTSensitivity(string channel, out double data) => Attributes.Channel.GetAILVDTSensitivity(channel, out data);
		public void SetAILVDTSensitivity(string channel, double data) => Attributes.Channel.SetAILVDTSensitivity(channel, data);
		public void ResetAILVDTSensitivity(string channel) => Attributes.Channel.ResetAILVDTSensitivity(channel);
		public void GetAILVDTSensitivityUnits(string channel, out LVDTSensitivityUnits1 data) => Attributes.Channel.GetAILVDTSensitivityUnits(channel, out data);
		public void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data) => Attributes.Channel.SetAILVDTSensitivityUnits(channel, data);
		public void ResetAILVDTSensitivityUnits(string channel) => Attributes.Channel.ResetAILVDTSensitivityUnits(channel);
		/// <summary>
		/// RVDT mirrors the LVDT layout but uses AngleUnits1 for its units, where LVDT uses
		/// LengthUnits2.
		/// </summary>
		public void GetAIRVDTUnits(string channel, out AngleUnits1 data) => Attributes.Channel.GetAIRVDTUnits(channel, out data);
		public void SetAIRVDTUnits(string channel, AngleUnits1 data) => Attributes.Channel.SetAIRVDTUnits(channel, data);
		public void ResetAIRVDTUnits(string channel) => Attributes.Channel.ResetAIRVDTUnits(channel);
		public void GetAIRVDTSensitivity(string channel, out double data) => Attributes.Channel.GetAIRVDTSensitivity(channel, out data);
		public void SetAIRVDTSensitivity(string channel, double data) => Attributes.Channel.SetAIRVDTSensitivity(channel, data);
		public void ResetAIRVDTSensitivity(string channel) => Attributes.Channel.ResetAIRVDTSensitivity(channel);
		public void GetAIRVDTSensitivityUnits(string channel, out RVDTSensitivityUnits1 data) => Attributes.Channel.GetAIRVDTSensitivityUnits(channel, out data);
		public void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data) => Attributes.Channel.SetAIRVDTSensitivityUnits(channel, data);
		public void ResetAIRVDTSensitivityUnits(string channel) => Attributes.Channel.ResetAIRVDTSensitivityUnits(channel);
		/// <summary>
		/// The eddy current proximity probe shares LengthUnits2 with the LVDT units and has its own
		/// sensitivity and sensitivity-units trios, laid out like LVDT and RVDT.
		/// </summary>
		public void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data) => Attributes.Channel.GetAIEddyCurrentProxProbeUnits(channel, out data);
		public void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data) => Attributes.Channel.SetAIEddyCurrentProxProbeUnits(channel, data);
		public void ResetAIEddyCurrentProxProbeUnits(string channel) => Attributes.Channel.ResetAIEddyCurrentProxProbeUnits(channel);
		public void GetAIEddyCurrentProxProbeSensitivity(string channel, out double data) => Attributes.Channel.GetAIEddyCurrentProxProbeSensitivity(channel, out data);
		public void SetAIEddyCurrentProxProbeSensitivity(string channel, double data) => Attributes.Channel.SetAIEddyCurrentProxProbeSensitivity(channel, data);
		public void ResetAIEddyCurrentProxProbeSensitivity(string channel) => Attributes.Channel.ResetAIEddyCurrentProxProbeSensitivity(channel);
		public void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data) => Attributes.Channel.GetAIEddyCurrentProxProbeSensitivityUnits(channel, out data);
		public void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data) => Attributes.Channel.SetAIEddyCurrentProxProbeSensitivityUnits(channel, data);
		public void ResetAIEddyCurrentProxProbeSensitivityUnits(string channel) => Attributes.Channel.ResetAIEddyCurrentProxProbeSensitivityUnits(channel);
		/// <summary>
		/// Sound pressure settings cover a maximum level, units and a dBRef, each a separate double
		/// or enum trio forwarded as is.
		/// </summary>
		public void GetAISoundPressureMaxSoundPressureLvl(string channel, out double data) => Attributes.Channel.GetAISoundPressureMaxSoundPressureLvl(channel, out data);
		public void SetAISoundPressureMaxSoundPressureLvl(string channel, double data) => Attributes.Channel.SetAISoundPressureMaxSoundPressureLvl(channel, data);
		public void ResetAISoundPressureMaxSoundPressureLvl(string channel) => Attributes.Channel.ResetAISoundPressureMaxSoundPressureLvl(channel);
		public void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data) => Attributes.Channel.GetAISoundPressureUnits(channel, out data);
		public void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data) => Attributes.Channel.SetAISoundPressureUnits(channel, data);
		public void ResetAISoundPressureUnits(string channel) => Attributes.Channel.ResetAISoundPressureUnits(channel);
		public void GetAISoundPressuredBRef(string channel, out double data) => Attributes.Channel.GetAISoundPressuredBRef(channel, out data);
		public void SetAISoundPressuredBRef(string channel, double data) => Attributes.Channel.SetAISoundPressuredBRef(channel, data);
		public void ResetAISoundPressuredBRef(string channel) => Attributes.Channel.ResetAISoundPressuredBRef(channel);
		/// <summary>
		/// Microphone sensitivity is a single double trio with no units setting of its own in this
		/// region.
		/// </summary>
		public void GetAIMicrophoneSensitivity(string channel, out double data) => Attributes.Channel.GetAIMicrophoneSensitivity(channel, out data);
		public void SetAIMicrophoneSensitivity(string channel, double data) => Attributes.Channel.SetAIMicrophoneSensitivity(channel, data);
		public void ResetAIMicrophoneSensitivity(string channel) => Attributes.Channel.ResetAIMicrophoneSensitivity(channel);
		/// <summary>
		/// Acceleration units use AccelUnits2, and the acceleration dBRef after them is a double
		/// trio.
		/// </summary>
		public void GetAIAccelUnits(string channel, out AccelUnits2 data) => Attributes.Channel.GetAIAccelUnits(channel, out data);
		public void SetAIAccelUnits(string channel, AccelUnits2 data) => Attributes.Channel.SetAIAccelUnits(channel, data);
		public void ResetAIAccelUnits(string channel) => Attributes.Channel.ResetAIAccelUnits(channel);
		public void GetAIAcceldBRef(string channel, out double data) => Attributes.Channel.GetAIAcceldBRef(channel, out data);
		public void SetAIAcceldBRef(string channel, double data) => Attributes.Channel.SetAIAcceldBRef(channel, data);
		public void ResetAIAcceldBRef(string channel) => Attributes.Channel.ResetAIAcceldBRef(channel);
		/// <summary>
		/// Acceleration has three sensitivity pairs: 4-wire DC voltage, plain and charge. The first
		/// two use AccelSensitivityUnits1 for their units, and the charge pair uses
		/// AccelChargeSensitivityUnits. Each number and units setting forwards to its own member,
		/// so the pairs are independent in this code.
		/// </summary>
		public void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data) => Attributes.Channel.GetAIAccel4WireDCVoltageSensitivity(channel, out data);
		public void SetAIAccel4WireDCVoltageSensitivity(string channel, double data) => Attributes.Channel.SetAIAccel4WireDCVoltageSensitivity(channel, data);
		public void ResetAIAccel4WireDCVoltageSensitivity(string channel) => Attributes.Channel.ResetAIAccel4WireDCVoltageSensitivity(channel);
		public void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data) => Attributes.Channel.GetAIAccel4WireDCVoltageSensitivityUnits(channel, out data);
		public void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data) => Attributes.Channel.SetAIAccel4WireDCVoltageSensitivityUnits(channel, data);
		public void ResetAIAccel4WireDCVoltageSensitivityUnits(string channel) => Attributes.Channel.ResetAIAccel4WireDCVoltageSensitivityUnits(channel);
		public void GetAIAccelSensitivity(string channel, out double data) => Attributes.Channel.GetAIAccelSensitivity(channel, out data);
		public void SetAIAccelSensitivity(string channel, double data) => Attributes.Channel.SetAIAccelSensitivity(channel, data);
		public void ResetAIAccelSensitivity(string channel) => Attributes.Channel.ResetAIAccelSensitivity(channel);
		public void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data) => Attributes.Channel.GetAIAccelSensitivityUnits(channel, out data);
		public void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data) => Attributes.Channel.SetAIAccelSensitivityUnits(channel, data);
		public void ResetAIAccelSensitivityUnits(string channel) => Attributes.Channel.ResetAIAccelSensitivityUnits(channel);
		public void GetAIAccelChargeSensitivity(string channel, out double data) => Attributes.Channel.GetAIAccelChargeSensitivity(channel, out data);
		public void SetAIAccelChargeSensitivity(string channel, double data) => Attributes.Channel.SetAIAccelChargeSensitivity(channel, data);
		public void ResetAIAccelChargeSensitivity(string channel) => Attributes.Channel.ResetAIAccelChargeSensitivity(channel);
		public void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data) => Attributes.Channel.GetAIAccelChargeSensitivityUnits(channel, out data);
		public void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data) => Attributes.Channel.SetAIAccelChargeSensitivityUnits(channel, data);
		public void ResetAIAccelChargeSensitivityUnits(string channel) => Attributes.Channel.ResetAIAccelChargeSensitivityUnits(channel);
		/// <summary>
		/// Velocity settings cover units, an IEPE sensor dBRef, and a sensitivity with its own
		/// units enum. Each is forwarded the same way as the acceleration settings above.
		/// </summary>
		public void GetAIVelocityUnits(string channel, out VelocityUnits data) => Attributes.Channel.GetAIVelocityUnits(channel, out data);
		public void SetAIVelocityUnits(string channel, VelocityUnits data) => Attributes.Channel.SetAIVelocityUnits(channel, data);
		public void ResetAIVelocityUnits(string channel) => Attributes.Channel.ResetAIVelocityUnits(channel);
		public void GetAIVelocityIEPESensordBRef(string channel, out double data) => Attributes.Channel.GetAIVelocityIEPESensordBRef(channel, out data);
		public void SetAIVelocityIEPESensordBRef(string channel, double data) => Attributes.Channel.SetAIVelocityIEPESensordBRef(channel, data);
		public void ResetAIVelocityIEPESensordBRef(string channel) => Attributes.Channel.ResetAIVelocityIEPESensordBRef(channel);
		public void GetAIVelocityIEPESensorSensitivity(string channel, out double data) => Attributes.Channel.GetAIVelocityIEPESensorSensitivity(channel, out data);
		public void SetAIVelocityIEPESensorSensitivity(string channel, double data) => Attributes.Channel.SetAIVelocityIEPESensorSensitivity(channel, data);
		public void ResetAIVelocityIEPESensorSensitivity(string channel) => Attributes.Channel.ResetAIVelocityIEPESensorSensitivity(channel);
		public void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data) => Attributes.Channel.GetAIVelocityIEPESensorSensitivityUnits(channel, out data);
		public void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data) => Attributes.Channel.SetAIVelocityIEPESensorSensitivityUnits(channel, data);
		public void ResetAIVelocityIEPESensorSensitivityUnits(string channel) => Attributes.Channel.ResetAIVelocityIEPESensorSensitivityUnits(channel);
		/// <summary>
		/// Force units use ForceUnits, and the IEPE force sensor sensitivity below them comes with
		/// a separate units trio typed ForceIEPESensorSensitivityUnits.
		/// </summary>
		public void GetAIForceUnits(string channel, out ForceUnits data) => Attributes.Channel.GetAIForceUnits(channel, out data);
		public void SetAIForceUnits(string channel, ForceUnits data) => Attributes.Channel.SetAIForceUnits(channel, data);
		public void ResetAIForceUnits(string channel) => Attributes.Channel.ResetAIForceUnits(channel);
		public void GetAIForceIEPESensorSensitivity(string channel, out double data) => Attributes.Channel.GetAIForceIEPESensorSensitivity(channel, out data);
		public void SetAIForceIEPESensorSensitivity(string channel, double data) => Attributes.Channel.SetAIForceIEPESensorSensitivity(channel, data);
		public void ResetAIForceIEPESensorSensitivity(string channel) => Attributes.Channel.ResetAIForceIEPESensorSensitivity(channel);
		public void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data) => Attributes.Channel.GetAIForceIEPESensorSensitivityUnits(channel, out data);
		public void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data) => Attributes.Channel.SetAIForceIEPESensorSensitivityUnits(channel, data);
		public void ResetAIForceIEPESensorSensitivityUnits(string channel) => Attributes.Channel.ResetAIForceIEPESensorSensitivityUnits(channel);
		/// <summary>
		/// Pressure units form a plain enum trio using PressureUnits.
		/// </summary>
		public void GetAIPressureUnits(string channel, out PressureUnits data) => Attributes.Channel.GetAIPressureUnits(channel, out data);
		public void SetAIPressureUnits(string channel, PressureUnits data) => Attributes.Channel.SetAIPressureUnits(channel, data);
		public void ResetAIPressureUnits(string channel) => Attributes.Channel.ResetAIPressureUnits(channel);
		/// <summary>
		/// Torque units form a plain enum trio using TorqueUnits.
		/// </summary>
		public void GetAITorqueUnits(string channel, out TorqueUnits data) => Attributes.Channel.GetAITorqueUnits(channel, out data);
		public void SetAITorqueUnits(string channel, TorqueUnits data) => Attributes.Channel.SetAITorqueUnits(channel, data);
		public void ResetAITorqueUnits(string channel) => Attributes.Channel.ResetAITorqueUnits(channel);
		/// <summary>
		/// The region ends with a read-only bridge units accessor. Unlike the other units settings,
		/// it has no Set or Reset in this class.
		/// </summary>
		public void GetAIBridgeUnits(string channel, out BridgeUnits data) => Attributes.Channel.GetAIBridgeUnits(channel, out data);

		#endregion
	}
}
