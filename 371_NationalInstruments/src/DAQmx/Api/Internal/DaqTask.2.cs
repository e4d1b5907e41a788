/*
 * Wraps channel creation, calibration-date access, timing and trigger calls of the DAQmx native
 * API as instance methods of the task. Every method follows one pattern. String arguments become
 * byte arrays through Utf8.ConvertString, and other arguments pass through unchanged. The matching
 * function in Native is called with the task's handle field, and its status is handed to
 * DaqException.ThrowOnError with the task's logger. The handle and logger are the only shared
 * state, and this code enforces no order among channel, timing and trigger calls. The two
 * calibration-date getters are the only methods that return data, through out parameters.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
sealed partial class DaqTask :  System.IDisposable, IDaqTask
    {
	/// <summary>
	/// Creates a device-temperature channel. It takes no custom scale name, so only two strings are
	/// converted.
	/// </summary>
	public void CreateAIDeviceTempChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units)
		{
			// Conversion runs before the native call, so if Utf8.ConvertString throws for an
			// argument, no native function is reached and this method leaves the task untouched.
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			// The handle field ties the new channel to this task. The native status goes to
			// DaqException.ThrowOnError with logger, and this method adds no status check of its
			// own, so error reporting for every wrapper here is decided in that one place.
			DaqException.ThrowOnError(Native.DAQmxCreateAIDeviceTempChan(this.handle, _physicalChannel, _nameToAssignToChannel, units), logger);
		}

	/// <summary>
	/// Begins the methods whose names contain TEDS. Each converts its strings and passes numeric
	/// and enum arguments straight through, in the order the native signature expects.
	/// </summary>
	public void CreateTEDSAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			// terminalConfig sits between the channel name and the range here, while several
			// sibling methods omit it, so take care with argument order when copying a call from
			// one wrapper to another.
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIVoltageChan(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, minVal, maxVal, units, _customScaleName), logger);
		}

	/// <summary>
	/// Adds shunt-resistor location and an external shunt value to the voltage variant's argument
	/// list.
	/// </summary>
	public void CreateTEDSAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			// shuntResistorLoc and extShuntResistorVal follow units positionally. Because
			// extShuntResistorVal and maxVal are both doubles, swapping them would still compile,
			// so the order must match the native declaration.
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAICurrentChan(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, minVal, maxVal, units, shuntResistorLoc, extShuntResistorVal, _customScaleName), logger);
		}

	public void CreateTEDSAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			// cjcChannel is the only extra string. cjcVal is passed as a plain double next to
			// cjcSource, and no custom scale name is taken.
			byte[] _cjcChannel = Utf8.ConvertString( cjcChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmcplChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, cjcSource, cjcVal, _cjcChannel), logger);
		}

	/// <summary>
	/// The resistance-configuration and current-excitation arguments pass unchanged. Like the
	/// thermocouple wrapper, this one has no custom scale parameter, only two strings to convert.
	/// </summary>
	public void CreateTEDSAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIRTDChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal), logger);
		}

	/// <summary>
	/// Current-excited variant with the same parameter list as CreateTEDSAIRTDChan; only the native
	/// function called differs.
	/// </summary>
	public void CreateTEDSAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmstrChanIex(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal), logger);
		}

	/// <summary>
	/// Voltage-excited variant. voltageExcitSource and voltageExcitVal replace the current pair,
	/// and r1 is appended as the last argument.
	/// </summary>
	public void CreateTEDSAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIThrmstrChanVex(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, voltageExcitSource, voltageExcitVal, r1), logger);
		}

	/// <summary>
	/// Uses TEDSUnits rather than TemperatureUnits. Unlike the RTD and thermistor wrappers, it
	/// converts a custom scale name as a third string.
	/// </summary>
	public void CreateTEDSAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIResistanceChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, resistanceConfig, currentExcitSource, currentExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// initialBridgeVoltage and leadWireResistance go after the excitation pair and before the
	/// scale name. minVal, maxVal, voltageExcitVal and these two are all doubles, so position alone
	/// tells the five apart.
	/// </summary>
	public void CreateTEDSAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIStrainGageChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, initialBridgeVoltage, leadWireResistance, _customScaleName), logger);
		}

	/// <summary>
	/// The force, pressure, torque and generic bridge wrappers share one argument shape. Only the
	/// unit enum type differs (ForceUnits, PressureUnits, TorqueUnits, TEDSUnits), which lets the
	/// compiler reject a unit value of the wrong kind.
	/// </summary>
	public void CreateTEDSAIForceBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIForceBridgeChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// Same body as the force-bridge wrapper, apart from the PressureUnits type and the native
	/// function.
	/// </summary>
	public void CreateTEDSAIPressureBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPressureBridgeChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, _customScaleName), logger);
		}

	public void CreateTEDSAITorqueBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAITorqueBridgeChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// Generic bridge form. units is TEDSUnits, the enum also used by the voltage, current and
	/// resistance wrappers.
	/// </summary>
	public void CreateTEDSAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIBridgeChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// Combines terminalConfig from the plain voltage wrapper with a voltage excitation pair;
	/// customScaleName stays last.
	/// </summary>
	public void CreateTEDSAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIVoltageChanWithExcit(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// The accelerometer and IEPE-force wrappers take a current excitation pair instead of a
	/// voltage one, with terminalConfig again placed before the range.
	/// </summary>
	public void CreateTEDSAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIAccelChan(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, minVal, maxVal, units, currentExcitSource, currentExcitVal, _customScaleName), logger);
		}

	public void CreateTEDSAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIForceIEPEChan(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, minVal, maxVal, units, currentExcitSource, currentExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// Has no minVal and maxVal, and maxSndPressLevel comes after units. The other TEDS wrappers
	/// put their range before units, so this call's argument order is not interchangeable with
	/// theirs.
	/// </summary>
	public void CreateTEDSAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIMicrophoneChan(this.handle, _physicalChannel, _nameToAssignToChannel, terminalConfig, units, maxSndPressLevel, currentExcitSource, currentExcitVal, _customScaleName), logger);
		}

	/// <summary>
	/// The LVDT and RVDT wrappers add voltageExcitFreq and a wire mode after the excitation value.
	/// The parameter named ACExcitWireMode shares its type's name, which C# allows; in the native
	/// call that identifier resolves to the parameter.
	/// </summary>
	public void CreateTEDSAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPosLVDTChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, _customScaleName), logger);
		}

	/// <summary>
	/// Differs from the LVDT wrapper only in taking AngleUnits1 instead of LengthUnits2.
	/// </summary>
	public void CreateTEDSAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateTEDSAIPosRVDTChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, voltageExcitSource, voltageExcitVal, voltageExcitFreq, ACExcitWireMode, _customScaleName), logger);
		}

	/// <summary>
	/// The output-channel wrappers for voltage and current share one argument shape and are told
	/// apart by the VoltageUnits2 and CurrentUnits2 enum types.
	/// </summary>
	public void CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateAOVoltageChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, _customScaleName), logger);
		}

	public void CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateAOCurrentChan(this.handle, _physicalChannel, _nameToAssignToChannel, minVal, maxVal, units, _customScaleName), logger);
		}

	/// <summary>
	/// Takes no range, units or scale. type, freq, amplitude and offset go to the native call as
	/// given, with no range check here.
	/// </summary>
	public void CreateAOFuncGenChan(string physicalChannel, string nameToAssignToChannel, FuncGenType type, double freq, double amplitude, double offset)
		{
			byte[] _physicalChannel = Utf8.ConvertString( physicalChannel);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateAOFuncGenChan(this.handle, _physicalChannel, _nameToAssignToChannel, type, freq, amplitude, offset), logger);
		}

	/// <summary>
	/// The digital wrappers name their first argument lines rather than physicalChannel.
	/// lineGrouping passes unchanged, and the input and output forms differ only in the native
	/// function.
	/// </summary>
	public void CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping)
		{
			byte[] _lines = Utf8.ConvertString( lines);
			byte[] _nameToAssignToLines = Utf8.ConvertString( nameToAssignToLines);
			DaqException.ThrowOnError(Native.DAQmxCreateDIChan(this.handle, _lines, _nameToAssignToLines, lineGrouping), logger);
		}

	public void CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping)
		{
			byte[] _lines = Utf8.ConvertString( lines);
			byte[] _nameToAssignToLines = Utf8.ConvertString( nameToAssignToLines);
			DaqException.ThrowOnError(Native.DAQmxCreateDOChan(this.handle, _lines, _nameToAssignToLines, lineGrouping), logger);
		}

	/// <summary>
	/// First of the counter-input wrappers, whose first string is named counter. divisor is a uint
	/// placed between measTime and the scale name.
	/// </summary>
	public void CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIFreqChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units, edge, measMethod, measTime, divisor, _customScaleName), logger);
		}

	/// <summary>
	/// Same shape as CreateCIFreqChan, with TimeUnits3 in place of FrequencyUnits3.
	/// </summary>
	public void CreateCIPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIPeriodChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units, edge, measMethod, measTime, divisor, _customScaleName), logger);
		}

	/// <summary>
	/// Takes no range or scale. initialCount is a uint, so a negative starting count cannot be
	/// expressed through this method.
	/// </summary>
	public void CreateCICountEdgesChan(string counter, string nameToAssignToChannel, Edge1 edge, uint initialCount, CountDirection1 countDirection)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateCICountEdgesChan(this.handle, _counter, _nameToAssignToChannel, edge, initialCount, countDirection), logger);
		}

	/// <summary>
	/// The range is given as minFreq and maxFreq, and no units argument sits between the range and
	/// the edge.
	/// </summary>
	public void CreateCIDutyCycleChan(string counter, string nameToAssignToChannel, double minFreq, double maxFreq, Edge1 edge, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIDutyCycleChan(this.handle, _counter, _nameToAssignToChannel, minFreq, maxFreq, edge, _customScaleName), logger);
		}

	/// <summary>
	/// startingEdge is the only edge argument; the semi-period wrapper below takes none.
	/// </summary>
	public void CreateCIPulseWidthChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIPulseWidthChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units, startingEdge, _customScaleName), logger);
		}

	public void CreateCISemiPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCISemiPeriodChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units, _customScaleName), logger);
		}

	/// <summary>
	/// firstEdge and secondEdge are both Edge1, so swapping them would compile. They must stay in
	/// this order to match the native signature.
	/// </summary>
	public void CreateCITwoEdgeSepChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 firstEdge, Edge1 secondEdge, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCITwoEdgeSepChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units, firstEdge, secondEdge, _customScaleName), logger);
		}

	/// <summary>
	/// Uses FrequencyUnits2, not the FrequencyUnits3 of CreateCIFreqChan, and takes no scale name,
	/// so only two strings are converted.
	/// </summary>
	public void CreateCIPulseChanFreq(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits2 units)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanFreq(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units), logger);
		}

	/// <summary>
	/// Time counterpart of CreateCIPulseChanFreq, using TimeUnits2.
	/// </summary>
	public void CreateCIPulseChanTime(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits2 units)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanTime(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, units), logger);
		}

	/// <summary>
	/// sourceTerminal is converted as a third string and placed before the range; there is no units
	/// argument.
	/// </summary>
	public void CreateCIPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, double minVal, double maxVal)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _sourceTerminal = Utf8.ConvertString( sourceTerminal);
			DaqException.ThrowOnError(Native.DAQmxCreateCIPulseChanTicks(this.handle, _counter, _nameToAssignToChannel, _sourceTerminal, minVal, maxVal), logger);
		}

	/// <summary>
	/// ZidxEnable is an int, not a bool, and passes unchanged, so whatever integer the caller
	/// supplies reaches the native call.
	/// </summary>
	public void CreateCILinEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCILinEncoderChan(this.handle, _counter, _nameToAssignToChannel, decodingType, ZidxEnable, ZidxVal, ZidxPhase, units, distPerPulse, initialPos, _customScaleName), logger);
		}

	/// <summary>
	/// Mirrors the linear encoder wrapper, except that distPerPulse becomes a uint pulsesPerRev and
	/// initialPos becomes initialAngle.
	/// </summary>
	public void CreateCIAngEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIAngEncoderChan(this.handle, _counter, _nameToAssignToChannel, decodingType, ZidxEnable, ZidxVal, ZidxPhase, units, pulsesPerRev, initialAngle, _customScaleName), logger);
		}

	/// <summary>
	/// minVal and maxVal come before decodingType here. The encoder position wrappers put
	/// decodingType first and take no range.
	/// </summary>
	public void CreateCILinVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCILinVelocityChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, decodingType, units, distPerPulse, _customScaleName), logger);
		}

	/// <summary>
	/// Angular counterpart of the linear velocity wrapper: pulsesPerRev is a uint instead of the
	/// double distPerPulse.
	/// </summary>
	public void CreateCIAngVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIAngVelocityChan(this.handle, _counter, _nameToAssignToChannel, minVal, maxVal, decodingType, units, pulsesPerRev, _customScaleName), logger);
		}

	/// <summary>
	/// Takes no range or edge. units and syncMethod go straight to the native call after the two
	/// name strings.
	/// </summary>
	public void CreateCIGPSTimestampChan(string counter, string nameToAssignToChannel, TimeUnits units, GpsSignalType1 syncMethod, string customScaleName)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _customScaleName = Utf8.ConvertString( customScaleName);
			DaqException.ThrowOnError(Native.DAQmxCreateCIGPSTimestampChan(this.handle, _counter, _nameToAssignToChannel, units, syncMethod, _customScaleName), logger);
		}

	/// <summary>
	/// The counter-output wrappers take the pulse shape directly. In this frequency form, freq and
	/// dutyCycle are the last two doubles and follow initialDelay.
	/// </summary>
	public void CreateCOPulseChanFreq(string counter, string nameToAssignToChannel, FrequencyUnits2 units, Level1 idleState, double initialDelay, double freq, double dutyCycle)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanFreq(this.handle, _counter, _nameToAssignToChannel, units, idleState, initialDelay, freq, dutyCycle), logger);
		}

	/// <summary>
	/// Time form: lowTime precedes highTime, both doubles after initialDelay.
	/// </summary>
	public void CreateCOPulseChanTime(string counter, string nameToAssignToChannel, TimeUnits2 units, Level1 idleState, double initialDelay, double lowTime, double highTime)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanTime(this.handle, _counter, _nameToAssignToChannel, units, idleState, initialDelay, lowTime, highTime), logger);
		}

	/// <summary>
	/// The tick form uses int for initialDelay, lowTicks and highTicks, unlike the doubles of the
	/// other two output wrappers, and converts sourceTerminal as a third string.
	/// </summary>
	public void CreateCOPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, Level1 idleState, int initialDelay, int lowTicks, int highTicks)
		{
			byte[] _counter = Utf8.ConvertString( counter);
			byte[] _nameToAssignToChannel = Utf8.ConvertString( nameToAssignToChannel);
			byte[] _sourceTerminal = Utf8.ConvertString( sourceTerminal);
			DaqException.ThrowOnError(Native.DAQmxCreateCOPulseChanTicks(this.handle, _counter, _nameToAssignToChannel, _sourceTerminal, idleState, initialDelay, lowTicks, highTicks), logger);
		}

	/// <summary>
	/// Reads five date-and-time fields for a channel through out parameters.
	/// </summary>
	public void GetAIChanCalCalDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
		{
			byte[] _channelName = Utf8.ConvertString( channelName);
			// The native function takes these fields by ref, and C# requires an out parameter to
			// be assigned before it can be passed by ref, so each field is zeroed first. If the
			// native call leaves a field unwritten, the caller receives 0.
			year = 0;
			month = 0;
			day = 0;
			hour = 0;
			minute = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIChanCalCalDate(this.handle, _channelName, ref year, ref month, ref day, ref hour, ref minute), logger);
		}

	/// <summary>
	/// Setter counterpart with no range check here. For example, month 13 reaches the native call
	/// exactly as given.
	/// </summary>
	public void SetAIChanCalCalDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
		{
			byte[] _channelName = Utf8.ConvertString( channelName);
			DaqException.ThrowOnError(Native.DAQmxSetAIChanCalCalDate(this.handle, _channelName, year, month, day, hour, minute), logger);
		}

	/// <summary>
	/// Expiration-date getter, using the same zero-then-ref pattern as GetAIChanCalCalDate.
	/// </summary>
	public void GetAIChanCalExpDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute)
		{
			byte[] _channelName = Utf8.ConvertString( channelName);
			year = 0;
			month = 0;
			day = 0;
			hour = 0;
			minute = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIChanCalExpDate(this.handle, _channelName, ref year, ref month, ref day, ref hour, ref minute), logger);
		}

	/// <summary>
	/// Same pass-through shape as SetAIChanCalCalDate.
	/// </summary>
	public void SetAIChanCalExpDate(string channelName, uint year, uint month, uint day, uint hour, uint minute)
		{
			byte[] _channelName = Utf8.ConvertString( channelName);
			DaqException.ThrowOnError(Native.DAQmxSetAIChanCalExpDate(this.handle, _channelName, year, month, day, hour, minute), logger);
		}

	/// <summary>
	/// attribute is a raw int identifier rather than an enum, so the compiler cannot check that it
	/// names a channel attribute.
	/// </summary>
	public void ResetChanAttribute(string channel, int attribute)
		{
			byte[] _channel = Utf8.ConvertString( channel);
			DaqException.ThrowOnError(Native.DAQmxResetChanAttribute(this.handle, _channel, attribute), logger);
		}

	/// <summary>
	/// sampsPerChan is a ulong passed unchanged. For example, rate 1000.0 with sampsPerChan 500
	/// reaches the native function as exactly those values, and any rules linking sampleMode and
	/// sampsPerChan are left to it.
	/// </summary>
	public void CfgSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan)
		{
			byte[] _source = Utf8.ConvertString( source);
			DaqException.ThrowOnError(Native.DAQmxCfgSampClkTiming(this.handle, _source, rate, activeEdge, sampleMode, sampsPerChan), logger);
		}

	/// <summary>
	/// Takes no strings, so nothing is converted and the handle is the only task state involved.
	/// </summary>
	public void CfgHandshakingTiming(AcquisitionType sampleMode, ulong sampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgHandshakingTiming(this.handle, sampleMode, sampsPerChan), logger);
		}

	/// <summary>
	/// Import form: the clock comes in on sampleClkSrc with an Edge1 active edge, and pauseWhen and
	/// readyEventActiveLevel come last.
	/// </summary>
	public void CfgBurstHandshakingTimingImportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkSrc, Edge1 sampleClkActiveEdge, Level1 pauseWhen, Polarity2 readyEventActiveLevel)
		{
			byte[] _sampleClkSrc = Utf8.ConvertString( sampleClkSrc);
			DaqException.ThrowOnError(Native.DAQmxCfgBurstHandshakingTimingImportClock(this.handle, sampleMode, sampsPerChan, sampleClkRate, _sampleClkSrc, sampleClkActiveEdge, pauseWhen, readyEventActiveLevel), logger);
		}

	/// <summary>
	/// Export form. It mirrors the import wrapper but takes an output terminal and a Polarity2
	/// pulse polarity instead of a source and an edge; argument count and positions are otherwise
	/// the same.
	/// </summary>
	public void CfgBurstHandshakingTimingExportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkOutpTerm, Polarity2 sampleClkPulsePolarity, Level1 pauseWhen, Polarity2 readyEventActiveLevel)
		{
			byte[] _sampleClkOutpTerm = Utf8.ConvertString( sampleClkOutpTerm);
			DaqException.ThrowOnError(Native.DAQmxCfgBurstHandshakingTimingExportClock(this.handle, sampleMode, sampsPerChan, sampleClkRate, _sampleClkOutpTerm, sampleClkPulsePolarity, pauseWhen, readyEventActiveLevel), logger);
		}

	/// <summary>
	/// Converts two separate channel strings, one for rising edges and one for falling edges, and
	/// passes them in that order.
	/// </summary>
	public void CfgChangeDetectionTiming(string risingEdgeChan, string fallingEdgeChan, AcquisitionType sampleMode, ulong sampsPerChan)
		{
			byte[] _risingEdgeChan = Utf8.ConvertString( risingEdgeChan);
			byte[] _fallingEdgeChan = Utf8.ConvertString( fallingEdgeChan);
			DaqException.ThrowOnError(Native.DAQmxCfgChangeDetectionTiming(this.handle, _risingEdgeChan, _fallingEdgeChan, sampleMode, sampsPerChan), logger);
		}

	/// <summary>
	/// Same argument pair as CfgHandshakingTiming, but calls a different native function.
	/// </summary>
	public void CfgImplicitTiming(AcquisitionType sampleMode, ulong sampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgImplicitTiming(this.handle, sampleMode, sampsPerChan), logger);
		}

	/// <summary>
	/// Same signature as CfgSampClkTiming, including the Edge type rather than Edge1; only the
	/// native function differs.
	/// </summary>
	public void CfgPipelinedSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan)
		{
			byte[] _source = Utf8.ConvertString( source);
			DaqException.ThrowOnError(Native.DAQmxCfgPipelinedSampClkTiming(this.handle, _source, rate, activeEdge, sampleMode, sampsPerChan), logger);
		}

	/// <summary>
	/// Takes only the attribute id. The Ex form below also converts and passes a deviceNames string
	/// ahead of it.
	/// </summary>
	public void ResetTimingAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetTimingAttribute(this.handle, attribute), logger);
		}

	public void ResetTimingAttributeEx(string deviceNames, int attribute)
		{
			byte[] _deviceNames = Utf8.ConvertString( deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetTimingAttributeEx(this.handle, _deviceNames, attribute), logger);
		}

	/// <summary>
	/// Takes only the handle; this method and DisableRefTrig are the only wrappers here with no
	/// arguments.
	/// </summary>
	public void DisableStartTrig()
		{
			DaqException.ThrowOnError(Native.DAQmxDisableStartTrig(this.handle), logger);
		}

	/// <summary>
	/// Digital edge start trigger: triggerSource is converted, and triggerEdge is passed as an
	/// Edge1.
	/// </summary>
	public void CfgDigEdgeStartTrig(string triggerSource, Edge1 triggerEdge)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeStartTrig(this.handle, _triggerSource, triggerEdge), logger);
		}

	/// <summary>
	/// The analog edge form replaces the edge with a Slope1 and a double level.
	/// </summary>
	public void CfgAnlgEdgeStartTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgAnlgEdgeStartTrig(this.handle, _triggerSource, triggerSlope, triggerLevel), logger);
		}

	/// <summary>
	/// windowTop precedes windowBottom. For example, a top of 5.0 and a bottom of 1.0 reach the
	/// native call in that order, and because both are doubles a swapped call would still compile.
	/// </summary>
	public void CfgAnlgWindowStartTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowStartTrig(this.handle, _triggerSource, triggerWhen, windowTop, windowBottom), logger);
		}

	/// <summary>
	/// The only wrapper that converts a DateTime. DaqTypeConversion.DateTimeToCVITime produces the
	/// CVITime value handed to the native call, and no string conversion is needed.
	/// </summary>
	public void CfgTimeStartTrig(DateTime when, Timescale2 timescale)
		{
			CVITime _when = DaqTypeConversion.DateTimeToCVITime( when);
			DaqException.ThrowOnError(Native.DAQmxCfgTimeStartTrig(this.handle, _when, timescale), logger);
		}

	/// <summary>
	/// Converts both the source and the pattern string; triggerWhen is a DigitalPatternCondition1
	/// passed unchanged.
	/// </summary>
	public void CfgDigPatternStartTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			byte[] _triggerPattern = Utf8.ConvertString( triggerPattern);
			DaqException.ThrowOnError(Native.DAQmxCfgDigPatternStartTrig(this.handle, _triggerSource, _triggerPattern, triggerWhen), logger);
		}

	/// <summary>
	/// Reference-trigger counterpart of DisableStartTrig.
	/// </summary>
	public void DisableRefTrig()
		{
			DaqException.ThrowOnError(Native.DAQmxDisableRefTrig(this.handle), logger);
		}

	/// <summary>
	/// The reference-trigger forms match their start-trigger counterparts but append a uint
	/// pretriggerSamples as the last argument.
	/// </summary>
	public void CfgDigEdgeRefTrig(string triggerSource, Edge1 triggerEdge, uint pretriggerSamples)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeRefTrig(this.handle, _triggerSource, triggerEdge, pretriggerSamples), logger);
		}

	/// <summary>
	/// Same as CfgAnlgEdgeStartTrig plus pretriggerSamples; a value such as 100 passes through
	/// unconverted as the final argument.
	/// </summary>
	public void CfgAnlgEdgeRefTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel, uint pretriggerSamples)
		{
			byte[] _triggerSource = Utf8.ConvertString( triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgAnlgEdgeRefTrig(this.handle, _triggerSource, triggerSlope, triggerLevel, pretriggerSamples), logger);
		}
    }
} // NationalInstruments.DAQmx.Api.Internal
