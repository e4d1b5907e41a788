/*
 * Declares, as one internal contract, every operation a single acquisition or generation task
 * exposes, so code holding an IDaqTask reference depends only on these signatures and not on a
 * concrete task class. The members fall into families: channel creation, timing and trigger
 * configuration, task control and event registration, reads and writes in many element types and
 * array ranks, a long run of Get/Set/Reset accessors for single properties, and internal helpers
 * for defaults, ranges, cached samples and debug sessions. Every member returns void, so each
 * result comes back through an out parameter or through an array the caller supplies. Nothing in
 * the declarations enforces a call order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using NationalInstruments;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// Because the interface is internal it is visible only inside its own assembly, and its members
/// are implicitly public and abstract, so any implementing class must supply every one of them.
/// Adding a member here forces a matching change in each implementation. Many neighbouring members
/// differ only in one array element type, one array rank or one trailing parameter, so changing a
/// parameter type or order here silently changes which overload existing positional call sites bind
/// to, or breaks them outright.
/// </summary>
internal interface IDaqTask
{
	/// <summary>
	/// Fills a caller-allocated two-dimensional double array in place and reports, through
	/// sampsPerChanRead, how many samples per channel were actually stored; that count, not the
	/// array's dimensions, bounds the valid data. fillMode selects how channels and samples map
	/// onto the two dimensions, so the array's shape has to match the FillMode chosen. Example: 3
	/// channels with numSampsPerChan 500 need room for 1,500 values, laid out as [3,500] or [500,3]
	/// depending on that choice.
	/// </summary>
	void ReadAnalog2DF64(int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// Same read as ReadAnalog2DF64 with an extra Waveform[] timing argument placed before the data
	/// array; both arrays come from the caller, so the timing array has to be allocated before the
	/// call and sized for the channels being read.
	/// </summary>
	void InternalReadAnalogWaveform2DF64(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The Ex form inserts setWfmAttrCallback and setWfmAttrCallbackData between the timing and
	/// data arrays. The IntPtr is opaque and carries no type or lifetime, so whatever it refers to
	/// must stay valid for as long as the callback can be invoked, which the compiler cannot check.
	/// </summary>
	void InternalReadAnalogWaveformEx2DF64(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The binary reads return unscaled integers, and the four variants differ only in element
	/// type: short, ushort, int or uint. Choosing a type narrower than the data, or one of the
	/// wrong signedness, cannot be caught at compile time, so the element type has to match the
	/// width the task produces.
	/// </summary>
	void ReadBinary2DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, out int sampsPerChanRead);

	void ReadBinary2DU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, out int sampsPerChanRead);

	void ReadBinary2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead);

	void ReadBinary2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The signed one-dimensional digital reads use sbyte, short and int. Their unsigned
	/// one-dimensional counterparts are declared further down as ReadDigitalU8, ReadDigitalU16 and
	/// ReadDigitalU32, without "1D" in the name, so a search for every digital read has to cover
	/// both spellings.
	/// </summary>
	void ReadDigital1DI8(int numSampsPerChan, double timeout, FillMode fillMode, sbyte[] readArray, out int sampsPerChanRead);

	void ReadDigital1DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead);

	void ReadDigital1DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The two-dimensional digital reads cover both signed and unsigned element types for each
	/// width (sbyte and byte, short and ushort, int and uint), so for these ranks the caller can
	/// choose signedness freely.
	/// </summary>
	void ReadDigital2DI8(int numSampsPerChan, double timeout, FillMode fillMode, sbyte[,] readArray, out int sampsPerChanRead);

	void ReadDigital2DI16(int numSampsPerChan, double timeout, FillMode fillMode, short[,] readArray, out int sampsPerChanRead);

	void ReadDigital2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead);

	void ReadDigital2DU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[,] readArray, out int sampsPerChanRead);

	void ReadDigital2DU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[,] readArray, out int sampsPerChanRead);

	void ReadDigital2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The line reads return one bool per array element, and the 1D, 2D and 3D forms differ only in
	/// array rank. Besides sampsPerChanRead they report numBytesPerSamp, so the caller learns how
	/// many elements make up one sample without a separate property call.
	/// </summary>
	void ReadDigitalLines1DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[] readArray, out int sampsPerChanRead, out int numBytesPerSamp);

	/// <summary>
	/// Apart from its array rank this matches ReadDigitalLines1DBool, including the numBytesPerSamp
	/// out parameter.
	/// </summary>
	void ReadDigitalLines2DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[,] readArray, out int sampsPerChanRead, out int numBytesPerSamp);

	/// <summary>
	/// The third rank gives one more axis than the 2D form; everything else about the call matches
	/// the other line reads.
	/// </summary>
	void ReadDigitalLines3DBool(int numSampsPerChan, double timeout, FillMode fillMode, bool[,,] readArray, out int sampsPerChanRead, out int numBytesPerSamp);

	/// <summary>
	/// Reads digital waveforms into a DigitalState array together with Waveform timing.
	/// bytesPerChanArray comes last, after both out parameters, while the matching write
	/// InternalWriteDigitalWaveform2DDigitalState puts bytesPerChanArray before its single out
	/// parameter, so the argument order differs between read and write and has to be checked at
	/// each call site.
	/// </summary>
	void InternalReadDigitalWaveform2DDigitalState(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, DigitalState[,] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray);

	/// <summary>
	/// Three-dimensional form of the digital waveform read; its parameter list matches the 2D form
	/// in order and meaning, and only the array rank changes.
	/// </summary>
	void InternalReadDigitalWaveform3DDigitalState(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, DigitalState[,,] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray);

	/// <summary>
	/// ReadCounter1DI32 stores signed ints and takes a FillMode, while the one-dimensional
	/// ReadCounterU32 declared further down takes uint and no FillMode, so moving between them
	/// changes both the element type and the parameter list.
	/// </summary>
	void ReadCounter1DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The two-dimensional counter reads offer double, int and uint elements; the double form suits
	/// scaled counter values, the integer forms hold raw counts.
	/// </summary>
	void ReadCounter2DF64(int numSampsPerChan, double timeout, FillMode fillMode, double[,] readArray, out int sampsPerChanRead);

	void ReadCounter2DI32(int numSampsPerChan, double timeout, FillMode fillMode, int[,] readArray, out int sampsPerChanRead);

	void ReadCounter2DU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[,] readArray, out int sampsPerChanRead);

	/// <summary>
	/// Writes take autoStart as an int rather than a bool, so callers pass a number such as 0 or 1.
	/// dataLayout plays the role fillMode plays in reads. Because sampsPerChanWritten is a separate
	/// out value from numSampsPerChan, comparing the two is how a caller learns whether every
	/// offered sample was accepted.
	/// </summary>
	void WriteAnalog2DF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[,] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The binary writes mirror the binary reads with short, ushort, int and uint elements and
	/// share the autoStart, timeout and dataLayout parameters of WriteAnalog2DF64.
	/// </summary>
	void WriteBinary2DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, out int sampsPerChanWritten);

	void WriteBinary2DU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, out int sampsPerChanWritten);

	void WriteBinary2DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, out int sampsPerChanWritten);

	void WriteBinary2DU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The signed one-dimensional digital writes use sbyte, short and int; the unsigned
	/// one-dimensional forms appear later as WriteDigitalU8, WriteDigitalU16 and WriteDigitalU32.
	/// </summary>
	void WriteDigital1DI8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[] writeArray, out int sampsPerChanWritten);

	void WriteDigital1DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten);

	void WriteDigital1DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The two-dimensional digital writes, like the matching reads, offer both signed and unsigned
	/// element types for each width.
	/// </summary>
	void WriteDigital2DI8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, sbyte[,] writeArray, out int sampsPerChanWritten);

	void WriteDigital2DI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[,] writeArray, out int sampsPerChanWritten);

	void WriteDigital2DI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[,] writeArray, out int sampsPerChanWritten);

	void WriteDigital2DU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[,] writeArray, out int sampsPerChanWritten);

	void WriteDigital2DU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[,] writeArray, out int sampsPerChanWritten);

	void WriteDigital2DU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[,] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The line writes take bool arrays of rank one, two or three. Unlike the line reads they
	/// report no numBytesPerSamp, so the caller must already know how many elements form one sample
	/// before laying out the array.
	/// </summary>
	void WriteDigitalLines1DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[] writeArray, out int sampsPerChanWritten);

	void WriteDigitalLines2DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[,] writeArray, out int sampsPerChanWritten);

	void WriteDigitalLines3DBool(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, bool[,,] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// Writes DigitalState waveforms; bytesPerChanArray precedes the out count here, the opposite
	/// of where the digital waveform reads put it.
	/// </summary>
	void InternalWriteDigitalWaveform2DDigitalState(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, DigitalState[,] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten);

	/// <summary>
	/// Three-dimensional form of the digital waveform write, with the same parameter order as the
	/// 2D form.
	/// </summary>
	void InternalWriteDigitalWaveform3DDigitalState(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, DigitalState[,,] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten);

	/// <summary>
	/// channelNames is a single string, so several channels are passed as one formatted list rather
	/// than as an array.
	/// </summary>
	void AddGlobalChansToTask(string channelNames);

	/// <summary>
	/// StartTask and StopTask take no arguments; TaskControl below accepts a TaskMode value, giving
	/// one entry point that can express other state changes as well.
	/// </summary>
	void StartTask();

	void StopTask();

	/// <summary>
	/// Returns nothing, so the call itself does not tell whether the task finished or the wait ran
	/// out; a caller that needs to know can follow it with IsTaskDone or GetTaskComplete.
	/// </summary>
	void WaitUntilTaskDone(double timeToWait);

	/// <summary>
	/// The two WaitForValidTimestamp overloads differ only in the type of the out parameter. C#
	/// cannot choose between them for an argument written as out var, so callers must declare the
	/// variable explicitly as PrecisionDateTime or DateTime. A DateTime resolves to 100-nanosecond
	/// ticks, which bounds how fine a timestamp the second overload can carry.
	/// </summary>
	void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out PrecisionDateTime timestamp);

	void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out DateTime timestamp);

	/// <summary>
	/// Reports completion as an int rather than a bool, so callers test it against zero.
	/// </summary>
	void IsTaskDone(out int isTaskDone);

	void TaskControl(TaskMode action);

	/// <summary>
	/// The index and the count from GetTaskNumChans are both uint, so a loop over channel names can
	/// stay in uint without casts. GetNthTaskDevice and GetNthTaskReadChannel follow the same
	/// index-and-out-string pattern.
	/// </summary>
	void GetNthTaskChannel(uint index, out string buffer);

	void GetNthTaskDevice(uint index, out string buffer);

	/// <summary>
	/// nSamples and options are uint and the callback is paired with an opaque callbackData pointer
	/// that is handed along unchanged. Since an IntPtr carries no lifetime, whatever callbackData
	/// refers to must outlive every invocation of the callback, not just this registration call.
	/// </summary>
	void RegisterEveryNSamplesEvent(EveryNSamplesEventType everyNsamplesEventType, uint nSamples, uint options, DAQmxEveryNSamplesEventCallbackPtr callbackFunction, IntPtr callbackData);

	/// <summary>
	/// Same registration shape as RegisterEveryNSamplesEvent without an event type or sample count.
	/// </summary>
	void RegisterDoneEvent(uint options, DAQmxDoneEventCallbackPtr callbackFunction, IntPtr callbackData);

	/// <summary>
	/// The signal is chosen by a Signal2 value; options, callback and callbackData follow the same
	/// pattern as the other two registration methods.
	/// </summary>
	void RegisterSignalEvent(Signal2 signalID, uint options, DAQmxSignalEventCallbackPtr callbackFunction, IntPtr callbackData);

	/// <summary>
	/// Most channel-creation methods open with physicalChannel and nameToAssignToChannel and many
	/// end with customScaleName, so that triple is the common skeleton. minVal and maxVal are
	/// doubles in the units given, and units here is VoltageUnits2 while the later
	/// GetAIVoltageUnits uses VoltageUnits1; these are distinct enum types, so a value cannot move
	/// between them without an explicit cast.
	/// </summary>
	void CreateAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName);

	/// <summary>
	/// Adds shuntResistorLoc and extShuntResistorVal between units and customScaleName; units is
	/// CurrentUnits2 while the later AI current accessors use CurrentUnits1.
	/// </summary>
	void CreateAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName);

	/// <summary>
	/// The RMS creators have exactly the same parameter lists as the plain voltage and current
	/// creators, so only the method name selects an RMS channel and swapping one call for the other
	/// still compiles.
	/// </summary>
	void CreateAIVoltageRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName);

	void CreateAICurrentRMSChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName);

	/// <summary>
	/// Takes no terminalConfig and no customScaleName. The CJC source and CJC channel passed here
	/// can later be read through GetAIThrmcplCJCSrc and GetAIThrmcplCJCChan, but only a Get member
	/// is declared for those two, so this call and its TEDS form are the only places in this
	/// interface where they are chosen; cjcVal alone has a Set member later.
	/// </summary>
	void CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel);

	/// <summary>
	/// RTD creation supplies rtdType, resistanceConfig, a current excitation source and value, and
	/// r0; the per-channel accessors GetAIRTDType and GetAIRTDR0 can change the type and r0
	/// afterwards.
	/// </summary>
	void CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0);

	/// <summary>
	/// The thermistor creators take the a, b and c coefficients directly. The Iex form uses current
	/// excitation; the Vex form uses voltage excitation and adds r1. All four values later have
	/// matching accessors (GetAIThrmstrA, B, C and R1).
	/// </summary>
	void CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c);

	void CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1);

	/// <summary>
	/// Frequency measured from a voltage signal needs thresholdLevel and hysteresis, which later
	/// map onto GetAIFreqThreshVoltage and GetAIFreqHyst.
	/// </summary>
	void CreateAIFreqVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits units, double thresholdLevel, double hysteresis, string customScaleName);

	/// <summary>
	/// ResistanceUnits2 is used here, while the later resistance accessors use ResistanceUnits1, so
	/// a units value read back has a different enum type from the one passed in.
	/// </summary>
	void CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	/// <summary>
	/// Takes the largest set of strain parameters: bridge type, voltage excitation, gage factor,
	/// initial bridge voltage, nominal gage resistance, Poisson ratio and lead-wire resistance.
	/// Several of these reappear as accessors, such as GetAIStrainGageGageFactor and
	/// GetAIBridgeInitialVoltage.
	/// </summary>
	void CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName);

	/// <summary>
	/// Unlike the plain strain creator this has no units, initialBridgeVoltage or customScaleName,
	/// and takes rosetteMeasTypes as an array. The rosette type given here can be read back later
	/// but is never set again, because only GetAIRosetteStrainGageRosetteType is declared.
	/// </summary>
	void CreateAIRosetteStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainGageRosetteType rosetteType, double gageOrientation, StrainGageRosetteMeasurementType[] rosetteMeasTypes, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double nominalGageResistance, double poissonRatio, double leadWireResistance);

	/// <summary>
	/// Two-point linear scaling defines a line through (firstElectricalVal, firstPhysicalVal) and
	/// (secondElectricalVal, secondPhysicalVal). Example: points (0, 0) and (2.0, 500) give 250
	/// physical units per electrical unit, so an electrical reading of 1.2 maps to 300. The two
	/// electrical values must differ or the slope is undefined.
	/// </summary>
	void CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

	/// <summary>
	/// The table form passes electricalVals and physicalVals as two separate arrays, so entry i of
	/// one must correspond to entry i of the other and both arrays need the same length.
	/// </summary>
	void CreateAIForceBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName);

	/// <summary>
	/// The polynomial form takes forwardCoeffs and reverseCoeffs, one coefficient array for each
	/// direction of conversion between electrical and physical values.
	/// </summary>
	void CreateAIForceBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName);

	/// <summary>
	/// The pressure bridge creators repeat the force bridge signatures exactly except for the
	/// PressureUnits type, so a change to one family's parameters usually has to be made to all
	/// three families.
	/// </summary>
	void CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

	void CreateAIPressureBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName);

	void CreateAIPressureBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName);

	/// <summary>
	/// The torque bridge creators repeat the force and pressure shapes with TorqueUnits; the three
	/// families together give nine methods that differ in units type and scaling style only.
	/// </summary>
	void CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

	void CreateAITorqueBridgeTableChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] electricalVals, BridgeElectricalUnits electricalUnits, double[] physicalVals, BridgePhysicalUnits physicalUnits, string customScaleName);

	void CreateAITorqueBridgePolynomialChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double[] forwardCoeffs, double[] reverseCoeffs, BridgeElectricalUnits electricalUnits, BridgePhysicalUnits physicalUnits, string customScaleName);

	/// <summary>
	/// The generic bridge creator has no scaling points or coefficients; its units are BridgeUnits
	/// and scaling is limited to what customScaleName supplies.
	/// </summary>
	void CreateAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, BridgeUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, string customScaleName);

	/// <summary>
	/// useExcitForScaling is an int, like the other on/off arguments in this interface, and sits
	/// just before customScaleName.
	/// </summary>
	void CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName);

	/// <summary>
	/// Takes only the channel names and TemperatureUnits; CreateAIDeviceTempChan further down has
	/// the identical signature.
	/// </summary>
	void CreateAITempBuiltInSensorChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units);

	/// <summary>
	/// The IEPE-style creators (acceleration, velocity, force) share one shape: terminal
	/// configuration, range, units, sensitivity with its own units enum, and a current excitation
	/// source and value. Only the enum types tell them apart.
	/// </summary>
	void CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	void CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	void CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	/// <summary>
	/// The microphone creator takes no minVal or maxVal; its range is expressed through
	/// micSensitivity and maxSndPressLevel instead.
	/// </summary>
	void CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	/// <summary>
	/// The charge creator carries only the common fields plus ChargeUnits and has no excitation
	/// parameters.
	/// </summary>
	void CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName);

	/// <summary>
	/// Charge-mode acceleration has a sensitivity and sensitivity units but no excitation, unlike
	/// CreateAIAccelChan.
	/// </summary>
	void CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName);

	/// <summary>
	/// The 4-wire DC voltage accelerometer uses voltage excitation and useExcitForScaling, and
	/// shares AccelUnits2 and AccelSensitivityUnits1 with CreateAIAccelChan.
	/// </summary>
	void CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName);

	/// <summary>
	/// The LVDT creator adds voltageExcitFreq and a parameter called ACExcitWireMode that has the
	/// same name as its type, which C# permits; inside the implementation that identifier refers to
	/// the parameter.
	/// </summary>
	void CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

	/// <summary>
	/// The RVDT creator matches the LVDT shape but uses AngleUnits1 and RVDTSensitivityUnits1.
	/// </summary>
	void CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

	/// <summary>
	/// The eddy-current probe creator has sensitivity and sensitivity units but no excitation
	/// parameters.
	/// </summary>
	void CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName);

	void CreateAIDeviceTempChan(string physicalChannel, string nameToAssignToChannel, TemperatureUnits units);

	/// <summary>
	/// The TEDS creators take TEDSUnits, or a specific units type, and drop the parameters that
	/// describe the sensor itself compared with their plain counterparts; the voltage form keeps
	/// terminal configuration, range and customScaleName.
	/// </summary>
	void CreateTEDSAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, string customScaleName);

	/// <summary>
	/// The TEDS current creator still takes the shunt location and external shunt value.
	/// </summary>
	void CreateTEDSAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName);

	/// <summary>
	/// The TEDS thermocouple creator has no thermocoupleType argument but keeps cjcSource, cjcVal
	/// and cjcChannel.
	/// </summary>
	void CreateTEDSAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, CJCSource1 cjcSource, double cjcVal, string cjcChannel);

	/// <summary>
	/// The TEDS RTD creator drops rtdType and r0 and keeps the resistance configuration and current
	/// excitation.
	/// </summary>
	void CreateTEDSAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

	/// <summary>
	/// The TEDS thermistor creators drop the a, b and c coefficients; the Vex form still takes r1.
	/// </summary>
	void CreateTEDSAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal);

	void CreateTEDSAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double r1);

	void CreateTEDSAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	/// <summary>
	/// The TEDS strain creator drops bridge type, gage factor, nominal resistance and Poisson ratio
	/// but keeps initialBridgeVoltage and leadWireResistance.
	/// </summary>
	void CreateTEDSAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double initialBridgeVoltage, double leadWireResistance, string customScaleName);

	/// <summary>
	/// The TEDS force, pressure and torque bridge creators take only range, units, voltage
	/// excitation and a custom scale, with no bridge configuration, nominal resistance or scaling
	/// points.
	/// </summary>
	void CreateTEDSAIForceBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

	void CreateTEDSAIPressureBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

	void CreateTEDSAITorqueBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

	/// <summary>
	/// The generic TEDS bridge creator uses TEDSUnits rather than BridgeUnits.
	/// </summary>
	void CreateTEDSAIBridgeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

	void CreateTEDSAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, TEDSUnits units, ExcitationSource voltageExcitSource, double voltageExcitVal, string customScaleName);

	/// <summary>
	/// The TEDS acceleration, force-IEPE and microphone creators drop sensitivity; the microphone
	/// form keeps maxSndPressLevel.
	/// </summary>
	void CreateTEDSAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	void CreateTEDSAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	void CreateTEDSAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

	/// <summary>
	/// The TEDS LVDT and RVDT creators drop sensitivity and its units but keep excitation frequency
	/// and wire mode.
	/// </summary>
	void CreateTEDSAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

	void CreateTEDSAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode ACExcitWireMode, string customScaleName);

	/// <summary>
	/// The analog output creators take no terminal configuration; the output terminal configuration
	/// is reachable later through GetAOTermCfg.
	/// </summary>
	void CreateAOVoltageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, VoltageUnits2 units, string customScaleName);

	void CreateAOCurrentChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, CurrentUnits2 units, string customScaleName);

	/// <summary>
	/// The function generator creator sets type, frequency, amplitude and offset only; start phase,
	/// square duty cycle and modulation are reachable only through the AO function generator
	/// accessors further down.
	/// </summary>
	void CreateAOFuncGenChan(string physicalChannel, string nameToAssignToChannel, FuncGenType type, double freq, double amplitude, double offset);

	/// <summary>
	/// The digital creators take a lines string and a LineGrouping and have no range, units or
	/// custom scale.
	/// </summary>
	void CreateDIChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping);

	void CreateDOChan(string lines, string nameToAssignToLines, LineGrouping lineGrouping);

	/// <summary>
	/// The frequency and period counter creators share measMethod, measTime and a uint divisor.
	/// Example: with measTime 0.01 s, a 1 kHz signal completes 10 cycles within the measurement
	/// window.
	/// </summary>
	void CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName);

	void CreateCIPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName);

	/// <summary>
	/// initialCount is uint, matching GetCICountEdgesInitialCnt, so any value that accessor accepts
	/// can also be given at creation.
	/// </summary>
	void CreateCICountEdgesChan(string counter, string nameToAssignToChannel, Edge1 edge, uint initialCount, CountDirection1 countDirection);

	/// <summary>
	/// The duty-cycle creator takes minFreq and maxFreq in place of minVal and maxVal and has no
	/// units argument.
	/// </summary>
	void CreateCIDutyCycleChan(string counter, string nameToAssignToChannel, double minFreq, double maxFreq, Edge1 edge, string customScaleName);

	/// <summary>
	/// The pulse-width, semi-period and two-edge separation creators all use TimeUnits3; pulse
	/// width adds a starting edge and two-edge separation takes a first and second edge.
	/// </summary>
	void CreateCIPulseWidthChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, string customScaleName);

	void CreateCISemiPeriodChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, string customScaleName);

	void CreateCITwoEdgeSepChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 firstEdge, Edge1 secondEdge, string customScaleName);

	/// <summary>
	/// The pulse-measurement creators have no customScaleName; the ticks form places sourceTerminal
	/// before minVal and maxVal and has no units.
	/// </summary>
	void CreateCIPulseChanFreq(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits2 units);

	void CreateCIPulseChanTime(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits2 units);

	void CreateCIPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, double minVal, double maxVal);

	/// <summary>
	/// The linear encoder creator takes ZidxEnable as an int together with ZidxVal and ZidxPhase,
	/// plus distPerPulse and initialPos as doubles.
	/// </summary>
	void CreateCILinEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, string customScaleName);

	/// <summary>
	/// pulsesPerRev is a uint while initialAngle is a double. Example: with 1,024 pulses per
	/// revolution and units in degrees, one pulse spans 360 / 1,024 ≈ 0.352 degrees.
	/// </summary>
	void CreateCIAngEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int ZidxEnable, double ZidxVal, EncoderZIndexPhase1 ZidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, string customScaleName);

	/// <summary>
	/// The velocity creators carry a decoding type plus distPerPulse (linear) or pulsesPerRev
	/// (angular), with range limits and a custom scale.
	/// </summary>
	void CreateCILinVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, string customScaleName);

	void CreateCIAngVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, string customScaleName);

	/// <summary>
	/// The GPS timestamp creator takes TimeUnits and a GpsSignalType1 sync method, with no range
	/// limits.
	/// </summary>
	void CreateCIGPSTimestampChan(string counter, string nameToAssignToChannel, TimeUnits units, GpsSignalType1 syncMethod, string customScaleName);

	/// <summary>
	/// Frequency-defined pulses take freq and dutyCycle. Example: freq 1000 with dutyCycle 0.25
	/// gives a 1 ms period, 0.25 ms high and 0.75 ms low, the same pulse CreateCOPulseChanTime
	/// would produce with highTime 0.00025 and lowTime 0.00075.
	/// </summary>
	void CreateCOPulseChanFreq(string counter, string nameToAssignToChannel, FrequencyUnits2 units, Level1 idleState, double initialDelay, double freq, double dutyCycle);

	/// <summary>
	/// Time-defined pulses give lowTime and highTime directly in TimeUnits2.
	/// </summary>
	void CreateCOPulseChanTime(string counter, string nameToAssignToChannel, TimeUnits2 units, Level1 idleState, double initialDelay, double lowTime, double highTime);

	/// <summary>
	/// initialDelay, lowTicks and highTicks are int here, while GetCOPulseHighTicks,
	/// GetCOPulseLowTicks and GetCOPulseTicksInitialDelay use uint, so tick counts above
	/// 2,147,483,647 can be set through the accessors but not passed to this creator.
	/// </summary>
	void CreateCOPulseChanTicks(string counter, string nameToAssignToChannel, string sourceTerminal, Level1 idleState, int initialDelay, int lowTicks, int highTicks);

	/// <summary>
	/// outputEnable is an int flag, like the other on/off values in this interface.
	/// </summary>
	void CreateAIPowerChan(string physicalChannel, string nameToAssignToChannel, double voltageSetpoint, double currentSetpoint, int outputEnable);

	/// <summary>
	/// Calibration and expiration dates travel as five separate uint parts, year through minute,
	/// with no seconds field, so they resolve only to the minute. A Get and a Set exist for both
	/// dates, with no Reset.
	/// </summary>
	void GetAIChanCalCalDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute);

	void SetAIChanCalCalDate(string channelName, uint year, uint month, uint day, uint hour, uint minute);

	void GetAIChanCalExpDate(string channelName, out uint year, out uint month, out uint day, out uint hour, out uint minute);

	void SetAIChanCalExpDate(string channelName, uint year, uint month, uint day, uint hour, uint minute);

	/// <summary>
	/// The generic reset takes a raw int attribute ID. Similar untyped resets exist for timing,
	/// trigger, read, write, exported-signal, buffer, switch-scan, real-time and watchdog
	/// attributes, and nothing at compile time checks that an ID belongs to the category of the
	/// method it is passed to.
	/// </summary>
	void ResetChanAttribute(string channel, int attribute);

	/// <summary>
	/// activeEdge is typed Edge here, while the sample clock accessors further down use Edge1; the
	/// two are distinct types, so a value read from GetSampClkActiveEdge cannot be passed back here
	/// without an explicit cast. sampsPerChan is a ulong, matching GetSampQuantSampPerChan.
	/// </summary>
	void CfgSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan);

	/// <summary>
	/// Handshaking timing needs only a sample mode and a per-channel sample count.
	/// </summary>
	void CfgHandshakingTiming(AcquisitionType sampleMode, ulong sampsPerChan);

	/// <summary>
	/// The burst handshaking import form names a source clock and an active edge, the export form
	/// names an output terminal and a pulse polarity; both share sampleClkRate, pauseWhen and
	/// readyEventActiveLevel.
	/// </summary>
	void CfgBurstHandshakingTimingImportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkSrc, Edge1 sampleClkActiveEdge, Level1 pauseWhen, Polarity2 readyEventActiveLevel);

	void CfgBurstHandshakingTimingExportClock(AcquisitionType sampleMode, ulong sampsPerChan, double sampleClkRate, string sampleClkOutpTerm, Polarity2 sampleClkPulsePolarity, Level1 pauseWhen, Polarity2 readyEventActiveLevel);

	/// <summary>
	/// The rising-edge and falling-edge channels are separate strings, so a line can be watched for
	/// one edge direction or both.
	/// </summary>
	void CfgChangeDetectionTiming(string risingEdgeChan, string fallingEdgeChan, AcquisitionType sampleMode, ulong sampsPerChan);

	void CfgImplicitTiming(AcquisitionType sampleMode, ulong sampsPerChan);

	/// <summary>
	/// Has exactly the same signature as CfgSampClkTiming, so only the method name distinguishes
	/// pipelined timing and swapping the two still compiles.
	/// </summary>
	void CfgPipelinedSampClkTiming(string source, double rate, Edge activeEdge, AcquisitionType sampleMode, ulong sampsPerChan);

	/// <summary>
	/// The Ex form adds a deviceNames string so a timing reset can be limited to named devices.
	/// </summary>
	void ResetTimingAttribute(int attribute);

	void ResetTimingAttributeEx(string deviceNames, int attribute);

	void DisableStartTrig();

	/// <summary>
	/// The digital edge start trigger takes an Edge1 value, the same enum type the later
	/// DigEdgeStartTrigEdge accessors use.
	/// </summary>
	void CfgDigEdgeStartTrig(string triggerSource, Edge1 triggerEdge);

	void CfgAnlgEdgeStartTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel);

	/// <summary>
	/// triggerSources is one string while trigCfgs is an array, so the array's entries must line up
	/// one by one with the sources listed in the string.
	/// </summary>
	void CfgAnlgMultiEdgeStartTrig(string triggerSources, EdgeConfiguration[] trigCfgs);

	void CfgAnlgWindowStartTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom);

	/// <summary>
	/// CfgTimeStartTrig is overloaded on an input parameter, unlike WaitForValidTimestamp, so the
	/// compile-time type of the argument selects the overload and no ambiguity arises.
	/// </summary>
	void CfgTimeStartTrig(PrecisionDateTime when, Timescale2 timescale);

	void CfgTimeStartTrig(DateTime when, Timescale2 timescale);

	/// <summary>
	/// The digital pattern start trigger passes its pattern as a string alongside a
	/// DigitalPatternCondition1.
	/// </summary>
	void CfgDigPatternStartTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen);

	/// <summary>
	/// The reference trigger configurators mirror the start trigger ones with a uint
	/// pretriggerSamples appended; the multi-edge form here is the Ex variant, while the start
	/// trigger one has no suffix.
	/// </summary>
	void DisableRefTrig();

	void CfgDigEdgeRefTrig(string triggerSource, Edge1 triggerEdge, uint pretriggerSamples);

	void CfgAnlgEdgeRefTrig(string triggerSource, Slope1 triggerSlope, double triggerLevel, uint pretriggerSamples);

	void CfgAnlgMultiEdgeRefTrigEx(string triggerSources, EdgeConfiguration[] trigCfgs, uint pretriggerSamples);

	void CfgAnlgWindowRefTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, uint pretriggerSamples);

	void CfgDigPatternRefTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen, uint pretriggerSamples);

	void ResetTrigAttribute(int attribute);

	/// <summary>
	/// In a one-dimensional read every channel shares one flat array and fillMode decides how their
	/// samples are ordered. Example: 2 channels with numSampsPerChan 100 need at least 200
	/// elements, and sampsPerChanRead counts per channel, so 100 returned means 200 elements
	/// filled.
	/// </summary>
	void ReadAnalogF64(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// Scalar reads take only a timeout and return a single value through the out parameter, so
	/// they need no array or count.
	/// </summary>
	void ReadAnalogScalarF64(double timeout, out double value);

	/// <summary>
	/// The one-dimensional binary reads mirror the 2D ones for short, ushort, int and uint.
	/// </summary>
	void ReadBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead);

	void ReadBinaryU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead);

	void ReadBinaryI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead);

	void ReadBinaryU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The unsigned one-dimensional digital reads; note that byte, ushort and uint here pair with
	/// sbyte, short and int in the 1D forms declared near the top.
	/// </summary>
	void ReadDigitalU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead);

	void ReadDigitalU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead);

	void ReadDigitalU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The digital scalar read returns a uint, independent of the port width the task uses.
	/// </summary>
	void ReadDigitalScalarU32(double timeout, out uint value);

	/// <summary>
	/// Line data comes back as bytes, and numBytesPerSamp tells how many bytes make up one sample.
	/// Example: with sampsPerChanRead 10 on one channel and numBytesPerSamp 8, the first 80 bytes
	/// hold data.
	/// </summary>
	void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp);

	/// <summary>
	/// These two counter reads take no FillMode; the Ex forms two members down add one, so a caller
	/// that needs an explicit layout has to use those.
	/// </summary>
	void ReadCounterF64(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead);

	void ReadCounterU32(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead);

	void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead);

	void ReadCounterU32Ex(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The counter scalar reads come in double and uint forms.
	/// </summary>
	void ReadCounterScalarF64(double timeout, out double value);

	void ReadCounterScalarU32(double timeout, out uint value);

	/// <summary>
	/// The power reads fill arrays of measurement values, scaled or unscaled, rather than plain
	/// numbers.
	/// </summary>
	void ReadPowerF64(int numSampsPerChan, double timeout, FillMode fillMode, AIPowerMeasurement[] value, out int sampsPerChanRead);

	void ReadPowerBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, AIUnscaledPowerMeasurement[] value, out int sampsPerChanRead);

	/// <summary>
	/// Returns a single power measurement value through the out parameter.
	/// </summary>
	void ReadPowerScalarF64(double timeout, out AIPowerMeasurement value);

	/// <summary>
	/// The third parameter is named interleaved but typed FillMode, so it selects a layout value
	/// rather than a yes/no choice.
	/// </summary>
	void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out int sampsPerChanRead);

	void ReadCtrTime(int numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out int sampsPerChanRead);

	void ReadCtrTicks(int numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out int sampsPerChanRead);

	/// <summary>
	/// The counter-output scalar reads return one CtrFreq, CtrTime or CtrTick value each.
	/// </summary>
	void ReadCtrFreqScalar(double timeout, out CtrFreq value);

	void ReadCtrTimeScalar(double timeout, out CtrTime value);

	void ReadCtrTicksScalar(double timeout, out CtrTick value);

	/// <summary>
	/// The raw read has no FillMode and reports sampsRead rather than a per-channel count. Bytes
	/// used are sampsRead × numBytesPerSamp; example: 250 samples at 4 bytes each fill the first
	/// 1,000 bytes.
	/// </summary>
	void ReadRaw(int numSampsPerChan, double timeout, byte[] readArray, out int sampsRead, out int numBytesPerSamp);

	/// <summary>
	/// Enumerates the channels selected for reading, using the same index-and-string pattern as
	/// GetNthTaskChannel.
	/// </summary>
	void GetNthTaskReadChannel(uint index, out string buffer);

	void ResetReadAttribute(int attribute);

	/// <summary>
	/// Sets path, mode, group name and operation in one call; the same four settings are also
	/// exposed individually through the Logging accessors further down, and StartNewFile takes only
	/// a new path.
	/// </summary>
	void ConfigureLogging(string filePath, LoggingMode loggingMode, string groupName, LoggingOperation operation);

	void StartNewFile(string filePath);

	/// <summary>
	/// The one-dimensional writes mirror the 1D reads: all channels share one flat array ordered by
	/// dataLayout, and sampsPerChanWritten counts per channel.
	/// </summary>
	void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// Scalar writes take autoStart, timeout and the value, and return no count.
	/// </summary>
	void WriteAnalogScalarF64(int autoStart, double timeout, double value);

	void WriteBinaryI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten);

	void WriteBinaryU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten);

	void WriteBinaryI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten);

	void WriteBinaryU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The unsigned one-dimensional digital writes pair with the signed 1D forms declared near the
	/// top.
	/// </summary>
	void WriteDigitalU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten);

	void WriteDigitalU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten);

	void WriteDigitalU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten);

	void WriteDigitalScalarU32(int autoStart, double timeout, uint value);

	/// <summary>
	/// Writes line data from a byte array; unlike ReadDigitalLines it gives no bytes-per-sample
	/// information back.
	/// </summary>
	void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten);

	/// <summary>
	/// The counter-output writes name their out count numSampsPerChanWritten, but it plays the same
	/// role as sampsPerChanWritten elsewhere.
	/// </summary>
	void WriteCtrFreq(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrFreq[] value, out int numSampsPerChanWritten);

	/// <summary>
	/// Scalar counter writes take one CtrFreq, CtrTime or CtrTick value and return no count.
	/// </summary>
	void WriteCtrFreqScalar(int autoStart, double timeout, CtrFreq value);

	void WriteCtrTime(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTime[] value, out int numSampsPerChanWritten);

	void WriteCtrTimeScalar(int autoStart, double timeout, CtrTime value);

	void WriteCtrTicks(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTick[] value, out int numSampsPerChanWritten);

	void WriteCtrTicksScalar(int autoStart, double timeout, CtrTick value);

	/// <summary>
	/// The raw write takes numSamps rather than a per-channel count and has no dataLayout, although
	/// its out parameter is named sampsPerChanWritten.
	/// </summary>
	void WriteRaw(int numSamps, int autoStart, double timeout, byte[] writeArray, out int sampsPerChanWritten);

	void ResetWriteAttribute(int attribute);

	/// <summary>
	/// ExportSignal routes a signal chosen by an ExportSignal value to a terminal named by string;
	/// the Exported* accessors further down expose the same routes property by property.
	/// </summary>
	void ExportSignal(ExportSignal signalID, string outputTerminal);

	void ResetExportedSignalAttribute(int attribute);

	/// <summary>
	/// The buffer configurators take uint sizes, the same width as Get/SetBufInputBufSize and
	/// Get/SetBufOutputBufSize.
	/// </summary>
	void CfgInputBuffer(uint numSampsPerChan);

	void CfgOutputBuffer(uint numSampsPerChan);

	/// <summary>
	/// Returns the value boxed as object, so the caller has to cast or unbox it; unboxing to the
	/// wrong value type throws InvalidCastException. GetSwitchScanAttribute follows the same
	/// pattern.
	/// </summary>
	void GetBufferAttribute(int attribute, out object value);

	void ResetBufferAttribute(int attribute);

	void GetSwitchScanAttribute(int attribute, out object value);

	void ResetSwitchScanAttribute(int attribute);

	/// <summary>
	/// The advance trigger is configured with a digital edge only, and its accessors later cover
	/// just source, edge and filter enable.
	/// </summary>
	void DisableAdvTrig();

	void CfgDigEdgeAdvTrig(string triggerSource, Edge1 triggerEdge);

	void SendSoftwareTrigger(SoftwareTrigger triggerID);

	/// <summary>
	/// ControlWatchdogTask takes a WDTTaskAction value.
	/// </summary>
	void ControlWatchdogTask(WDTTaskAction action);

	/// <summary>
	/// The AO form takes an array of AOExpirState values, while the CO and DO forms take plain int
	/// arrays, so those expiration states are passed as numbers rather than typed values.
	/// </summary>
	void CfgWatchdogAOExpirStates(string channelNames, AOExpirState[] value);

	void CfgWatchdogCOExpirStates(string channelNames, int[] expirStateArray);

	void CfgWatchdogDOExpirStates(string channelNames, int[] expirStateArray);

	void ResetWatchdogAttribute(string lines, int attribute);

	/// <summary>
	/// The offset-nulling calibration without the Ex suffix has no skipUnsupportedChannels flag;
	/// the Ex form and the other calibrations take that flag as an int.
	/// </summary>
	void PerformBridgeOffsetNullingCal(string channel);

	void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels);

	void PerformThrmcplLeadOffsetNullingCal(string channel, int skipUnsupportedChannels);

	/// <summary>
	/// The strain shunt calibration takes the shunt value and location; the Ex form adds a resistor
	/// selection and a shunt source.
	/// </summary>
	void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels);

	void PerformStrainShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels);

	/// <summary>
	/// The bridge shunt calibration adds bridgeResistance to the strain shunt arguments, and its Ex
	/// form adds the same selection and source arguments.
	/// </summary>
	void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels);

	void PerformBridgeShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels);

	/// <summary>
	/// Lateness comes back as an int flag, so callers test isLate against zero.
	/// </summary>
	void WaitForNextSampleClock(double timeout, out int isLate);

	void ResetRealTimeAttribute(int attribute);

	/// <summary>
	/// SaveTask and SaveGlobalChan take an author string and uint options; InternalSaveTaskToString
	/// near the end returns the saved form as text instead.
	/// </summary>
	void SaveTask(string saveAs, string author, uint options);

	void SaveGlobalChan(string channelName, string saveAs, string author, uint options);

	/// <summary>
	/// The input onboard buffer size has only a Get member, so it is read-only through this
	/// interface, while the output onboard size has Get, Set and Reset.
	/// </summary>
	void GetBufInputBufSize(out uint data);

	void SetBufInputBufSize(uint data);

	void ResetBufInputBufSize();

	void GetBufInputOnbrdBufSize(out uint data);

	void GetBufOutputBufSize(out uint data);

	void SetBufOutputBufSize(uint data);

	void ResetBufOutputBufSize();

	void GetBufOutputOnbrdBufSize(out uint data);

	void SetBufOutputOnbrdBufSize(uint data);

	void ResetBufOutputOnbrdBufSize();

	/// <summary>
	/// From here the channel accessors follow one pattern: Get(channel, out T), Set(channel, T) and
	/// Reset(channel), with the same T across the trio. channel is a string selecting which
	/// channels are affected. Reset takes no value. Where only a Get member is declared, the
	/// property is read-only through this interface.
	/// </summary>
	void GetAIMax(string channel, out double data);

	void SetAIMax(string channel, double data);

	void ResetAIMax(string channel);

	void GetAIMin(string channel, out double data);

	void SetAIMin(string channel, double data);

	void ResetAIMin(string channel);

	/// <summary>
	/// The custom scale name is a string property, the same name the creation methods accept as
	/// customScaleName.
	/// </summary>
	void GetAICustomScaleName(string channel, out string data);

	void SetAICustomScaleName(string channel, string data);

	void ResetAICustomScaleName(string channel);

	/// <summary>
	/// Measurement type has only a Get member, so it is fixed by whichever creation method made the
	/// channel.
	/// </summary>
	void GetAIMeasType(string channel, out AIMeasurementType data);

	/// <summary>
	/// These accessors use VoltageUnits1, while CreateAIVoltageChan uses VoltageUnits2; converting
	/// between the two enum types needs an explicit cast.
	/// </summary>
	void GetAIVoltageUnits(string channel, out VoltageUnits1 data);

	void SetAIVoltageUnits(string channel, VoltageUnits1 data);

	void ResetAIVoltageUnits(string channel);

	/// <summary>
	/// The dB reference is a plain double and has its own Get, Set and Reset.
	/// </summary>
	void GetAIVoltagedBRef(string channel, out double data);

	void SetAIVoltagedBRef(string channel, double data);

	void ResetAIVoltagedBRef(string channel);

	/// <summary>
	/// The AC RMS voltage units accessors use the same VoltageUnits1 type as the plain voltage
	/// units accessors.
	/// </summary>
	void GetAIVoltageACRMSUnits(string channel, out VoltageUnits1 data);

	void SetAIVoltageACRMSUnits(string channel, VoltageUnits1 data);

	void ResetAIVoltageACRMSUnits(string channel);

	/// <summary>
	/// These accessors use TemperatureUnits1, while the creation methods take TemperatureUnits, so
	/// the type read back differs from the one passed in.
	/// </summary>
	void GetAITempUnits(string channel, out TemperatureUnits1 data);

	void SetAITempUnits(string channel, TemperatureUnits1 data);

	void ResetAITempUnits(string channel);

	/// <summary>
	/// ThermocoupleType1 matches the type CreateAIThrmcplChan accepts, so a value read back can be
	/// passed straight to a new channel.
	/// </summary>
	void GetAIThrmcplType(string channel, out ThermocoupleType1 data);

	void SetAIThrmcplType(string channel, ThermocoupleType1 data);

	void ResetAIThrmcplType(string channel);

	/// <summary>
	/// The thermocouple scale type uses ScaleType2, a different enum from the ScaleType3 and
	/// ScaleType4 used for channel calibration and bridge scaling.
	/// </summary>
	void GetAIThrmcplScaleType(string channel, out ScaleType2 data);

	void SetAIThrmcplScaleType(string channel, ScaleType2 data);

	void ResetAIThrmcplScaleType(string channel);

	/// <summary>
	/// CJC source has only a Get member; it can be chosen only through the thermocouple creation
	/// methods.
	/// </summary>
	void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data);

	/// <summary>
	/// CJC value has Get, Set and Reset, unlike the CJC source and channel around it.
	/// </summary>
	void GetAIThrmcplCJCVal(string channel, out double data);

	void SetAIThrmcplCJCVal(string channel, double data);

	void ResetAIThrmcplCJCVal(string channel);

	/// <summary>
	/// CJC channel has only a Get member, like the CJC source.
	/// </summary>
	void GetAIThrmcplCJCChan(string channel, out string data);

	/// <summary>
	/// RTD type and R0 can be changed after creation; the A, B and C accessors that follow have no
	/// creation parameter at all, so they are set only here.
	/// </summary>
	void GetAIRTDType(string channel, out RTDType1 data);

	void SetAIRTDType(string channel, RTDType1 data);

	void ResetAIRTDType(string channel);

	/// <summary>
	/// R0 is a double resistance value, the same one passed as r0 to CreateAIRTDChan.
	/// </summary>
	void GetAIRTDR0(string channel, out double data);

	void SetAIRTDR0(string channel, double data);

	void ResetAIRTDR0(string channel);

	/// <summary>
	/// The RTD A, B and C coefficients have their own accessor trios.
	/// </summary>
	void GetAIRTDA(string channel, out double data);

	void SetAIRTDA(string channel, double data);

	void ResetAIRTDA(string channel);

	void GetAIRTDB(string channel, out double data);

	void SetAIRTDB(string channel, double data);

	void ResetAIRTDB(string channel);

	void GetAIRTDC(string channel, out double data);

	void SetAIRTDC(string channel, double data);

	void ResetAIRTDC(string channel);

	/// <summary>
	/// The thermistor A, B, C and R1 accessors match the a, b, c and r1 parameters of the
	/// thermistor creation methods.
	/// </summary>
	void GetAIThrmstrA(string channel, out double data);

	void SetAIThrmstrA(string channel, double data);

	void ResetAIThrmstrA(string channel);

	void GetAIThrmstrB(string channel, out double data);

	void SetAIThrmstrB(string channel, double data);

	void ResetAIThrmstrB(string channel);

	void GetAIThrmstrC(string channel, out double data);

	void SetAIThrmstrC(string channel, double data);

	void ResetAIThrmstrC(string channel);

	void GetAIThrmstrR1(string channel, out double data);

	void SetAIThrmstrR1(string channel, double data);

	void ResetAIThrmstrR1(string channel);

	/// <summary>
	/// A Get/Set/Reset trio for an int flag.
	/// </summary>
	void GetAIForceReadFromChan(string channel, out int data);

	void SetAIForceReadFromChan(string channel, int data);

	void ResetAIForceReadFromChan(string channel);

	/// <summary>
	/// These use CurrentUnits1, while the current creation methods take CurrentUnits2.
	/// </summary>
	void GetAICurrentUnits(string channel, out CurrentUnits1 data);

	void SetAICurrentUnits(string channel, CurrentUnits1 data);

	void ResetAICurrentUnits(string channel);

	/// <summary>
	/// The AC RMS current units use the same CurrentUnits1 type.
	/// </summary>
	void GetAICurrentACRMSUnits(string channel, out CurrentUnits1 data);

	void SetAICurrentACRMSUnits(string channel, CurrentUnits1 data);

	void ResetAICurrentACRMSUnits(string channel);

	/// <summary>
	/// StrainUnits1 is the same type CreateAIStrainGageChan takes, so values move between creation
	/// and these accessors without a cast.
	/// </summary>
	void GetAIStrainUnits(string channel, out StrainUnits1 data);

	void SetAIStrainUnits(string channel, StrainUnits1 data);

	void ResetAIStrainUnits(string channel);

	/// <summary>
	/// Another int flag with its own accessor trio, this one under the strain gage group.
	/// </summary>
	void GetAIStrainGageForceReadFromChan(string channel, out int data);

	void SetAIStrainGageForceReadFromChan(string channel, int data);

	void ResetAIStrainGageForceReadFromChan(string channel);

	/// <summary>
	/// The gage factor and Poisson ratio here correspond to the gageFactor and poissonRatio
	/// creation parameters.
	/// </summary>
	void GetAIStrainGageGageFactor(string channel, out double data);

	void SetAIStrainGageGageFactor(string channel, double data);

	void ResetAIStrainGageGageFactor(string channel);

	void GetAIStrainGagePoissonRatio(string channel, out double data);

	void SetAIStrainGagePoissonRatio(string channel, double data);

	void ResetAIStrainGagePoissonRatio(string channel);

	/// <summary>
	/// StrainGageBridgeType1 matches the strainConfig parameter type of the strain creation
	/// methods.
	/// </summary>
	void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data);

	void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data);

	void ResetAIStrainGageCfg(string channel);

	/// <summary>
	/// Rosette type has only a Get member; orientation and measurement type can still be changed.
	/// </summary>
	void GetAIRosetteStrainGageRosetteType(string channel, out StrainGageRosetteType data);

	void GetAIRosetteStrainGageOrientation(string channel, out double data);

	void SetAIRosetteStrainGageOrientation(string channel, double data);

	void ResetAIRosetteStrainGageOrientation(string channel);

	/// <summary>
	/// The list of strain channels is returned as one string and is read-only.
	/// </summary>
	void GetAIRosetteStrainGageStrainChans(string channel, out string data);

	void GetAIRosetteStrainGageRosetteMeasType(string channel, out StrainGageRosetteMeasurementType data);

	void SetAIRosetteStrainGageRosetteMeasType(string channel, StrainGageRosetteMeasurementType data);

	void ResetAIRosetteStrainGageRosetteMeasType(string channel);

	/// <summary>
	/// ResistanceUnits1 here versus ResistanceUnits2 in CreateAIResistanceChan.
	/// </summary>
	void GetAIResistanceUnits(string channel, out ResistanceUnits1 data);

	void SetAIResistanceUnits(string channel, ResistanceUnits1 data);

	void ResetAIResistanceUnits(string channel);

	/// <summary>
	/// Frequency units, threshold voltage and hysteresis correspond to the parameters of
	/// CreateAIFreqVoltageChan.
	/// </summary>
	void GetAIFreqUnits(string channel, out FrequencyUnits data);

	void SetAIFreqUnits(string channel, FrequencyUnits data);

	void ResetAIFreqUnits(string channel);

	void GetAIFreqThreshVoltage(string channel, out double data);

	void SetAIFreqThreshVoltage(string channel, double data);

	void ResetAIFreqThreshVoltage(string channel);

	void GetAIFreqHyst(string channel, out double data);

	void SetAIFreqHyst(string channel, double data);

	void ResetAIFreqHyst(string channel);

	/// <summary>
	/// The LVDT, RVDT and eddy-current accessors each expose units, sensitivity and sensitivity
	/// units with the same enum types their creation methods take.
	/// </summary>
	void GetAILVDTUnits(string channel, out LengthUnits2 data);

	void SetAILVDTUnits(string channel, LengthUnits2 data);

	void ResetAILVDTUnits(string channel);

	void GetAILVDTSensitivity(string channel, out double data);

	void SetAILVDTSensitivity(string channel, double data);

	void ResetAILVDTSensitivity(string channel);

	void GetAILVDTSensitivityUnits(string channel, out LVDTSensitivityUnits1 data);

	void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data);

	void ResetAILVDTSensitivityUnits(string channel);

	void GetAIRVDTUnits(string channel, out AngleUnits1 data);

	void SetAIRVDTUnits(string channel, AngleUnits1 data);

	void ResetAIRVDTUnits(string channel);

	void GetAIRVDTSensitivity(string channel, out double data);

	void SetAIRVDTSensitivity(string channel, double data);

	void ResetAIRVDTSensitivity(string channel);

	void GetAIRVDTSensitivityUnits(string channel, out RVDTSensitivityUnits1 data);

	void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data);

	void ResetAIRVDTSensitivityUnits(string channel);

	void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data);

	void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data);

	void ResetAIEddyCurrentProxProbeUnits(string channel);

	void GetAIEddyCurrentProxProbeSensitivity(string channel, out double data);

	void SetAIEddyCurrentProxProbeSensitivity(string channel, double data);

	void ResetAIEddyCurrentProxProbeSensitivity(string channel);

	void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data);

	void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data);

	void ResetAIEddyCurrentProxProbeSensitivityUnits(string channel);

	/// <summary>
	/// The power units and the calculated power voltage and current limits each have their own
	/// accessor trio.
	/// </summary>
	void GetAIPowerUnits(string channel, out PowerUnits data);

	void SetAIPowerUnits(string channel, PowerUnits data);

	void ResetAIPowerUnits(string channel);

	/// <summary>
	/// The minimum and maximum voltage and current are four independent doubles, each with its own
	/// trio.
	/// </summary>
	void GetAICalculatedPowerVoltageMax(string channel, out double data);

	void SetAICalculatedPowerVoltageMax(string channel, double data);

	void ResetAICalculatedPowerVoltageMax(string channel);

	void GetAICalculatedPowerVoltageMin(string channel, out double data);

	void SetAICalculatedPowerVoltageMin(string channel, double data);

	void ResetAICalculatedPowerVoltageMin(string channel);

	void GetAICalculatedPowerCurrentMax(string channel, out double data);

	void SetAICalculatedPowerCurrentMax(string channel, double data);

	void ResetAICalculatedPowerCurrentMax(string channel);

	void GetAICalculatedPowerCurrentMin(string channel, out double data);

	void SetAICalculatedPowerCurrentMin(string channel, double data);

	void ResetAICalculatedPowerCurrentMin(string channel);

	/// <summary>
	/// The sound pressure accessors expose the maximum level, units and dB reference; the
	/// microphone sensitivity has its own trio just after.
	/// </summary>
	void GetAISoundPressureMaxSoundPressureLvl(string channel, out double data);

	void SetAISoundPressureMaxSoundPressureLvl(string channel, double data);

	void ResetAISoundPressureMaxSoundPressureLvl(string channel);

	void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data);

	void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data);

	void ResetAISoundPressureUnits(string channel);

	void GetAISoundPressuredBRef(string channel, out double data);

	void SetAISoundPressuredBRef(string channel, double data);

	void ResetAISoundPressuredBRef(string channel);

	void GetAIMicrophoneSensitivity(string channel, out double data);

	void SetAIMicrophoneSensitivity(string channel, double data);

	void ResetAIMicrophoneSensitivity(string channel);

	/// <summary>
	/// AccelUnits2 matches the acceleration creation methods.
	/// </summary>
	void GetAIAccelUnits(string channel, out AccelUnits2 data);

	void SetAIAccelUnits(string channel, AccelUnits2 data);

	void ResetAIAccelUnits(string channel);

	void GetAIAcceldBRef(string channel, out double data);

	void SetAIAcceldBRef(string channel, double data);

	void ResetAIAcceldBRef(string channel);

	/// <summary>
	/// The 4-wire DC voltage sensitivity, the IEPE acceleration sensitivity and the charge
	/// sensitivity each have separate trios with separate units enums, so reading one does not
	/// reflect a value set through another.
	/// </summary>
	void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data);

	void SetAIAccel4WireDCVoltageSensitivity(string channel, double data);

	void ResetAIAccel4WireDCVoltageSensitivity(string channel);

	void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data);

	void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data);

	void ResetAIAccel4WireDCVoltageSensitivityUnits(string channel);

	void GetAIAccelSensitivity(string channel, out double data);

	void SetAIAccelSensitivity(string channel, double data);

	void ResetAIAccelSensitivity(string channel);

	void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data);

	void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data);

	void ResetAIAccelSensitivityUnits(string channel);

	void GetAIAccelChargeSensitivity(string channel, out double data);

	void SetAIAccelChargeSensitivity(string channel, double data);

	void ResetAIAccelChargeSensitivity(string channel);

	void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data);

	void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data);

	void ResetAIAccelChargeSensitivityUnits(string channel);

	/// <summary>
	/// The velocity accessors use VelocityUnits and VelocityIEPESensorSensitivityUnits, as
	/// CreateAIVelocityIEPEChan does.
	/// </summary>
	void GetAIVelocityUnits(string channel, out VelocityUnits data);

	void SetAIVelocityUnits(string channel, VelocityUnits data);

	void ResetAIVelocityUnits(string channel);

	void GetAIVelocityIEPESensordBRef(string channel, out double data);

	void SetAIVelocityIEPESensordBRef(string channel, double data);

	void ResetAIVelocityIEPESensordBRef(string channel);

	void GetAIVelocityIEPESensorSensitivity(string channel, out double data);

	void SetAIVelocityIEPESensorSensitivity(string channel, double data);

	void ResetAIVelocityIEPESensorSensitivity(string channel);

	void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data);

	void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data);

	void ResetAIVelocityIEPESensorSensitivityUnits(string channel);

	/// <summary>
	/// These use ForceUnits, the type the force bridge creators take, while CreateAIForceIEPEChan
	/// takes ForceUnits1, so an IEPE force channel's units arrive through a different enum type
	/// from the one these accessors use.
	/// </summary>
	void GetAIForceUnits(string channel, out ForceUnits data);

	void SetAIForceUnits(string channel, ForceUnits data);

	void ResetAIForceUnits(string channel);

	/// <summary>
	/// The force IEPE sensitivity and its units each have their own accessor trio.
	/// </summary>
	void GetAIForceIEPESensorSensitivity(string channel, out double data);

	void SetAIForceIEPESensorSensitivity(string channel, double data);

	void ResetAIForceIEPESensorSensitivity(string channel);

	void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data);

	void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data);

	void ResetAIForceIEPESensorSensitivityUnits(string channel);

	/// <summary>
	/// The pressure and torque units accessors use PressureUnits and TorqueUnits, as the bridge
	/// creators do.
	/// </summary>
	void GetAIPressureUnits(string channel, out PressureUnits data);

	void SetAIPressureUnits(string channel, PressureUnits data);

	void ResetAIPressureUnits(string channel);

	void GetAITorqueUnits(string channel, out TorqueUnits data);

	void SetAITorqueUnits(string channel, TorqueUnits data);

	void ResetAITorqueUnits(string channel);

	/// <summary>
	/// These bridge scaling accessors expose the settings the force, pressure and torque creators
	/// take at once: electrical and physical units, a ScaleType4 scale type, the two-point values,
	/// table arrays and polynomial coefficients.
	/// </summary>
	void GetAIBridgeUnits(string channel, out BridgeUnits data);

	void SetAIBridgeUnits(string channel, BridgeUnits data);

	void ResetAIBridgeUnits(string channel);

	void GetAIBridgeElectricalUnits(string channel, out BridgeElectricalUnits data);

	void SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data);

	void ResetAIBridgeElectricalUnits(string channel);

	void GetAIBridgePhysicalUnits(string channel, out BridgePhysicalUnits data);

	void SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data);

	void ResetAIBridgePhysicalUnits(string channel);

	void GetAIBridgeScaleType(string channel, out ScaleType4 data);

	void SetAIBridgeScaleType(string channel, ScaleType4 data);

	void ResetAIBridgeScaleType(string channel);

	/// <summary>
	/// Each of the four two-point values has its own trio, so the points can be changed one at a
	/// time.
	/// </summary>
	void GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data);

	void SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data);

	void ResetAIBridgeTwoPointLinFirstElectricalVal(string channel);

	void GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data);

	void SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data);

	void ResetAIBridgeTwoPointLinFirstPhysicalVal(string channel);

	void GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data);

	void SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data);

	void ResetAIBridgeTwoPointLinSecondElectricalVal(string channel);

	void GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data);

	void SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data);

	void ResetAIBridgeTwoPointLinSecondPhysicalVal(string channel);

	/// <summary>
	/// The table arrays are exposed as two separate array properties, while creation takes them
	/// together.
	/// </summary>
	void GetAIBridgeTableElectricalVals(string channel, out double[] data);

	void SetAIBridgeTableElectricalVals(string channel, double[] data);

	void ResetAIBridgeTableElectricalVals(string channel);

	void GetAIBridgeTablePhysicalVals(string channel, out double[] data);

	void SetAIBridgeTablePhysicalVals(string channel, double[] data);

	void ResetAIBridgeTablePhysicalVals(string channel);

	/// <summary>
	/// The forward and reverse polynomial coefficient arrays are likewise separate properties.
	/// </summary>
	void GetAIBridgePolyForwardCoeff(string channel, out double[] data);

	void SetAIBridgePolyForwardCoeff(string channel, double[] data);

	void ResetAIBridgePolyForwardCoeff(string channel);

	void GetAIBridgePolyReverseCoeff(string channel, out double[] data);

	void SetAIBridgePolyReverseCoeff(string channel, double[] data);

	void ResetAIBridgePolyReverseCoeff(string channel);

	/// <summary>
	/// ChargeUnits matches CreateAIChargeChan.
	/// </summary>
	void GetAIChargeUnits(string channel, out ChargeUnits data);

	void SetAIChargeUnits(string channel, ChargeUnits data);

	void ResetAIChargeUnits(string channel);

	/// <summary>
	/// Both TEDS accessors are read-only; GetAITEDSUnits returns a string even though the TEDS
	/// creation methods take a TEDSUnits enum.
	/// </summary>
	void GetAIIsTEDS(string channel, out int data);

	void GetAITEDSUnits(string channel, out string data);

	/// <summary>
	/// Coupling uses Coupling1; the analog trigger couplings later use Coupling2.
	/// </summary>
	void GetAICoupling(string channel, out Coupling1 data);

	void SetAICoupling(string channel, Coupling1 data);

	void ResetAICoupling(string channel);

	/// <summary>
	/// Input impedance is a double with its own trio.
	/// </summary>
	void GetAIImpedance(string channel, out double data);

	void SetAIImpedance(string channel, double data);

	void ResetAIImpedance(string channel);

	/// <summary>
	/// InputTermCfg is the type the AI creation methods take as terminalConfig; the counter
	/// terminal configurations use InputTermCfg2 instead.
	/// </summary>
	void GetAITermCfg(string channel, out InputTermCfg data);

	void SetAITermCfg(string channel, InputTermCfg data);

	void ResetAITermCfg(string channel);

	/// <summary>
	/// The input source is a string property with its own trio.
	/// </summary>
	void GetAIInputSrc(string channel, out string data);

	void SetAIInputSrc(string channel, string data);

	void ResetAIInputSrc(string channel);

	/// <summary>
	/// ResistanceConfiguration is shared with the RTD, thermistor and resistance creators.
	/// </summary>
	void GetAIResistanceCfg(string channel, out ResistanceConfiguration data);

	void SetAIResistanceCfg(string channel, ResistanceConfiguration data);

	void ResetAIResistanceCfg(string channel);

	/// <summary>
	/// The lead-wire resistance corresponds to the leadWireResistance creation parameter.
	/// </summary>
	void GetAILeadWireResistance(string channel, out double data);

	void SetAILeadWireResistance(string channel, double data);

	void ResetAILeadWireResistance(string channel);

	/// <summary>
	/// The bridge configuration, nominal resistance and initial voltage correspond to creation
	/// parameters; the initial ratio has no creation counterpart.
	/// </summary>
	void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data);

	void SetAIBridgeCfg(string channel, BridgeConfiguration1 data);

	void ResetAIBridgeCfg(string channel);

	void GetAIBridgeNomResistance(string channel, out double data);

	void SetAIBridgeNomResistance(string channel, double data);

	void ResetAIBridgeNomResistance(string channel);

	void GetAIBridgeInitialVoltage(string channel, out double data);

	void SetAIBridgeInitialVoltage(string channel, double data);

	void ResetAIBridgeInitialVoltage(string channel);

	void GetAIBridgeInitialRatio(string channel, out double data);

	void SetAIBridgeInitialRatio(string channel, double data);

	void ResetAIBridgeInitialRatio(string channel);

	/// <summary>
	/// The shunt calibration settings group an enable flag, a ShuntCalSelect, a source, a gain
	/// adjustment, and for each of resistors A and B both a nominal and an actual resistance.
	/// </summary>
	void GetAIBridgeShuntCalEnable(string channel, out int data);

	void SetAIBridgeShuntCalEnable(string channel, int data);

	void ResetAIBridgeShuntCalEnable(string channel);

	void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data);

	void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data);

	void ResetAIBridgeShuntCalSelect(string channel);

	void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data);

	void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data);

	void ResetAIBridgeShuntCalShuntCalASrc(string channel);

	void GetAIBridgeShuntCalGainAdjust(string channel, out double data);

	void SetAIBridgeShuntCalGainAdjust(string channel, double data);

	void ResetAIBridgeShuntCalGainAdjust(string channel);

	void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data);

	void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data);

	void ResetAIBridgeShuntCalShuntCalAResistance(string channel);

	void GetAIBridgeShuntCalShuntCalAActualResistance(string channel, out double data);

	void SetAIBridgeShuntCalShuntCalAActualResistance(string channel, double data);

	void ResetAIBridgeShuntCalShuntCalAActualResistance(string channel);

	void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data);

	void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data);

	void ResetAIBridgeShuntCalShuntCalBResistance(string channel);

	void GetAIBridgeShuntCalShuntCalBActualResistance(string channel, out double data);

	void SetAIBridgeShuntCalShuntCalBActualResistance(string channel, double data);

	void ResetAIBridgeShuntCalShuntCalBActualResistance(string channel);

	/// <summary>
	/// The coarse and fine balance potentiometers are int values.
	/// </summary>
	void GetAIBridgeBalanceCoarsePot(string channel, out int data);

	void SetAIBridgeBalanceCoarsePot(string channel, int data);

	void ResetAIBridgeBalanceCoarsePot(string channel);

	void GetAIBridgeBalanceFinePot(string channel, out int data);

	void SetAIBridgeBalanceFinePot(string channel, int data);

	void ResetAIBridgeBalanceFinePot(string channel);

	/// <summary>
	/// The shunt location uses CurrentShuntResistorLocation1, as the current creators do.
	/// </summary>
	void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data);

	void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data);

	void ResetAICurrentShuntLoc(string channel);

	void GetAICurrentShuntResistance(string channel, out double data);

	void SetAICurrentShuntResistance(string channel, double data);

	void ResetAICurrentShuntResistance(string channel);

	/// <summary>
	/// The excitation settings cover sense, source, value, use-for-scaling, multiplexing, actual
	/// value, DC or AC, voltage or current, and idle behaviour, each with its own trio; source and
	/// value also appear as creation parameters.
	/// </summary>
	void GetAIExcitSense(string channel, out Sense data);

	void SetAIExcitSense(string channel, Sense data);

	void ResetAIExcitSense(string channel);

	void GetAIExcitSrc(string channel, out ExcitationSource data);

	void SetAIExcitSrc(string channel, ExcitationSource data);

	void ResetAIExcitSrc(string channel);

	void GetAIExcitVal(string channel, out double data);

	void SetAIExcitVal(string channel, double data);

	void ResetAIExcitVal(string channel);

	void GetAIExcitUseForScaling(string channel, out int data);

	void SetAIExcitUseForScaling(string channel, int data);

	void ResetAIExcitUseForScaling(string channel);

	void GetAIExcitUseMultiplexed(string channel, out int data);

	void SetAIExcitUseMultiplexed(string channel, int data);

	void ResetAIExcitUseMultiplexed(string channel);

	/// <summary>
	/// The actual excitation value is settable alongside the nominal value from GetAIExcitVal, and
	/// the two are stored as separate properties.
	/// </summary>
	void GetAIExcitActualVal(string channel, out double data);

	void SetAIExcitActualVal(string channel, double data);

	void ResetAIExcitActualVal(string channel);

	void GetAIExcitDCorAC(string channel, out ExcitationDCorAC data);

	void SetAIExcitDCorAC(string channel, ExcitationDCorAC data);

	void ResetAIExcitDCorAC(string channel);

	void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data);

	void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data);

	void ResetAIExcitVoltageOrCurrent(string channel);

	void GetAIExcitIdleOutputBehavior(string channel, out ExcitationIdleOutputBehavior data);

	void SetAIExcitIdleOutputBehavior(string channel, ExcitationIdleOutputBehavior data);

	void ResetAIExcitIdleOutputBehavior(string channel);

	/// <summary>
	/// The AC excitation frequency, sync enable and wire mode correspond to the LVDT and RVDT
	/// creation parameters.
	/// </summary>
	void GetAIACExcitFreq(string channel, out double data);

	void SetAIACExcitFreq(string channel, double data);

	void ResetAIACExcitFreq(string channel);

	void GetAIACExcitSyncEnable(string channel, out int data);

	void SetAIACExcitSyncEnable(string channel, int data);

	void ResetAIACExcitSyncEnable(string channel);

	void GetAIACExcitWireMode(string channel, out ACExcitWireMode data);

	void SetAIACExcitWireMode(string channel, ACExcitWireMode data);

	void ResetAIACExcitWireMode(string channel);

	/// <summary>
	/// The sensor power voltage, configuration and type each have their own trio.
	/// </summary>
	void GetAISensorPowerVoltage(string channel, out double data);

	void SetAISensorPowerVoltage(string channel, double data);

	void ResetAISensorPowerVoltage(string channel);

	void GetAISensorPowerCfg(string channel, out SensorPowerCfg data);

	void SetAISensorPowerCfg(string channel, SensorPowerCfg data);

	void ResetAISensorPowerCfg(string channel);

	void GetAISensorPowerType(string channel, out SensorPowerType data);

	void SetAISensorPowerType(string channel, SensorPowerType data);

	void ResetAISensorPowerType(string channel);

	/// <summary>
	/// Open thermocouple detection is an int flag; the lead offset voltage that follows is a
	/// double.
	/// </summary>
	void GetAIOpenThrmcplDetectEnable(string channel, out int data);

	void SetAIOpenThrmcplDetectEnable(string channel, int data);

	void ResetAIOpenThrmcplDetectEnable(string channel);

	void GetAIThrmcplLeadOffsetVoltage(string channel, out double data);

	void SetAIThrmcplLeadOffsetVoltage(string channel, double data);

	void ResetAIThrmcplLeadOffsetVoltage(string channel);

	/// <summary>
	/// Attenuation and probe attenuation are separate doubles.
	/// </summary>
	void GetAIAtten(string channel, out double data);

	void SetAIAtten(string channel, double data);

	void ResetAIAtten(string channel);

	void GetAIProbeAtten(string channel, out double data);

	void SetAIProbeAtten(string channel, double data);

	void ResetAIProbeAtten(string channel);

	/// <summary>
	/// The lowpass enable and cutoff are followed by the switched-capacitor clock source and the
	/// external clock frequency and dividers.
	/// </summary>
	void GetAILowpassEnable(string channel, out int data);

	void SetAILowpassEnable(string channel, int data);

	void ResetAILowpassEnable(string channel);

	void GetAILowpassCutoffFreq(string channel, out double data);

	void SetAILowpassCutoffFreq(string channel, double data);

	void ResetAILowpassCutoffFreq(string channel);

	void GetAILowpassSwitchCapClkSrc(string channel, out SourceSelection data);

	void SetAILowpassSwitchCapClkSrc(string channel, SourceSelection data);

	void ResetAILowpassSwitchCapClkSrc(string channel);

	void GetAILowpassSwitchCapExtClkFreq(string channel, out double data);

	void SetAILowpassSwitchCapExtClkFreq(string channel, double data);

	void ResetAILowpassSwitchCapExtClkFreq(string channel);

	/// <summary>
	/// Both switched-capacitor dividers are uint.
	/// </summary>
	void GetAILowpassSwitchCapExtClkDiv(string channel, out uint data);

	void SetAILowpassSwitchCapExtClkDiv(string channel, uint data);

	void ResetAILowpassSwitchCapExtClkDiv(string channel);

	void GetAILowpassSwitchCapOutClkDiv(string channel, out uint data);

	void SetAILowpassSwitchCapOutClkDiv(string channel, uint data);

	void ResetAILowpassSwitchCapOutClkDiv(string channel);

	/// <summary>
	/// The digital filter settings: enable, FilterType2 type, FilterResponse response, uint order,
	/// then lowpass, highpass, bandpass, notch and coefficient values.
	/// </summary>
	void GetAIDigFltrEnable(string channel, out int data);

	void SetAIDigFltrEnable(string channel, int data);

	void ResetAIDigFltrEnable(string channel);

	void GetAIDigFltrType(string channel, out FilterType2 data);

	void SetAIDigFltrType(string channel, FilterType2 data);

	void ResetAIDigFltrType(string channel);

	void GetAIDigFltrResponse(string channel, out FilterResponse data);

	void SetAIDigFltrResponse(string channel, FilterResponse data);

	void ResetAIDigFltrResponse(string channel);

	void GetAIDigFltrOrder(string channel, out uint data);

	void SetAIDigFltrOrder(string channel, uint data);

	void ResetAIDigFltrOrder(string channel);

	void GetAIDigFltrLowpassCutoffFreq(string channel, out double data);

	void SetAIDigFltrLowpassCutoffFreq(string channel, double data);

	void ResetAIDigFltrLowpassCutoffFreq(string channel);

	void GetAIDigFltrHighpassCutoffFreq(string channel, out double data);

	void SetAIDigFltrHighpassCutoffFreq(string channel, double data);

	void ResetAIDigFltrHighpassCutoffFreq(string channel);

	/// <summary>
	/// The bandpass and notch settings each take a center frequency and a width.
	/// </summary>
	void GetAIDigFltrBandpassCenterFreq(string channel, out double data);

	void SetAIDigFltrBandpassCenterFreq(string channel, double data);

	void ResetAIDigFltrBandpassCenterFreq(string channel);

	void GetAIDigFltrBandpassWidth(string channel, out double data);

	void SetAIDigFltrBandpassWidth(string channel, double data);

	void ResetAIDigFltrBandpassWidth(string channel);

	void GetAIDigFltrNotchCenterFreq(string channel, out double data);

	void SetAIDigFltrNotchCenterFreq(string channel, double data);

	void ResetAIDigFltrNotchCenterFreq(string channel);

	void GetAIDigFltrNotchWidth(string channel, out double data);

	void SetAIDigFltrNotchWidth(string channel, double data);

	void ResetAIDigFltrNotchWidth(string channel);

	/// <summary>
	/// The filter coefficients are a double array with their own trio.
	/// </summary>
	void GetAIDigFltrCoeff(string channel, out double[] data);

	void SetAIDigFltrCoeff(string channel, double[] data);

	void ResetAIDigFltrCoeff(string channel);

	/// <summary>
	/// This second filter family uses FilterResponse1, while the digital filter response above uses
	/// FilterResponse, so the two response properties are not interchangeable.
	/// </summary>
	void GetAIFilterEnable(string channel, out int data);

	void SetAIFilterEnable(string channel, int data);

	void ResetAIFilterEnable(string channel);

	void GetAIFilterFreq(string channel, out double data);

	void SetAIFilterFreq(string channel, double data);

	void ResetAIFilterFreq(string channel);

	void GetAIFilterResponse(string channel, out FilterResponse1 data);

	void SetAIFilterResponse(string channel, FilterResponse1 data);

	void ResetAIFilterResponse(string channel);

	void GetAIFilterOrder(string channel, out uint data);

	void SetAIFilterOrder(string channel, uint data);

	void ResetAIFilterOrder(string channel);

	/// <summary>
	/// The filter delay has only a Get member, unlike GetAOFilterDelay which also has Set and
	/// Reset; its units and adjustment remain settable.
	/// </summary>
	void GetAIFilterDelay(string channel, out double data);

	void GetAIFilterDelayUnits(string channel, out DigitalWidthUnits4 data);

	void SetAIFilterDelayUnits(string channel, DigitalWidthUnits4 data);

	void ResetAIFilterDelayUnits(string channel);

	/// <summary>
	/// Removing the filter delay is an int flag with its own trio.
	/// </summary>
	void GetAIRemoveFilterDelay(string channel, out int data);

	void SetAIRemoveFilterDelay(string channel, int data);

	void ResetAIRemoveFilterDelay(string channel);

	void GetAIFilterDelayAdjustment(string channel, out double data);

	void SetAIFilterDelayAdjustment(string channel, double data);

	void ResetAIFilterDelayAdjustment(string channel);

	/// <summary>
	/// The averaging window size is a uint.
	/// </summary>
	void GetAIAveragingWinSize(string channel, out uint data);

	void SetAIAveragingWinSize(string channel, uint data);

	void ResetAIAveragingWinSize(string channel);

	/// <summary>
	/// Resolution units and resolution have only Get members on the AI side, while the AO
	/// resolution units further down are settable.
	/// </summary>
	void GetAIResolutionUnits(string channel, out ResolutionType1 data);

	void GetAIResolution(string channel, out double data);

	/// <summary>
	/// The raw sample size and justification have only Get members.
	/// </summary>
	void GetAIRawSampSize(string channel, out uint data);

	void GetAIRawSampJustification(string channel, out DataJustification1 data);

	/// <summary>
	/// ADCTimingMode has a uint custom mode next to it.
	/// </summary>
	void GetAIADCTimingMode(string channel, out ADCTimingMode data);

	void SetAIADCTimingMode(string channel, ADCTimingMode data);

	void ResetAIADCTimingMode(string channel);

	void GetAIADCCustomTimingMode(string channel, out uint data);

	void SetAIADCCustomTimingMode(string channel, uint data);

	void ResetAIADCCustomTimingMode(string channel);

	/// <summary>
	/// Dither is an int flag.
	/// </summary>
	void GetAIDitherEnable(string channel, out int data);

	void SetAIDitherEnable(string channel, int data);

	void ResetAIDitherEnable(string channel);

	/// <summary>
	/// The per-channel calibration settings start with a read-only valid-info flag, then enable and
	/// apply-if-expired flags, a ScaleType3 scale type, table and polynomial arrays, operator name
	/// and description, and verification values; the dates live in the Get/Set methods near the
	/// top.
	/// </summary>
	void GetAIChanCalHasValidCalInfo(string channel, out int data);

	void GetAIChanCalEnableCal(string channel, out int data);

	void SetAIChanCalEnableCal(string channel, int data);

	void ResetAIChanCalEnableCal(string channel);

	void GetAIChanCalApplyCalIfExp(string channel, out int data);

	void SetAIChanCalApplyCalIfExp(string channel, int data);

	void ResetAIChanCalApplyCalIfExp(string channel);

	void GetAIChanCalScaleType(string channel, out ScaleType3 data);

	void SetAIChanCalScaleType(string channel, ScaleType3 data);

	void ResetAIChanCalScaleType(string channel);

	/// <summary>
	/// The pre-scaled and scaled table values are separate array properties.
	/// </summary>
	void GetAIChanCalTablePreScaledVals(string channel, out double[] data);

	void SetAIChanCalTablePreScaledVals(string channel, double[] data);

	void ResetAIChanCalTablePreScaledVals(string channel);

	void GetAIChanCalTableScaledVals(string channel, out double[] data);

	void SetAIChanCalTableScaledVals(string channel, double[] data);

	void ResetAIChanCalTableScaledVals(string channel);

	/// <summary>
	/// The forward and reverse calibration coefficients are separate arrays.
	/// </summary>
	void GetAIChanCalPolyForwardCoeff(string channel, out double[] data);

	void SetAIChanCalPolyForwardCoeff(string channel, double[] data);

	void ResetAIChanCalPolyForwardCoeff(string channel);

	void GetAIChanCalPolyReverseCoeff(string channel, out double[] data);

	void SetAIChanCalPolyReverseCoeff(string channel, double[] data);

	void ResetAIChanCalPolyReverseCoeff(string channel);

	/// <summary>
	/// The operator name and description are string properties.
	/// </summary>
	void GetAIChanCalOperatorName(string channel, out string data);

	void SetAIChanCalOperatorName(string channel, string data);

	void ResetAIChanCalOperatorName(string channel);

	void GetAIChanCalDesc(string channel, out string data);

	void SetAIChanCalDesc(string channel, string data);

	void ResetAIChanCalDesc(string channel);

	/// <summary>
	/// The verification reference and acquired values are separate arrays.
	/// </summary>
	void GetAIChanCalVerifRefVals(string channel, out double[] data);

	void SetAIChanCalVerifRefVals(string channel, double[] data);

	void ResetAIChanCalVerifRefVals(string channel);

	void GetAIChanCalVerifAcqVals(string channel, out double[] data);

	void SetAIChanCalVerifAcqVals(string channel, double[] data);

	void ResetAIChanCalVerifAcqVals(string channel);

	/// <summary>
	/// The range high and low are doubles that sit apart from GetAIMax and GetAIMin above; the two
	/// pairs are separate properties.
	/// </summary>
	void GetAIRngHigh(string channel, out double data);

	void SetAIRngHigh(string channel, double data);

	void ResetAIRngHigh(string channel);

	void GetAIRngLow(string channel, out double data);

	void SetAIRngLow(string channel, double data);

	void ResetAIRngLow(string channel);

	/// <summary>
	/// The DC offset and gain are doubles with their own trios.
	/// </summary>
	void GetAIDCOffset(string channel, out double data);

	void SetAIDCOffset(string channel, double data);

	void ResetAIDCOffset(string channel);

	void GetAIGain(string channel, out double data);

	void SetAIGain(string channel, double data);

	void ResetAIGain(string channel);

	/// <summary>
	/// Sample-and-hold, auto-zero and chop are configured here; auto-zero uses AutoZeroType1.
	/// </summary>
	void GetAISampAndHoldEnable(string channel, out int data);

	void SetAISampAndHoldEnable(string channel, int data);

	void ResetAISampAndHoldEnable(string channel);

	void GetAIAutoZeroMode(string channel, out AutoZeroType1 data);

	void SetAIAutoZeroMode(string channel, AutoZeroType1 data);

	void ResetAIAutoZeroMode(string channel);

	void GetAIChopEnable(string channel, out int data);

	void SetAIChopEnable(string channel, int data);

	void ResetAIChopEnable(string channel);

	/// <summary>
	/// The data transfer settings: max rate, mechanism, request condition, a uint custom threshold,
	/// USB request size and count, and memory mapping. The same set recurs for DI, CI and, with
	/// output conditions, for AO, DO and CO.
	/// </summary>
	void GetAIDataXferMaxRate(string channel, out double data);

	void SetAIDataXferMaxRate(string channel, double data);

	void ResetAIDataXferMaxRate(string channel);

	void GetAIDataXferMech(string channel, out DataTransferMechanism data);

	void SetAIDataXferMech(string channel, DataTransferMechanism data);

	void ResetAIDataXferMech(string channel);

	void GetAIDataXferReqCond(string channel, out InputDataTransferCondition data);

	void SetAIDataXferReqCond(string channel, InputDataTransferCondition data);

	void ResetAIDataXferReqCond(string channel);

	void GetAIDataXferCustomThreshold(string channel, out uint data);

	void SetAIDataXferCustomThreshold(string channel, uint data);

	void ResetAIDataXferCustomThreshold(string channel);

	void GetAIUsbXferReqSize(string channel, out uint data);

	void SetAIUsbXferReqSize(string channel, uint data);

	void ResetAIUsbXferReqSize(string channel);

	void GetAIUsbXferReqCount(string channel, out uint data);

	void SetAIUsbXferReqCount(string channel, uint data);

	void ResetAIUsbXferReqCount(string channel);

	void GetAIMemMapEnable(string channel, out int data);

	void SetAIMemMapEnable(string channel, int data);

	void ResetAIMemMapEnable(string channel);

	/// <summary>
	/// The compression type is followed by a uint compressed sample size.
	/// </summary>
	void GetAIRawDataCompressionType(string channel, out RawDataCompressionType data);

	void SetAIRawDataCompressionType(string channel, RawDataCompressionType data);

	void ResetAIRawDataCompressionType(string channel);

	void GetAILossyLSBRemovalCompressedSampSize(string channel, out uint data);

	void SetAILossyLSBRemovalCompressedSampSize(string channel, uint data);

	void ResetAILossyLSBRemovalCompressedSampSize(string channel);

	/// <summary>
	/// The device scaling coefficients have only a Get member and come back as a double array.
	/// </summary>
	void GetAIDevScalingCoeff(string channel, out double[] data);

	/// <summary>
	/// The alias rejection enable is an int flag with its own trio.
	/// </summary>
	void GetAIEnhancedAliasRejectionEnable(string channel, out int data);

	void SetAIEnhancedAliasRejectionEnable(string channel, int data);

	void ResetAIEnhancedAliasRejectionEnable(string channel);

	/// <summary>
	/// The fault-detection settings: open channel detect, input limit upper and lower values with
	/// an enable, power supply fault detect and overcurrent detect.
	/// </summary>
	void GetAIOpenChanDetectEnable(string channel, out int data);

	void SetAIOpenChanDetectEnable(string channel, int data);

	void ResetAIOpenChanDetectEnable(string channel);

	void GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data);

	void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data);

	void ResetAIInputLimitsFaultDetectUpperLimit(string channel);

	void GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data);

	void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data);

	void ResetAIInputLimitsFaultDetectLowerLimit(string channel);

	void GetAIInputLimitsFaultDetectEnable(string channel, out int data);

	void SetAIInputLimitsFaultDetectEnable(string channel, int data);

	void ResetAIInputLimitsFaultDetectEnable(string channel);

	void GetAIPowerSupplyFaultDetectEnable(string channel, out int data);

	void SetAIPowerSupplyFaultDetectEnable(string channel, int data);

	void ResetAIPowerSupplyFaultDetectEnable(string channel);

	void GetAIOvercurrentDetectEnable(string channel, out int data);

	void SetAIOvercurrentDetectEnable(string channel, int data);

	void ResetAIOvercurrentDetectEnable(string channel);

	/// <summary>
	/// The AO min, max and custom scale name follow the same pattern as the AI accessors.
	/// </summary>
	void GetAOMax(string channel, out double data);

	void SetAOMax(string channel, double data);

	void ResetAOMax(string channel);

	void GetAOMin(string channel, out double data);

	void SetAOMin(string channel, double data);

	void ResetAOMin(string channel);

	void GetAOCustomScaleName(string channel, out string data);

	void SetAOCustomScaleName(string channel, string data);

	void ResetAOCustomScaleName(string channel);

	/// <summary>
	/// The output type has only a Get member.
	/// </summary>
	void GetAOOutputType(string channel, out AOOutputChannelType data);

	/// <summary>
	/// The AO voltage units use VoltageUnits2, the same type CreateAOVoltageChan takes, while the
	/// AI voltage units accessors use VoltageUnits1.
	/// </summary>
	void GetAOVoltageUnits(string channel, out VoltageUnits2 data);

	void SetAOVoltageUnits(string channel, VoltageUnits2 data);

	void ResetAOVoltageUnits(string channel);

	void GetAOVoltageCurrentLimit(string channel, out double data);

	void SetAOVoltageCurrentLimit(string channel, double data);

	void ResetAOVoltageCurrentLimit(string channel);

	/// <summary>
	/// The AO current units use CurrentUnits1, while CreateAOCurrentChan takes CurrentUnits2.
	/// </summary>
	void GetAOCurrentUnits(string channel, out CurrentUnits1 data);

	void SetAOCurrentUnits(string channel, CurrentUnits1 data);

	void ResetAOCurrentUnits(string channel);

	/// <summary>
	/// The function generator accessors cover type, frequency, amplitude and offset as given at
	/// creation, plus start phase, square duty cycle, ModulationType and FM deviation, which have
	/// no creation parameter.
	/// </summary>
	void GetAOFuncGenType(string channel, out FuncGenType data);

	void SetAOFuncGenType(string channel, FuncGenType data);

	void ResetAOFuncGenType(string channel);

	void GetAOFuncGenFreq(string channel, out double data);

	void SetAOFuncGenFreq(string channel, double data);

	void ResetAOFuncGenFreq(string channel);

	void GetAOFuncGenAmplitude(string channel, out double data);

	void SetAOFuncGenAmplitude(string channel, double data);

	void ResetAOFuncGenAmplitude(string channel);

	void GetAOFuncGenOffset(string channel, out double data);

	void SetAOFuncGenOffset(string channel, double data);

	void ResetAOFuncGenOffset(string channel);

	void GetAOFuncGenStartPhase(string channel, out double data);

	void SetAOFuncGenStartPhase(string channel, double data);

	void ResetAOFuncGenStartPhase(string channel);

	void GetAOFuncGenSquareDutyCycle(string channel, out double data);

	void SetAOFuncGenSquareDutyCycle(string channel, double data);

	void ResetAOFuncGenSquareDutyCycle(string channel);

	void GetAOFuncGenModulationType(string channel, out ModulationType data);

	void SetAOFuncGenModulationType(string channel, ModulationType data);

	void ResetAOFuncGenModulationType(string channel);

	void GetAOFuncGenFMDeviation(string channel, out double data);

	void SetAOFuncGenFMDeviation(string channel, double data);

	void ResetAOFuncGenFMDeviation(string channel);

	/// <summary>
	/// The output and load impedances are separate doubles.
	/// </summary>
	void GetAOOutputImpedance(string channel, out double data);

	void SetAOOutputImpedance(string channel, double data);

	void ResetAOOutputImpedance(string channel);

	void GetAOLoadImpedance(string channel, out double data);

	void SetAOLoadImpedance(string channel, double data);

	void ResetAOLoadImpedance(string channel);

	void GetAOIdleOutputBehavior(string channel, out AOIdleOutputBehavior data);

	void SetAOIdleOutputBehavior(string channel, AOIdleOutputBehavior data);

	void ResetAOIdleOutputBehavior(string channel);

	/// <summary>
	/// OutputTermCfg is distinct from the InputTermCfg used on the AI side.
	/// </summary>
	void GetAOTermCfg(string channel, out OutputTermCfg data);

	void SetAOTermCfg(string channel, OutputTermCfg data);

	void ResetAOTermCfg(string channel);

	void GetAOCommonModeOffset(string channel, out double data);

	void SetAOCommonModeOffset(string channel, double data);

	void ResetAOCommonModeOffset(string channel);

	/// <summary>
	/// AO resolution units are settable; resolution itself has only a Get member.
	/// </summary>
	void GetAOResolutionUnits(string channel, out ResolutionType1 data);

	void SetAOResolutionUnits(string channel, ResolutionType1 data);

	void ResetAOResolutionUnits(string channel);

	void GetAOResolution(string channel, out double data);

	/// <summary>
	/// The DAC range high and low are doubles with their own trios.
	/// </summary>
	void GetAODACRngHigh(string channel, out double data);

	void SetAODACRngHigh(string channel, double data);

	void ResetAODACRngHigh(string channel);

	void GetAODACRngLow(string channel, out double data);

	void SetAODACRngLow(string channel, double data);

	void ResetAODACRngLow(string channel);

	/// <summary>
	/// The DAC reference is configured through two int flags for ground connection, a
	/// SourceSelection source, an external source string and a value.
	/// </summary>
	void GetAODACRefConnToGnd(string channel, out int data);

	void SetAODACRefConnToGnd(string channel, int data);

	void ResetAODACRefConnToGnd(string channel);

	void GetAODACRefAllowConnToGnd(string channel, out int data);

	void SetAODACRefAllowConnToGnd(string channel, int data);

	void ResetAODACRefAllowConnToGnd(string channel);

	void GetAODACRefSrc(string channel, out SourceSelection data);

	void SetAODACRefSrc(string channel, SourceSelection data);

	void ResetAODACRefSrc(string channel);

	void GetAODACRefExtSrc(string channel, out string data);

	void SetAODACRefExtSrc(string channel, string data);

	void ResetAODACRefExtSrc(string channel);

	void GetAODACRefVal(string channel, out double data);

	void SetAODACRefVal(string channel, double data);

	void ResetAODACRefVal(string channel);

	/// <summary>
	/// The DAC offset follows the same source, external source and value pattern as the reference.
	/// </summary>
	void GetAODACOffsetSrc(string channel, out SourceSelection data);

	void SetAODACOffsetSrc(string channel, SourceSelection data);

	void ResetAODACOffsetSrc(string channel);

	void GetAODACOffsetExtSrc(string channel, out string data);

	void SetAODACOffsetExtSrc(string channel, string data);

	void ResetAODACOffsetExtSrc(string channel);

	void GetAODACOffsetVal(string channel, out double data);

	void SetAODACOffsetVal(string channel, double data);

	void ResetAODACOffsetVal(string channel);

	/// <summary>
	/// Reglitch is an int flag.
	/// </summary>
	void GetAOReglitchEnable(string channel, out int data);

	void SetAOReglitchEnable(string channel, int data);

	void ResetAOReglitchEnable(string channel);

	/// <summary>
	/// The AO filter delay is settable here, unlike the read-only AI filter delay.
	/// </summary>
	void GetAOFilterDelay(string channel, out double data);

	void SetAOFilterDelay(string channel, double data);

	void ResetAOFilterDelay(string channel);

	void GetAOFilterDelayUnits(string channel, out DigitalWidthUnits4 data);

	void SetAOFilterDelayUnits(string channel, DigitalWidthUnits4 data);

	void ResetAOFilterDelayUnits(string channel);

	void GetAOFilterDelayAdjustment(string channel, out double data);

	void SetAOFilterDelayAdjustment(string channel, double data);

	void ResetAOFilterDelayAdjustment(string channel);

	/// <summary>
	/// The AO gain is a double with its own trio.
	/// </summary>
	void GetAOGain(string channel, out double data);

	void SetAOGain(string channel, double data);

	void ResetAOGain(string channel);

	/// <summary>
	/// The AO transfer settings, led by use-only-onboard-memory, use OutputDataTransferCondition
	/// rather than the input condition type.
	/// </summary>
	void GetAOUseOnlyOnBrdMem(string channel, out int data);

	void SetAOUseOnlyOnBrdMem(string channel, int data);

	void ResetAOUseOnlyOnBrdMem(string channel);

	void GetAODataXferMech(string channel, out DataTransferMechanism data);

	void SetAODataXferMech(string channel, DataTransferMechanism data);

	void ResetAODataXferMech(string channel);

	void GetAODataXferReqCond(string channel, out OutputDataTransferCondition data);

	void SetAODataXferReqCond(string channel, OutputDataTransferCondition data);

	void ResetAODataXferReqCond(string channel);

	void GetAOUsbXferReqSize(string channel, out uint data);

	void SetAOUsbXferReqSize(string channel, uint data);

	void ResetAOUsbXferReqSize(string channel);

	void GetAOUsbXferReqCount(string channel, out uint data);

	void SetAOUsbXferReqCount(string channel, uint data);

	void ResetAOUsbXferReqCount(string channel);

	void GetAOMemMapEnable(string channel, out int data);

	void SetAOMemMapEnable(string channel, int data);

	void ResetAOMemMapEnable(string channel);

	/// <summary>
	/// The AO scaling coefficients have only a Get member.
	/// </summary>
	void GetAODevScalingCoeff(string channel, out double[] data);

	void GetAOEnhancedImageRejectionEnable(string channel, out int data);

	void SetAOEnhancedImageRejectionEnable(string channel, int data);

	void ResetAOEnhancedImageRejectionEnable(string channel);

	/// <summary>
	/// The DI settings: invert lines, a read-only number of lines, digital filter settings, sync,
	/// tristate, logic family, transfer settings and acquire-on.
	/// </summary>
	void GetDIInvertLines(string channel, out int data);

	void SetDIInvertLines(string channel, int data);

	void ResetDIInvertLines(string channel);

	/// <summary>
	/// The line count has only a Get member.
	/// </summary>
	void GetDINumLines(string channel, out uint data);

	/// <summary>
	/// The DI filter settings: enable, minimum pulse width, bus mode, timebase source and timebase
	/// rate.
	/// </summary>
	void GetDIDigFltrEnable(string channel, out int data);

	void SetDIDigFltrEnable(string channel, int data);

	void ResetDIDigFltrEnable(string channel);

	void GetDIDigFltrMinPulseWidth(string channel, out double data);

	void SetDIDigFltrMinPulseWidth(string channel, double data);

	void ResetDIDigFltrMinPulseWidth(string channel);

	void GetDIDigFltrEnableBusMode(string channel, out int data);

	void SetDIDigFltrEnableBusMode(string channel, int data);

	void ResetDIDigFltrEnableBusMode(string channel);

	void GetDIDigFltrTimebaseSrc(string channel, out string data);

	void SetDIDigFltrTimebaseSrc(string channel, string data);

	void ResetDIDigFltrTimebaseSrc(string channel);

	void GetDIDigFltrTimebaseRate(string channel, out double data);

	void SetDIDigFltrTimebaseRate(string channel, double data);

	void ResetDIDigFltrTimebaseRate(string channel);

	void GetDIDigSyncEnable(string channel, out int data);

	void SetDIDigSyncEnable(string channel, int data);

	void ResetDIDigSyncEnable(string channel);

	void GetDITristate(string channel, out int data);

	void SetDITristate(string channel, int data);

	void ResetDITristate(string channel);

	/// <summary>
	/// LogicFamily is shared by DI and DO.
	/// </summary>
	void GetDILogicFamily(string channel, out LogicFamily data);

	void SetDILogicFamily(string channel, LogicFamily data);

	void ResetDILogicFamily(string channel);

	void GetDIDataXferMech(string channel, out DataTransferMechanism data);

	void SetDIDataXferMech(string channel, DataTransferMechanism data);

	void ResetDIDataXferMech(string channel);

	void GetDIDataXferReqCond(string channel, out InputDataTransferCondition data);

	void SetDIDataXferReqCond(string channel, InputDataTransferCondition data);

	void ResetDIDataXferReqCond(string channel);

	void GetDIUsbXferReqSize(string channel, out uint data);

	void SetDIUsbXferReqSize(string channel, uint data);

	void ResetDIUsbXferReqSize(string channel);

	void GetDIUsbXferReqCount(string channel, out uint data);

	void SetDIUsbXferReqCount(string channel, uint data);

	void ResetDIUsbXferReqCount(string channel);

	void GetDIMemMapEnable(string channel, out int data);

	void SetDIMemMapEnable(string channel, int data);

	void ResetDIMemMapEnable(string channel);

	/// <summary>
	/// The acquire-on edge uses SampleClockActiveOrInactiveEdgeSelection, as GetDOGenerateOn does
	/// for output.
	/// </summary>
	void GetDIAcquireOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data);

	void SetDIAcquireOn(string channel, SampleClockActiveOrInactiveEdgeSelection data);

	void ResetDIAcquireOn(string channel);

	/// <summary>
	/// The DO settings: drive type, invert, read-only line count, tristate, start, paused and done
	/// line states, logic family, overcurrent settings and transfer settings.
	/// </summary>
	void GetDOOutputDriveType(string channel, out DigitalDriveType data);

	void SetDOOutputDriveType(string channel, DigitalDriveType data);

	void ResetDOOutputDriveType(string channel);

	void GetDOInvertLines(string channel, out int data);

	void SetDOInvertLines(string channel, int data);

	void ResetDOInvertLines(string channel);

	void GetDONumLines(string channel, out uint data);

	void GetDOTristate(string channel, out int data);

	void SetDOTristate(string channel, int data);

	void ResetDOTristate(string channel);

	/// <summary>
	/// The start, paused and done states all use DigitalLineState, the same type as the watchdog DO
	/// expiration state.
	/// </summary>
	void GetDOLineStatesStartState(string channel, out DigitalLineState data);

	void SetDOLineStatesStartState(string channel, DigitalLineState data);

	void ResetDOLineStatesStartState(string channel);

	void GetDOLineStatesPausedState(string channel, out DigitalLineState data);

	void SetDOLineStatesPausedState(string channel, DigitalLineState data);

	void ResetDOLineStatesPausedState(string channel);

	void GetDOLineStatesDoneState(string channel, out DigitalLineState data);

	void SetDOLineStatesDoneState(string channel, DigitalLineState data);

	void ResetDOLineStatesDoneState(string channel);

	void GetDOLogicFamily(string channel, out LogicFamily data);

	void SetDOLogicFamily(string channel, LogicFamily data);

	void ResetDOLogicFamily(string channel);

	/// <summary>
	/// The overcurrent limit is a double, auto-reenable an int flag and the reenable period a
	/// double.
	/// </summary>
	void GetDOOvercurrentLimit(string channel, out double data);

	void SetDOOvercurrentLimit(string channel, double data);

	void ResetDOOvercurrentLimit(string channel);

	void GetDOOvercurrentAutoReenable(string channel, out int data);

	void SetDOOvercurrentAutoReenable(string channel, int data);

	void ResetDOOvercurrentAutoReenable(string channel);

	void GetDOOvercurrentReenablePeriod(string channel, out double data);

	void SetDOOvercurrentReenablePeriod(string channel, double data);

	void ResetDOOvercurrentReenablePeriod(string channel);

	void GetDOUseOnlyOnBrdMem(string channel, out int data);

	void SetDOUseOnlyOnBrdMem(string channel, int data);

	void ResetDOUseOnlyOnBrdMem(string channel);

	void GetDODataXferMech(string channel, out DataTransferMechanism data);

	void SetDODataXferMech(string channel, DataTransferMechanism data);

	void ResetDODataXferMech(string channel);

	void GetDODataXferReqCond(string channel, out OutputDataTransferCondition data);

	void SetDODataXferReqCond(string channel, OutputDataTransferCondition data);

	void ResetDODataXferReqCond(string channel);

	void GetDOUsbXferReqSize(string channel, out uint data);

	void SetDOUsbXferReqSize(string channel, uint data);

	void ResetDOUsbXferReqSize(string channel);

	void GetDOUsbXferReqCount(string channel, out uint data);

	void SetDOUsbXferReqCount(string channel, uint data);

	void ResetDOUsbXferReqCount(string channel);

	void GetDOMemMapEnable(string channel, out int data);

	void SetDOMemMapEnable(string channel, int data);

	void ResetDOMemMapEnable(string channel);

	void GetDOGenerateOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data);

	void SetDOGenerateOn(string channel, SampleClockActiveOrInactiveEdgeSelection data);

	void ResetDOGenerateOn(string channel);

	/// <summary>
	/// The CI min, max and custom scale follow the common pattern; measurement type has only a Get
	/// member.
	/// </summary>
	void GetCIMax(string channel, out double data);

	void SetCIMax(string channel, double data);

	void ResetCIMax(string channel);

	void GetCIMin(string channel, out double data);

	void SetCIMin(string channel, double data);

	void ResetCIMin(string channel);

	void GetCICustomScaleName(string channel, out string data);

	void SetCICustomScaleName(string channel, string data);

	void ResetCICustomScaleName(string channel);

	void GetCIMeasType(string channel, out CIMeasurementType data);

	/// <summary>
	/// The frequency input settings: units, terminal, InputTermCfg2 terminal configuration, logic
	/// level, threshold, hysteresis, filter settings, sync, starting edge, method, averaging,
	/// measurement time and divisor. FrequencyUnits3 matches CreateCIFreqChan.
	/// </summary>
	void GetCIFreqUnits(string channel, out FrequencyUnits3 data);

	void SetCIFreqUnits(string channel, FrequencyUnits3 data);

	void ResetCIFreqUnits(string channel);

	void GetCIFreqTerm(string channel, out string data);

	void SetCIFreqTerm(string channel, string data);

	void ResetCIFreqTerm(string channel);

	void GetCIFreqTermCfg(string channel, out InputTermCfg2 data);

	void SetCIFreqTermCfg(string channel, InputTermCfg2 data);

	void ResetCIFreqTermCfg(string channel);

	void GetCIFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIFreqLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIFreqLogicLvlBehavior(string channel);

	void GetCIFreqThreshVoltage(string channel, out double data);

	void SetCIFreqThreshVoltage(string channel, double data);

	void ResetCIFreqThreshVoltage(string channel);

	void GetCIFreqHyst(string channel, out double data);

	void SetCIFreqHyst(string channel, double data);

	void ResetCIFreqHyst(string channel);

	void GetCIFreqDigFltrEnable(string channel, out int data);

	void SetCIFreqDigFltrEnable(string channel, int data);

	void ResetCIFreqDigFltrEnable(string channel);

	void GetCIFreqDigFltrMinPulseWidth(string channel, out double data);

	void SetCIFreqDigFltrMinPulseWidth(string channel, double data);

	void ResetCIFreqDigFltrMinPulseWidth(string channel);

	void GetCIFreqDigFltrTimebaseSrc(string channel, out string data);

	void SetCIFreqDigFltrTimebaseSrc(string channel, string data);

	void ResetCIFreqDigFltrTimebaseSrc(string channel);

	void GetCIFreqDigFltrTimebaseRate(string channel, out double data);

	void SetCIFreqDigFltrTimebaseRate(string channel, double data);

	void ResetCIFreqDigFltrTimebaseRate(string channel);

	void GetCIFreqDigSyncEnable(string channel, out int data);

	void SetCIFreqDigSyncEnable(string channel, int data);

	void ResetCIFreqDigSyncEnable(string channel);

	/// <summary>
	/// Starting edge, method, measurement time and divisor correspond to the creation parameters
	/// edge, measMethod, measTime and divisor.
	/// </summary>
	void GetCIFreqStartingEdge(string channel, out Edge1 data);

	void SetCIFreqStartingEdge(string channel, Edge1 data);

	void ResetCIFreqStartingEdge(string channel);

	void GetCIFreqMeasMeth(string channel, out CounterFrequencyMethod data);

	void SetCIFreqMeasMeth(string channel, CounterFrequencyMethod data);

	void ResetCIFreqMeasMeth(string channel);

	void GetCIFreqEnableAveraging(string channel, out int data);

	void SetCIFreqEnableAveraging(string channel, int data);

	void ResetCIFreqEnableAveraging(string channel);

	void GetCIFreqMeasTime(string channel, out double data);

	void SetCIFreqMeasTime(string channel, double data);

	void ResetCIFreqMeasTime(string channel);

	void GetCIFreqDiv(string channel, out uint data);

	void SetCIFreqDiv(string channel, uint data);

	void ResetCIFreqDiv(string channel);

	/// <summary>
	/// The period settings mirror the frequency settings member for member, using TimeUnits3 for
	/// units.
	/// </summary>
	void GetCIPeriodUnits(string channel, out TimeUnits3 data);

	void SetCIPeriodUnits(string channel, TimeUnits3 data);

	void ResetCIPeriodUnits(string channel);

	void GetCIPeriodTerm(string channel, out string data);

	void SetCIPeriodTerm(string channel, string data);

	void ResetCIPeriodTerm(string channel);

	void GetCIPeriodTermCfg(string channel, out InputTermCfg2 data);

	void SetCIPeriodTermCfg(string channel, InputTermCfg2 data);

	void ResetCIPeriodTermCfg(string channel);

	void GetCIPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIPeriodLogicLvlBehavior(string channel);

	void GetCIPeriodThreshVoltage(string channel, out double data);

	void SetCIPeriodThreshVoltage(string channel, double data);

	void ResetCIPeriodThreshVoltage(string channel);

	void GetCIPeriodHyst(string channel, out double data);

	void SetCIPeriodHyst(string channel, double data);

	void ResetCIPeriodHyst(string channel);

	void GetCIPeriodDigFltrEnable(string channel, out int data);

	void SetCIPeriodDigFltrEnable(string channel, int data);

	void ResetCIPeriodDigFltrEnable(string channel);

	void GetCIPeriodDigFltrMinPulseWidth(string channel, out double data);

	void SetCIPeriodDigFltrMinPulseWidth(string channel, double data);

	void ResetCIPeriodDigFltrMinPulseWidth(string channel);

	void GetCIPeriodDigFltrTimebaseSrc(string channel, out string data);

	void SetCIPeriodDigFltrTimebaseSrc(string channel, string data);

	void ResetCIPeriodDigFltrTimebaseSrc(string channel);

	void GetCIPeriodDigFltrTimebaseRate(string channel, out double data);

	void SetCIPeriodDigFltrTimebaseRate(string channel, double data);

	void ResetCIPeriodDigFltrTimebaseRate(string channel);

	void GetCIPeriodDigSyncEnable(string channel, out int data);

	void SetCIPeriodDigSyncEnable(string channel, int data);

	void ResetCIPeriodDigSyncEnable(string channel);

	void GetCIPeriodStartingEdge(string channel, out Edge1 data);

	void SetCIPeriodStartingEdge(string channel, Edge1 data);

	void ResetCIPeriodStartingEdge(string channel);

	void GetCIPeriodMeasMeth(string channel, out CounterFrequencyMethod data);

	void SetCIPeriodMeasMeth(string channel, CounterFrequencyMethod data);

	void ResetCIPeriodMeasMeth(string channel);

	void GetCIPeriodEnableAveraging(string channel, out int data);

	void SetCIPeriodEnableAveraging(string channel, int data);

	void ResetCIPeriodEnableAveraging(string channel);

	void GetCIPeriodMeasTime(string channel, out double data);

	void SetCIPeriodMeasTime(string channel, double data);

	void ResetCIPeriodMeasTime(string channel);

	void GetCIPeriodDiv(string channel, out uint data);

	void SetCIPeriodDiv(string channel, uint data);

	void ResetCIPeriodDiv(string channel);

	/// <summary>
	/// Edge counting has a main input, a direction input, a count-reset input and a gate input,
	/// each with its own terminal, configuration, logic level, threshold, hysteresis and filter
	/// settings.
	/// </summary>
	void GetCICountEdgesTerm(string channel, out string data);

	void SetCICountEdgesTerm(string channel, string data);

	void ResetCICountEdgesTerm(string channel);

	void GetCICountEdgesTermCfg(string channel, out InputTermCfg2 data);

	void SetCICountEdgesTermCfg(string channel, InputTermCfg2 data);

	void ResetCICountEdgesTermCfg(string channel);

	void GetCICountEdgesLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCICountEdgesLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCICountEdgesLogicLvlBehavior(string channel);

	void GetCICountEdgesThreshVoltage(string channel, out double data);

	void SetCICountEdgesThreshVoltage(string channel, double data);

	void ResetCICountEdgesThreshVoltage(string channel);

	void GetCICountEdgesHyst(string channel, out double data);

	void SetCICountEdgesHyst(string channel, double data);

	void ResetCICountEdgesHyst(string channel);

	void GetCICountEdgesDigFltrEnable(string channel, out int data);

	void SetCICountEdgesDigFltrEnable(string channel, int data);

	void ResetCICountEdgesDigFltrEnable(string channel);

	void GetCICountEdgesDigFltrMinPulseWidth(string channel, out double data);

	void SetCICountEdgesDigFltrMinPulseWidth(string channel, double data);

	void ResetCICountEdgesDigFltrMinPulseWidth(string channel);

	void GetCICountEdgesDigFltrTimebaseSrc(string channel, out string data);

	void SetCICountEdgesDigFltrTimebaseSrc(string channel, string data);

	void ResetCICountEdgesDigFltrTimebaseSrc(string channel);

	void GetCICountEdgesDigFltrTimebaseRate(string channel, out double data);

	void SetCICountEdgesDigFltrTimebaseRate(string channel, double data);

	void ResetCICountEdgesDigFltrTimebaseRate(string channel);

	void GetCICountEdgesDigSyncEnable(string channel, out int data);

	void SetCICountEdgesDigSyncEnable(string channel, int data);

	void ResetCICountEdgesDigSyncEnable(string channel);

	/// <summary>
	/// Direction uses CountDirection1, as CreateCICountEdgesChan does.
	/// </summary>
	void GetCICountEdgesDir(string channel, out CountDirection1 data);

	void SetCICountEdgesDir(string channel, CountDirection1 data);

	void ResetCICountEdgesDir(string channel);

	/// <summary>
	/// The direction input has its own full set of terminal and filter settings, including a sync
	/// enable.
	/// </summary>
	void GetCICountEdgesDirTerm(string channel, out string data);

	void SetCICountEdgesDirTerm(string channel, string data);

	void ResetCICountEdgesDirTerm(string channel);

	void GetCICountEdgesCountDirTermCfg(string channel, out InputTermCfg2 data);

	void SetCICountEdgesCountDirTermCfg(string channel, InputTermCfg2 data);

	void ResetCICountEdgesCountDirTermCfg(string channel);

	void GetCICountEdgesCountDirLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCICountEdgesCountDirLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCICountEdgesCountDirLogicLvlBehavior(string channel);

	void GetCICountEdgesCountDirThreshVoltage(string channel, out double data);

	void SetCICountEdgesCountDirThreshVoltage(string channel, double data);

	void ResetCICountEdgesCountDirThreshVoltage(string channel);

	void GetCICountEdgesCountDirHyst(string channel, out double data);

	void SetCICountEdgesCountDirHyst(string channel, double data);

	void ResetCICountEdgesCountDirHyst(string channel);

	void GetCICountEdgesCountDirDigFltrEnable(string channel, out int data);

	void SetCICountEdgesCountDirDigFltrEnable(string channel, int data);

	void ResetCICountEdgesCountDirDigFltrEnable(string channel);

	void GetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, out double data);

	void SetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, double data);

	void ResetCICountEdgesCountDirDigFltrMinPulseWidth(string channel);

	void GetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, out string data);

	void SetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, string data);

	void ResetCICountEdgesCountDirDigFltrTimebaseSrc(string channel);

	void GetCICountEdgesCountDirDigFltrTimebaseRate(string channel, out double data);

	void SetCICountEdgesCountDirDigFltrTimebaseRate(string channel, double data);

	void ResetCICountEdgesCountDirDigFltrTimebaseRate(string channel);

	void GetCICountEdgesCountDirDigSyncEnable(string channel, out int data);

	void SetCICountEdgesCountDirDigSyncEnable(string channel, int data);

	void ResetCICountEdgesCountDirDigSyncEnable(string channel);

	/// <summary>
	/// The initial count is a uint.
	/// </summary>
	void GetCICountEdgesInitialCnt(string channel, out uint data);

	void SetCICountEdgesInitialCnt(string channel, uint data);

	void ResetCICountEdgesInitialCnt(string channel);

	void GetCICountEdgesActiveEdge(string channel, out Edge1 data);

	void SetCICountEdgesActiveEdge(string channel, Edge1 data);

	void ResetCICountEdgesActiveEdge(string channel);

	/// <summary>
	/// The count-reset input includes a reset count value and a sync enable.
	/// </summary>
	void GetCICountEdgesCountResetEnable(string channel, out int data);

	void SetCICountEdgesCountResetEnable(string channel, int data);

	void ResetCICountEdgesCountResetEnable(string channel);

	void GetCICountEdgesCountResetResetCount(string channel, out uint data);

	void SetCICountEdgesCountResetResetCount(string channel, uint data);

	void ResetCICountEdgesCountResetResetCount(string channel);

	void GetCICountEdgesCountResetTerm(string channel, out string data);

	void SetCICountEdgesCountResetTerm(string channel, string data);

	void ResetCICountEdgesCountResetTerm(string channel);

	void GetCICountEdgesCountResetTermCfg(string channel, out InputTermCfg2 data);

	void SetCICountEdgesCountResetTermCfg(string channel, InputTermCfg2 data);

	void ResetCICountEdgesCountResetTermCfg(string channel);

	void GetCICountEdgesCountResetLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCICountEdgesCountResetLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCICountEdgesCountResetLogicLvlBehavior(string channel);

	void GetCICountEdgesCountResetThreshVoltage(string channel, out double data);

	void SetCICountEdgesCountResetThreshVoltage(string channel, double data);

	void ResetCICountEdgesCountResetThreshVoltage(string channel);

	void GetCICountEdgesCountResetHyst(string channel, out double data);

	void SetCICountEdgesCountResetHyst(string channel, double data);

	void ResetCICountEdgesCountResetHyst(string channel);

	void GetCICountEdgesCountResetDigFltrEnable(string channel, out int data);

	void SetCICountEdgesCountResetDigFltrEnable(string channel, int data);

	void ResetCICountEdgesCountResetDigFltrEnable(string channel);

	void GetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, out double data);

	void SetCICountEdgesCountResetDigFltrMinPulseWidth(string channel, double data);

	void ResetCICountEdgesCountResetDigFltrMinPulseWidth(string channel);

	void GetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, out string data);

	void SetCICountEdgesCountResetDigFltrTimebaseSrc(string channel, string data);

	void ResetCICountEdgesCountResetDigFltrTimebaseSrc(string channel);

	void GetCICountEdgesCountResetDigFltrTimebaseRate(string channel, out double data);

	void SetCICountEdgesCountResetDigFltrTimebaseRate(string channel, double data);

	void ResetCICountEdgesCountResetDigFltrTimebaseRate(string channel);

	void GetCICountEdgesCountResetDigSyncEnable(string channel, out int data);

	void SetCICountEdgesCountResetDigSyncEnable(string channel, int data);

	void ResetCICountEdgesCountResetDigSyncEnable(string channel);

	void GetCICountEdgesCountResetActiveEdge(string channel, out Edge1 data);

	void SetCICountEdgesCountResetActiveEdge(string channel, Edge1 data);

	void ResetCICountEdgesCountResetActiveEdge(string channel);

	/// <summary>
	/// The gate input ends with GateWhen as Level1 and declares no sync enable member, unlike the
	/// direction and count-reset inputs.
	/// </summary>
	void GetCICountEdgesGateEnable(string channel, out int data);

	void SetCICountEdgesGateEnable(string channel, int data);

	void ResetCICountEdgesGateEnable(string channel);

	void GetCICountEdgesGateTerm(string channel, out string data);

	void SetCICountEdgesGateTerm(string channel, string data);

	void ResetCICountEdgesGateTerm(string channel);

	void GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data);

	void SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data);

	void ResetCICountEdgesGateTermCfg(string channel);

	void GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCICountEdgesGateLogicLvlBehavior(string channel);

	void GetCICountEdgesGateThreshVoltage(string channel, out double data);

	void SetCICountEdgesGateThreshVoltage(string channel, double data);

	void ResetCICountEdgesGateThreshVoltage(string channel);

	void GetCICountEdgesGateHyst(string channel, out double data);

	void SetCICountEdgesGateHyst(string channel, double data);

	void ResetCICountEdgesGateHyst(string channel);

	void GetCICountEdgesGateDigFltrEnable(string channel, out int data);

	void SetCICountEdgesGateDigFltrEnable(string channel, int data);

	void ResetCICountEdgesGateDigFltrEnable(string channel);

	void GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data);

	void SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data);

	void ResetCICountEdgesGateDigFltrMinPulseWidth(string channel);

	void GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data);

	void SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data);

	void ResetCICountEdgesGateDigFltrTimebaseSrc(string channel);

	void GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data);

	void SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data);

	void ResetCICountEdgesGateDigFltrTimebaseRate(string channel);

	void GetCICountEdgesGateWhen(string channel, out Level1 data);

	void SetCICountEdgesGateWhen(string channel, Level1 data);

	void ResetCICountEdgesGateWhen(string channel);

	/// <summary>
	/// The duty-cycle input declares no threshold, hysteresis or sync enable members, only
	/// terminal, configuration, logic level, filter settings and starting edge.
	/// </summary>
	void GetCIDutyCycleTerm(string channel, out string data);

	void SetCIDutyCycleTerm(string channel, string data);

	void ResetCIDutyCycleTerm(string channel);

	void GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data);

	void SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data);

	void ResetCIDutyCycleTermCfg(string channel);

	void GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIDutyCycleLogicLvlBehavior(string channel);

	void GetCIDutyCycleDigFltrEnable(string channel, out int data);

	void SetCIDutyCycleDigFltrEnable(string channel, int data);

	void ResetCIDutyCycleDigFltrEnable(string channel);

	void GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data);

	void SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data);

	void ResetCIDutyCycleDigFltrMinPulseWidth(string channel);

	void GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data);

	void SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data);

	void ResetCIDutyCycleDigFltrTimebaseSrc(string channel);

	void GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data);

	void SetCIDutyCycleDigFltrTimebaseRate(string channel, double data);

	void ResetCIDutyCycleDigFltrTimebaseRate(string channel);

	void GetCIDutyCycleStartingEdge(string channel, out Edge1 data);

	void SetCIDutyCycleStartingEdge(string channel, Edge1 data);

	void ResetCIDutyCycleStartingEdge(string channel);

	/// <summary>
	/// The angular and linear encoder settings expose units, pulses per revolution or distance per
	/// pulse, and initial angle or position, matching the encoder creation parameters.
	/// </summary>
	void GetCIAngEncoderUnits(string channel, out AngleUnits2 data);

	void SetCIAngEncoderUnits(string channel, AngleUnits2 data);

	void ResetCIAngEncoderUnits(string channel);

	void GetCIAngEncoderPulsesPerRev(string channel, out uint data);

	void SetCIAngEncoderPulsesPerRev(string channel, uint data);

	void ResetCIAngEncoderPulsesPerRev(string channel);

	void GetCIAngEncoderInitialAngle(string channel, out double data);

	void SetCIAngEncoderInitialAngle(string channel, double data);

	void ResetCIAngEncoderInitialAngle(string channel);

	void GetCILinEncoderUnits(string channel, out LengthUnits3 data);

	void SetCILinEncoderUnits(string channel, LengthUnits3 data);

	void ResetCILinEncoderUnits(string channel);

	void GetCILinEncoderDistPerPulse(string channel, out double data);

	void SetCILinEncoderDistPerPulse(string channel, double data);

	void ResetCILinEncoderDistPerPulse(string channel);

	void GetCILinEncoderInitialPos(string channel, out double data);

	void SetCILinEncoderInitialPos(string channel, double data);

	void ResetCILinEncoderInitialPos(string channel);

	/// <summary>
	/// The decoding type is followed by A, B and Z inputs, each with terminal, InputTermCfg2, logic
	/// level, filter settings and sync.
	/// </summary>
	void GetCIEncoderDecodingType(string channel, out EncoderType2 data);

	void SetCIEncoderDecodingType(string channel, EncoderType2 data);

	void ResetCIEncoderDecodingType(string channel);

	void GetCIEncoderAInputTerm(string channel, out string data);

	void SetCIEncoderAInputTerm(string channel, string data);

	void ResetCIEncoderAInputTerm(string channel);

	void GetCIEncoderAInputTermCfg(string channel, out InputTermCfg2 data);

	void SetCIEncoderAInputTermCfg(string channel, InputTermCfg2 data);

	void ResetCIEncoderAInputTermCfg(string channel);

	void GetCIEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIEncoderAInputLogicLvlBehavior(string channel);

	void GetCIEncoderAInputDigFltrEnable(string channel, out int data);

	void SetCIEncoderAInputDigFltrEnable(string channel, int data);

	void ResetCIEncoderAInputDigFltrEnable(string channel);

	void GetCIEncoderAInputDigFltrMinPulseWidth(string channel, out double data);

	void SetCIEncoderAInputDigFltrMinPulseWidth(string channel, double data);

	void ResetCIEncoderAInputDigFltrMinPulseWidth(string channel);

	void GetCIEncoderAInputDigFltrTimebaseSrc(string channel, out string data);

	void SetCIEncoderAInputDigFltrTimebaseSrc(string channel, string data);

	void ResetCIEncoderAInputDigFltrTimebaseSrc(string channel);

	void GetCIEncoderAInputDigFltrTimebaseRate(string channel, out double data);

	void SetCIEncoderAInputDigFltrTimebaseRate(string channel, double data);

	void ResetCIEncoderAInputDigFltrTimebaseRate(string channel);

	void GetCIEncoderAInputDigSyncEnable(string channel, out int data);

	void SetCIEncoderAInputDigSyncEnable(string channel, int data);

	void ResetCIEncoderAInputDigSyncEnable(string channel);

	void GetCIEncoderBInputTerm(string channel, out string data);

	void SetCIEncoderBInputTerm(string channel, string data);

	void ResetCIEncoderBInputTerm(string channel);

	void GetCIEncoderBInputTermCfg(string channel, out InputTermCfg2 data);

	void SetCIEncoderBInputTermCfg(string channel, InputTermCfg2 data);

	void ResetCIEncoderBInputTermCfg(string channel);

	void GetCIEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIEncoderBInputLogicLvlBehavior(string channel);

	void GetCIEncoderBInputDigFltrEnable(string channel, out int data);

	void SetCIEncoderBInputDigFltrEnable(string channel, int data);

	void ResetCIEncoderBInputDigFltrEnable(string channel);

	void GetCIEncoderBInputDigFltrMinPulseWidth(string channel, out double data);

	void SetCIEncoderBInputDigFltrMinPulseWidth(string channel, double data);

	void ResetCIEncoderBInputDigFltrMinPulseWidth(string channel);

	void GetCIEncoderBInputDigFltrTimebaseSrc(string channel, out string data);

	void SetCIEncoderBInputDigFltrTimebaseSrc(string channel, string data);

	void ResetCIEncoderBInputDigFltrTimebaseSrc(string channel);

	void GetCIEncoderBInputDigFltrTimebaseRate(string channel, out double data);

	void SetCIEncoderBInputDigFltrTimebaseRate(string channel, double data);

	void ResetCIEncoderBInputDigFltrTimebaseRate(string channel);

	void GetCIEncoderBInputDigSyncEnable(string channel, out int data);

	void SetCIEncoderBInputDigSyncEnable(string channel, int data);

	void ResetCIEncoderBInputDigSyncEnable(string channel);

	void GetCIEncoderZInputTerm(string channel, out string data);

	void SetCIEncoderZInputTerm(string channel, string data);

	void ResetCIEncoderZInputTerm(string channel);

	void GetCIEncoderZInputTermCfg(string channel, out InputTermCfg2 data);

	void SetCIEncoderZInputTermCfg(string channel, InputTermCfg2 data);

	void ResetCIEncoderZInputTermCfg(string channel);

	void GetCIEncoderZInputLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIEncoderZInputLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIEncoderZInputLogicLvlBehavior(string channel);

	void GetCIEncoderZInputDigFltrEnable(string channel, out int data);

	void SetCIEncoderZInputDigFltrEnable(string channel, int data);

	void ResetCIEncoderZInputDigFltrEnable(string channel);

	void GetCIEncoderZInputDigFltrMinPulseWidth(string channel, out double data);

	void SetCIEncoderZInputDigFltrMinPulseWidth(string channel, double data);

	void ResetCIEncoderZInputDigFltrMinPulseWidth(string channel);

	void GetCIEncoderZInputDigFltrTimebaseSrc(string channel, out string data);

	void SetCIEncoderZInputDigFltrTimebaseSrc(string channel, string data);

	void ResetCIEncoderZInputDigFltrTimebaseSrc(string channel);

	void GetCIEncoderZInputDigFltrTimebaseRate(string channel, out double data);

	void SetCIEncoderZInputDigFltrTimebaseRate(string channel, double data);

	void ResetCIEncoderZInputDigFltrTimebaseRate(string channel);

	void GetCIEncoderZInputDigSyncEnable(string channel, out int data);

	void SetCIEncoderZInputDigSyncEnable(string channel, int data);

	void ResetCIEncoderZInputDigSyncEnable(string channel);

	/// <summary>
	/// The Z index enable is an int, the value a double and the phase an EncoderZIndexPhase1,
	/// matching the encoder creation parameters.
	/// </summary>
	void GetCIEncoderZIndexEnable(string channel, out int data);

	void SetCIEncoderZIndexEnable(string channel, int data);

	void ResetCIEncoderZIndexEnable(string channel);

	void GetCIEncoderZIndexVal(string channel, out double data);

	void SetCIEncoderZIndexVal(string channel, double data);

	void ResetCIEncoderZIndexVal(string channel);

	void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data);

	void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data);

	void ResetCIEncoderZIndexPhase(string channel);

	/// <summary>
	/// The pulse width settings: TimeUnits3 units, terminal, configuration, logic level, filter
	/// settings, sync and starting edge.
	/// </summary>
	void GetCIPulseWidthUnits(string channel, out TimeUnits3 data);

	void SetCIPulseWidthUnits(string channel, TimeUnits3 data);

	void ResetCIPulseWidthUnits(string channel);

	void GetCIPulseWidthTerm(string channel, out string data);

	void SetCIPulseWidthTerm(string channel, string data);

	void ResetCIPulseWidthTerm(string channel);

	void GetCIPulseWidthTermCfg(string channel, out InputTermCfg2 data);

	void SetCIPulseWidthTermCfg(string channel, InputTermCfg2 data);

	void ResetCIPulseWidthTermCfg(string channel);

	void GetCIPulseWidthLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIPulseWidthLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIPulseWidthLogicLvlBehavior(string channel);

	void GetCIPulseWidthDigFltrEnable(string channel, out int data);

	void SetCIPulseWidthDigFltrEnable(string channel, int data);

	void ResetCIPulseWidthDigFltrEnable(string channel);

	void GetCIPulseWidthDigFltrMinPulseWidth(string channel, out double data);

	void SetCIPulseWidthDigFltrMinPulseWidth(string channel, double data);

	void ResetCIPulseWidthDigFltrMinPulseWidth(string channel);

	void GetCIPulseWidthDigFltrTimebaseSrc(string channel, out string data);

	void SetCIPulseWidthDigFltrTimebaseSrc(string channel, string data);

	void ResetCIPulseWidthDigFltrTimebaseSrc(string channel);

	void GetCIPulseWidthDigFltrTimebaseRate(string channel, out double data);

	void SetCIPulseWidthDigFltrTimebaseRate(string channel, double data);

	void ResetCIPulseWidthDigFltrTimebaseRate(string channel);

	void GetCIPulseWidthDigSyncEnable(string channel, out int data);

	void SetCIPulseWidthDigSyncEnable(string channel, int data);

	void ResetCIPulseWidthDigSyncEnable(string channel);

	void GetCIPulseWidthStartingEdge(string channel, out Edge1 data);

	void SetCIPulseWidthStartingEdge(string channel, Edge1 data);

	void ResetCIPulseWidthStartingEdge(string channel);

	/// <summary>
	/// Timestamp units use TimeUnits, and the initial seconds value is a uint.
	/// </summary>
	void GetCITimestampUnits(string channel, out TimeUnits data);

	void SetCITimestampUnits(string channel, TimeUnits data);

	void ResetCITimestampUnits(string channel);

	void GetCITimestampInitialSeconds(string channel, out uint data);

	void SetCITimestampInitialSeconds(string channel, uint data);

	void ResetCITimestampInitialSeconds(string channel);

	/// <summary>
	/// The GPS sync method uses GpsSignalType1, as CreateCIGPSTimestampChan does; the sync source
	/// is a string.
	/// </summary>
	void GetCIGPSSyncMethod(string channel, out GpsSignalType1 data);

	void SetCIGPSSyncMethod(string channel, GpsSignalType1 data);

	void ResetCIGPSSyncMethod(string channel);

	void GetCIGPSSyncSrc(string channel, out string data);

	void SetCIGPSSyncSrc(string channel, string data);

	void ResetCIGPSSyncSrc(string channel);

	/// <summary>
	/// The encoder velocity settings: angular units and pulses per revolution, linear units and
	/// distance per pulse, decoding type, and A and B inputs; these inputs declare no sync enable
	/// and there is no Z input.
	/// </summary>
	void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data);

	void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data);

	void ResetCIVelocityAngEncoderUnits(string channel);

	void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data);

	void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data);

	void ResetCIVelocityAngEncoderPulsesPerRev(string channel);

	void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data);

	void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data);

	void ResetCIVelocityLinEncoderUnits(string channel);

	void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data);

	void SetCIVelocityLinEncoderDistPerPulse(string channel, double data);

	void ResetCIVelocityLinEncoderDistPerPulse(string channel);

	void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data);

	void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data);

	void ResetCIVelocityEncoderDecodingType(string channel);

	void GetCIVelocityEncoderAInputTerm(string channel, out string data);

	void SetCIVelocityEncoderAInputTerm(string channel, string data);

	void ResetCIVelocityEncoderAInputTerm(string channel);

	void GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data);

	void SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data);

	void ResetCIVelocityEncoderAInputTermCfg(string channel);

	void GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel);

	void GetCIVelocityEncoderAInputDigFltrEnable(string channel, out int data);

	void SetCIVelocityEncoderAInputDigFltrEnable(string channel, int data);

	void ResetCIVelocityEncoderAInputDigFltrEnable(string channel);

	void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out double data);

	void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, double data);

	void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel);

	void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out string data);

	void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, string data);

	void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel);

	void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out double data);

	void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, double data);

	void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel);

	void GetCIVelocityEncoderBInputTerm(string channel, out string data);

	void SetCIVelocityEncoderBInputTerm(string channel, string data);

	void ResetCIVelocityEncoderBInputTerm(string channel);

	void GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data);

	void SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data);

	void ResetCIVelocityEncoderBInputTermCfg(string channel);

	void GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel);

	void GetCIVelocityEncoderBInputDigFltrEnable(string channel, out int data);

	void SetCIVelocityEncoderBInputDigFltrEnable(string channel, int data);

	void ResetCIVelocityEncoderBInputDigFltrEnable(string channel);

	void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out double data);

	void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, double data);

	void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel);

	void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out string data);

	void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, string data);

	void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel);

	void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out double data);

	void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, double data);

	void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel);

	/// <summary>
	/// The velocity measurement time is a double and the divisor a uint.
	/// </summary>
	void GetCIVelocityMeasTime(string channel, out double data);

	void SetCIVelocityMeasTime(string channel, double data);

	void ResetCIVelocityMeasTime(string channel);

	void GetCIVelocityDiv(string channel, out uint data);

	void SetCIVelocityDiv(string channel, uint data);

	void ResetCIVelocityDiv(string channel);

	/// <summary>
	/// Two-edge separation has parallel first and second input groups, each ending with its own
	/// Edge1 edge.
	/// </summary>
	void GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data);

	void SetCITwoEdgeSepUnits(string channel, TimeUnits3 data);

	void ResetCITwoEdgeSepUnits(string channel);

	void GetCITwoEdgeSepFirstTerm(string channel, out string data);

	void SetCITwoEdgeSepFirstTerm(string channel, string data);

	void ResetCITwoEdgeSepFirstTerm(string channel);

	void GetCITwoEdgeSepFirstTermCfg(string channel, out InputTermCfg2 data);

	void SetCITwoEdgeSepFirstTermCfg(string channel, InputTermCfg2 data);

	void ResetCITwoEdgeSepFirstTermCfg(string channel);

	void GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel);

	void GetCITwoEdgeSepFirstDigFltrEnable(string channel, out int data);

	void SetCITwoEdgeSepFirstDigFltrEnable(string channel, int data);

	void ResetCITwoEdgeSepFirstDigFltrEnable(string channel);

	void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out double data);

	void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, double data);

	void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel);

	void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out string data);

	void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, string data);

	void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel);

	void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data);

	void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data);

	void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel);

	void GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data);

	void SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data);

	void ResetCITwoEdgeSepFirstDigSyncEnable(string channel);

	void GetCITwoEdgeSepFirstEdge(string channel, out Edge1 data);

	void SetCITwoEdgeSepFirstEdge(string channel, Edge1 data);

	void ResetCITwoEdgeSepFirstEdge(string channel);

	void GetCITwoEdgeSepSecondTerm(string channel, out string data);

	void SetCITwoEdgeSepSecondTerm(string channel, string data);

	void ResetCITwoEdgeSepSecondTerm(string channel);

	void GetCITwoEdgeSepSecondTermCfg(string channel, out InputTermCfg2 data);

	void SetCITwoEdgeSepSecondTermCfg(string channel, InputTermCfg2 data);

	void ResetCITwoEdgeSepSecondTermCfg(string channel);

	void GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel);

	void GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data);

	void SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data);

	void ResetCITwoEdgeSepSecondDigFltrEnable(string channel);

	void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data);

	void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data);

	void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel);

	void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data);

	void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data);

	void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel);

	void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data);

	void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data);

	void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel);

	void GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data);

	void SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data);

	void ResetCITwoEdgeSepSecondDigSyncEnable(string channel);

	void GetCITwoEdgeSepSecondEdge(string channel, out Edge1 data);

	void SetCITwoEdgeSepSecondEdge(string channel, Edge1 data);

	void ResetCITwoEdgeSepSecondEdge(string channel);

	/// <summary>
	/// The semi-period settings follow the pulse-width pattern with TimeUnits3 units.
	/// </summary>
	void GetCISemiPeriodUnits(string channel, out TimeUnits3 data);

	void SetCISemiPeriodUnits(string channel, TimeUnits3 data);

	void ResetCISemiPeriodUnits(string channel);

	void GetCISemiPeriodTerm(string channel, out string data);

	void SetCISemiPeriodTerm(string channel, string data);

	void ResetCISemiPeriodTerm(string channel);

	void GetCISemiPeriodTermCfg(string channel, out InputTermCfg2 data);

	void SetCISemiPeriodTermCfg(string channel, InputTermCfg2 data);

	void ResetCISemiPeriodTermCfg(string channel);

	void GetCISemiPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCISemiPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCISemiPeriodLogicLvlBehavior(string channel);

	void GetCISemiPeriodDigFltrEnable(string channel, out int data);

	void SetCISemiPeriodDigFltrEnable(string channel, int data);

	void ResetCISemiPeriodDigFltrEnable(string channel);

	void GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data);

	void SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data);

	void ResetCISemiPeriodDigFltrMinPulseWidth(string channel);

	void GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data);

	void SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data);

	void ResetCISemiPeriodDigFltrTimebaseSrc(string channel);

	void GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data);

	void SetCISemiPeriodDigFltrTimebaseRate(string channel, double data);

	void ResetCISemiPeriodDigFltrTimebaseRate(string channel);

	void GetCISemiPeriodDigSyncEnable(string channel, out int data);

	void SetCISemiPeriodDigSyncEnable(string channel, int data);

	void ResetCISemiPeriodDigSyncEnable(string channel);

	void GetCISemiPeriodStartingEdge(string channel, out Edge1 data);

	void SetCISemiPeriodStartingEdge(string channel, Edge1 data);

	void ResetCISemiPeriodStartingEdge(string channel);

	/// <summary>
	/// The pulse measurement inputs for frequency, time and ticks name their edge StartEdge rather
	/// than StartingEdge; ticks has no units accessor.
	/// </summary>
	void GetCIPulseFreqUnits(string channel, out FrequencyUnits2 data);

	void SetCIPulseFreqUnits(string channel, FrequencyUnits2 data);

	void ResetCIPulseFreqUnits(string channel);

	void GetCIPulseFreqTerm(string channel, out string data);

	void SetCIPulseFreqTerm(string channel, string data);

	void ResetCIPulseFreqTerm(string channel);

	void GetCIPulseFreqTermCfg(string channel, out InputTermCfg2 data);

	void SetCIPulseFreqTermCfg(string channel, InputTermCfg2 data);

	void ResetCIPulseFreqTermCfg(string channel);

	void GetCIPulseFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIPulseFreqLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIPulseFreqLogicLvlBehavior(string channel);

	void GetCIPulseFreqDigFltrEnable(string channel, out int data);

	void SetCIPulseFreqDigFltrEnable(string channel, int data);

	void ResetCIPulseFreqDigFltrEnable(string channel);

	void GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data);

	void SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data);

	void ResetCIPulseFreqDigFltrMinPulseWidth(string channel);

	void GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data);

	void SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data);

	void ResetCIPulseFreqDigFltrTimebaseSrc(string channel);

	void GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data);

	void SetCIPulseFreqDigFltrTimebaseRate(string channel, double data);

	void ResetCIPulseFreqDigFltrTimebaseRate(string channel);

	void GetCIPulseFreqDigSyncEnable(string channel, out int data);

	void SetCIPulseFreqDigSyncEnable(string channel, int data);

	void ResetCIPulseFreqDigSyncEnable(string channel);

	void GetCIPulseFreqStartEdge(string channel, out Edge1 data);

	void SetCIPulseFreqStartEdge(string channel, Edge1 data);

	void ResetCIPulseFreqStartEdge(string channel);

	void GetCIPulseTimeUnits(string channel, out TimeUnits2 data);

	void SetCIPulseTimeUnits(string channel, TimeUnits2 data);

	void ResetCIPulseTimeUnits(string channel);

	void GetCIPulseTimeTerm(string channel, out string data);

	void SetCIPulseTimeTerm(string channel, string data);

	void ResetCIPulseTimeTerm(string channel);

	void GetCIPulseTimeTermCfg(string channel, out InputTermCfg2 data);

	void SetCIPulseTimeTermCfg(string channel, InputTermCfg2 data);

	void ResetCIPulseTimeTermCfg(string channel);

	void GetCIPulseTimeLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIPulseTimeLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIPulseTimeLogicLvlBehavior(string channel);

	void GetCIPulseTimeDigFltrEnable(string channel, out int data);

	void SetCIPulseTimeDigFltrEnable(string channel, int data);

	void ResetCIPulseTimeDigFltrEnable(string channel);

	void GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data);

	void SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data);

	void ResetCIPulseTimeDigFltrMinPulseWidth(string channel);

	void GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data);

	void SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data);

	void ResetCIPulseTimeDigFltrTimebaseSrc(string channel);

	void GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data);

	void SetCIPulseTimeDigFltrTimebaseRate(string channel, double data);

	void ResetCIPulseTimeDigFltrTimebaseRate(string channel);

	void GetCIPulseTimeDigSyncEnable(string channel, out int data);

	void SetCIPulseTimeDigSyncEnable(string channel, int data);

	void ResetCIPulseTimeDigSyncEnable(string channel);

	void GetCIPulseTimeStartEdge(string channel, out Edge1 data);

	void SetCIPulseTimeStartEdge(string channel, Edge1 data);

	void ResetCIPulseTimeStartEdge(string channel);

	void GetCIPulseTicksTerm(string channel, out string data);

	void SetCIPulseTicksTerm(string channel, string data);

	void ResetCIPulseTicksTerm(string channel);

	void GetCIPulseTicksTermCfg(string channel, out InputTermCfg2 data);

	void SetCIPulseTicksTermCfg(string channel, InputTermCfg2 data);

	void ResetCIPulseTicksTermCfg(string channel);

	void GetCIPulseTicksLogicLvlBehavior(string channel, out LogicLvlBehavior data);

	void SetCIPulseTicksLogicLvlBehavior(string channel, LogicLvlBehavior data);

	void ResetCIPulseTicksLogicLvlBehavior(string channel);

	void GetCIPulseTicksDigFltrEnable(string channel, out int data);

	void SetCIPulseTicksDigFltrEnable(string channel, int data);

	void ResetCIPulseTicksDigFltrEnable(string channel);

	void GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data);

	void SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data);

	void ResetCIPulseTicksDigFltrMinPulseWidth(string channel);

	void GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data);

	void SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data);

	void ResetCIPulseTicksDigFltrTimebaseSrc(string channel);

	void GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data);

	void SetCIPulseTicksDigFltrTimebaseRate(string channel, double data);

	void ResetCIPulseTicksDigFltrTimebaseRate(string channel);

	void GetCIPulseTicksDigSyncEnable(string channel, out int data);

	void SetCIPulseTicksDigSyncEnable(string channel, int data);

	void ResetCIPulseTicksDigSyncEnable(string channel);

	void GetCIPulseTicksStartEdge(string channel, out Edge1 data);

	void SetCIPulseTicksStartEdge(string channel, Edge1 data);

	void ResetCIPulseTicksStartEdge(string channel);

	/// <summary>
	/// The counter input timebase settings: source, rate, active edge, filter settings and sync.
	/// </summary>
	void GetCICtrTimebaseSrc(string channel, out string data);

	void SetCICtrTimebaseSrc(string channel, string data);

	void ResetCICtrTimebaseSrc(string channel);

	void GetCICtrTimebaseRate(string channel, out double data);

	void SetCICtrTimebaseRate(string channel, double data);

	void ResetCICtrTimebaseRate(string channel);

	void GetCICtrTimebaseActiveEdge(string channel, out Edge1 data);

	void SetCICtrTimebaseActiveEdge(string channel, Edge1 data);

	void ResetCICtrTimebaseActiveEdge(string channel);

	void GetCICtrTimebaseDigFltrEnable(string channel, out int data);

	void SetCICtrTimebaseDigFltrEnable(string channel, int data);

	void ResetCICtrTimebaseDigFltrEnable(string channel);

	void GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data);

	void SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data);

	void ResetCICtrTimebaseDigFltrMinPulseWidth(string channel);

	void GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data);

	void SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data);

	void ResetCICtrTimebaseDigFltrTimebaseSrc(string channel);

	void GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data);

	void SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data);

	void ResetCICtrTimebaseDigFltrTimebaseRate(string channel);

	void GetCICtrTimebaseDigSyncEnable(string channel, out int data);

	void SetCICtrTimebaseDigSyncEnable(string channel, int data);

	void ResetCICtrTimebaseDigSyncEnable(string channel);

	/// <summary>
	/// The CI threshold voltage and filter settings use FilterResponse1, like the AI filter family.
	/// </summary>
	void GetCIThreshVoltage(string channel, out double data);

	void SetCIThreshVoltage(string channel, double data);

	void ResetCIThreshVoltage(string channel);

	void GetCIFilterEnable(string channel, out int data);

	void SetCIFilterEnable(string channel, int data);

	void ResetCIFilterEnable(string channel);

	void GetCIFilterFreq(string channel, out double data);

	void SetCIFilterFreq(string channel, double data);

	void ResetCIFilterFreq(string channel);

	void GetCIFilterResponse(string channel, out FilterResponse1 data);

	void SetCIFilterResponse(string channel, FilterResponse1 data);

	void ResetCIFilterResponse(string channel);

	void GetCIFilterOrder(string channel, out uint data);

	void SetCIFilterOrder(string channel, uint data);

	void ResetCIFilterOrder(string channel);

	/// <summary>
	/// The CI filter delay has only a Get member; its units are settable.
	/// </summary>
	void GetCIFilterDelay(string channel, out double data);

	void GetCIFilterDelayUnits(string channel, out DigitalWidthUnits4 data);

	void SetCIFilterDelayUnits(string channel, DigitalWidthUnits4 data);

	void ResetCIFilterDelayUnits(string channel);

	/// <summary>
	/// Count, output state and terminal-count-reached have only Get members.
	/// </summary>
	void GetCICount(string channel, out uint data);

	void GetCIOutputState(string channel, out Level1 data);

	void GetCITCReached(string channel, out int data);

	/// <summary>
	/// The master timebase divider is a uint.
	/// </summary>
	void GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data);

	void SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data);

	void ResetCICtrTimebaseMasterTimebaseDiv(string channel);

	/// <summary>
	/// The overrun behaviour comes with an int sentinel value.
	/// </summary>
	void GetCISampClkOverrunBehavior(string channel, out SampClkOverrunBehavior data);

	void SetCISampClkOverrunBehavior(string channel, SampClkOverrunBehavior data);

	void ResetCISampClkOverrunBehavior(string channel);

	void GetCISampClkOverrunSentinelVal(string channel, out int data);

	void SetCISampClkOverrunSentinelVal(string channel, int data);

	void ResetCISampClkOverrunSentinelVal(string channel);

	/// <summary>
	/// The CI transfer settings follow the shared input pattern.
	/// </summary>
	void GetCIDataXferMech(string channel, out DataTransferMechanism data);

	void SetCIDataXferMech(string channel, DataTransferMechanism data);

	void ResetCIDataXferMech(string channel);

	void GetCIDataXferReqCond(string channel, out InputDataTransferCondition data);

	void SetCIDataXferReqCond(string channel, InputDataTransferCondition data);

	void ResetCIDataXferReqCond(string channel);

	void GetCIUsbXferReqSize(string channel, out uint data);

	void SetCIUsbXferReqSize(string channel, uint data);

	void ResetCIUsbXferReqSize(string channel);

	void GetCIUsbXferReqCount(string channel, out uint data);

	void SetCIUsbXferReqCount(string channel, uint data);

	void ResetCIUsbXferReqCount(string channel);

	void GetCIMemMapEnable(string channel, out int data);

	void SetCIMemMapEnable(string channel, int data);

	void ResetCIMemMapEnable(string channel);

	/// <summary>
	/// The number of possibly invalid samples has only a Get member.
	/// </summary>
	void GetCINumPossiblyInvalidSamps(string channel, out uint data);

	/// <summary>
	/// Duplicate-count prevention, prescaler and maximum measurement period each have their own
	/// trio.
	/// </summary>
	void GetCIDupCountPrevent(string channel, out int data);

	void SetCIDupCountPrevent(string channel, int data);

	void ResetCIDupCountPrevent(string channel);

	void GetCIPrescaler(string channel, out uint data);

	void SetCIPrescaler(string channel, uint data);

	void ResetCIPrescaler(string channel);

	void GetCIMaxMeasPeriod(string channel, out double data);

	void SetCIMaxMeasPeriod(string channel, double data);

	void ResetCIMaxMeasPeriod(string channel);

	/// <summary>
	/// Output type has only a Get member. The pulse settings that follow cover time-based,
	/// frequency-based and tick-based definitions with three separate initial delays: two doubles
	/// and one uint.
	/// </summary>
	void GetCOOutputType(string channel, out COOutputType data);

	void GetCOPulseIdleState(string channel, out Level1 data);

	void SetCOPulseIdleState(string channel, Level1 data);

	void ResetCOPulseIdleState(string channel);

	void GetCOPulseTerm(string channel, out string data);

	void SetCOPulseTerm(string channel, string data);

	void ResetCOPulseTerm(string channel);

	void GetCOPulseTimeUnits(string channel, out TimeUnits2 data);

	void SetCOPulseTimeUnits(string channel, TimeUnits2 data);

	void ResetCOPulseTimeUnits(string channel);

	/// <summary>
	/// The high and low times correspond to highTime and lowTime in CreateCOPulseChanTime.
	/// </summary>
	void GetCOPulseHighTime(string channel, out double data);

	void SetCOPulseHighTime(string channel, double data);

	void ResetCOPulseHighTime(string channel);

	void GetCOPulseLowTime(string channel, out double data);

	void SetCOPulseLowTime(string channel, double data);

	void ResetCOPulseLowTime(string channel);

	void GetCOPulseTimeInitialDelay(string channel, out double data);

	void SetCOPulseTimeInitialDelay(string channel, double data);

	void ResetCOPulseTimeInitialDelay(string channel);

	/// <summary>
	/// The duty cycle and frequency correspond to CreateCOPulseChanFreq.
	/// </summary>
	void GetCOPulseDutyCyc(string channel, out double data);

	void SetCOPulseDutyCyc(string channel, double data);

	void ResetCOPulseDutyCyc(string channel);

	void GetCOPulseFreqUnits(string channel, out FrequencyUnits2 data);

	void SetCOPulseFreqUnits(string channel, FrequencyUnits2 data);

	void ResetCOPulseFreqUnits(string channel);

	void GetCOPulseFreq(string channel, out double data);

	void SetCOPulseFreq(string channel, double data);

	void ResetCOPulseFreq(string channel);

	void GetCOPulseFreqInitialDelay(string channel, out double data);

	void SetCOPulseFreqInitialDelay(string channel, double data);

	void ResetCOPulseFreqInitialDelay(string channel);

	/// <summary>
	/// The high, low and initial-delay tick values are uint here, int in CreateCOPulseChanTicks.
	/// </summary>
	void GetCOPulseHighTicks(string channel, out uint data);

	void SetCOPulseHighTicks(string channel, uint data);

	void ResetCOPulseHighTicks(string channel);

	void GetCOPulseLowTicks(string channel, out uint data);

	void SetCOPulseLowTicks(string channel, uint data);

	void ResetCOPulseLowTicks(string channel);

	void GetCOPulseTicksInitialDelay(string channel, out uint data);

	void SetCOPulseTicksInitialDelay(string channel, uint data);

	void ResetCOPulseTicksInitialDelay(string channel);

	/// <summary>
	/// The counter output timebase settings mirror the counter input timebase settings.
	/// </summary>
	void GetCOCtrTimebaseSrc(string channel, out string data);

	void SetCOCtrTimebaseSrc(string channel, string data);

	void ResetCOCtrTimebaseSrc(string channel);

	void GetCOCtrTimebaseRate(string channel, out double data);

	void SetCOCtrTimebaseRate(string channel, double data);

	void ResetCOCtrTimebaseRate(string channel);

	void GetCOCtrTimebaseActiveEdge(string channel, out Edge1 data);

	void SetCOCtrTimebaseActiveEdge(string channel, Edge1 data);

	void ResetCOCtrTimebaseActiveEdge(string channel);

	void GetCOCtrTimebaseDigFltrEnable(string channel, out int data);

	void SetCOCtrTimebaseDigFltrEnable(string channel, int data);

	void ResetCOCtrTimebaseDigFltrEnable(string channel);

	void GetCOCtrTimebaseDigFltrMinPulseWidth(string channel, out double data);

	void SetCOCtrTimebaseDigFltrMinPulseWidth(string channel, double data);

	void ResetCOCtrTimebaseDigFltrMinPulseWidth(string channel);

	void GetCOCtrTimebaseDigFltrTimebaseSrc(string channel, out string data);

	void SetCOCtrTimebaseDigFltrTimebaseSrc(string channel, string data);

	void ResetCOCtrTimebaseDigFltrTimebaseSrc(string channel);

	void GetCOCtrTimebaseDigFltrTimebaseRate(string channel, out double data);

	void SetCOCtrTimebaseDigFltrTimebaseRate(string channel, double data);

	void ResetCOCtrTimebaseDigFltrTimebaseRate(string channel);

	void GetCOCtrTimebaseDigSyncEnable(string channel, out int data);

	void SetCOCtrTimebaseDigSyncEnable(string channel, int data);

	void ResetCOCtrTimebaseDigSyncEnable(string channel);

	/// <summary>
	/// Count and output state have only Get members; the auto-increment count is settable.
	/// </summary>
	void GetCOCount(string channel, out uint data);

	void GetCOOutputState(string channel, out Level1 data);

	void GetCOAutoIncrCnt(string channel, out uint data);

	void SetCOAutoIncrCnt(string channel, uint data);

	void ResetCOAutoIncrCnt(string channel);

	void GetCOCtrTimebaseMasterTimebaseDiv(string channel, out uint data);

	void SetCOCtrTimebaseMasterTimebaseDiv(string channel, uint data);

	void ResetCOCtrTimebaseMasterTimebaseDiv(string channel);

	/// <summary>
	/// Pulse-done has only a Get member; the retrigger delay flag and ConstrainedGenMode are
	/// settable.
	/// </summary>
	void GetCOPulseDone(string channel, out int data);

	void GetCOEnableInitialDelayOnRetrigger(string channel, out int data);

	void SetCOEnableInitialDelayOnRetrigger(string channel, int data);

	void ResetCOEnableInitialDelayOnRetrigger(string channel);

	void GetCOConstrainedGenMode(string channel, out ConstrainedGenMode data);

	void SetCOConstrainedGenMode(string channel, ConstrainedGenMode data);

	void ResetCOConstrainedGenMode(string channel);

	/// <summary>
	/// The CO transfer settings use the output condition type, followed by the prescaler.
	/// </summary>
	void GetCOUseOnlyOnBrdMem(string channel, out int data);

	void SetCOUseOnlyOnBrdMem(string channel, int data);

	void ResetCOUseOnlyOnBrdMem(string channel);

	void GetCODataXferMech(string channel, out DataTransferMechanism data);

	void SetCODataXferMech(string channel, DataTransferMechanism data);

	void ResetCODataXferMech(string channel);

	void GetCODataXferReqCond(string channel, out OutputDataTransferCondition data);

	void SetCODataXferReqCond(string channel, OutputDataTransferCondition data);

	void ResetCODataXferReqCond(string channel);

	void GetCOUsbXferReqSize(string channel, out uint data);

	void SetCOUsbXferReqSize(string channel, uint data);

	void ResetCOUsbXferReqSize(string channel);

	void GetCOUsbXferReqCount(string channel, out uint data);

	void SetCOUsbXferReqCount(string channel, uint data);

	void ResetCOUsbXferReqCount(string channel);

	void GetCOMemMapEnable(string channel, out int data);

	void SetCOMemMapEnable(string channel, int data);

	void ResetCOMemMapEnable(string channel);

	void GetCOPrescaler(string channel, out uint data);

	void SetCOPrescaler(string channel, uint data);

	void ResetCOPrescaler(string channel);

	/// <summary>
	/// Ready-for-new-value has only a Get member.
	/// </summary>
	void GetCORdyForNewVal(string channel, out int data);

	/// <summary>
	/// The power channel settings: voltage and current setpoints, each with a read-only scaling
	/// coefficient array, an output enable flag, a read-only output state, idle behaviour and
	/// remote sense.
	/// </summary>
	void GetPwrVoltageSetpoint(string channel, out double data);

	void SetPwrVoltageSetpoint(string channel, double data);

	void ResetPwrVoltageSetpoint(string channel);

	void GetPwrVoltageDevScalingCoeff(string channel, out double[] data);

	void GetPwrCurrentSetpoint(string channel, out double data);

	void SetPwrCurrentSetpoint(string channel, double data);

	void ResetPwrCurrentSetpoint(string channel);

	void GetPwrCurrentDevScalingCoeff(string channel, out double[] data);

	void GetPwrOutputEnable(string channel, out int data);

	void SetPwrOutputEnable(string channel, int data);

	void ResetPwrOutputEnable(string channel);

	void GetPwrOutputState(string channel, out PowerOutputState data);

	void GetPwrIdleOutputBehavior(string channel, out PowerIdleOutputBehavior data);

	void SetPwrIdleOutputBehavior(string channel, PowerIdleOutputBehavior data);

	void ResetPwrIdleOutputBehavior(string channel);

	/// <summary>
	/// Remote sense uses Sense, the same enum as GetAIExcitSense.
	/// </summary>
	void GetPwrRemoteSense(string channel, out Sense data);

	void SetPwrRemoteSense(string channel, Sense data);

	void ResetPwrRemoteSense(string channel);

	/// <summary>
	/// Channel type and is-global have only Get members; the physical channel name has Get and Set
	/// with no Reset.
	/// </summary>
	void GetChanType(string channel, out ChannelType data);

	void GetPhysicalChanName(string channel, out string data);

	void SetPhysicalChanName(string channel, string data);

	void GetChanDescr(string channel, out string data);

	void SetChanDescr(string channel, string data);

	void ResetChanDescr(string channel);

	void GetChanIsGlobal(string channel, out int data);

	/// <summary>
	/// The sync unlock behaviour has its own trio.
	/// </summary>
	void GetChanSyncUnlockBehavior(string channel, out SyncUnlockBehavior data);

	void SetChanSyncUnlockBehavior(string channel, SyncUnlockBehavior data);

	void ResetChanSyncUnlockBehavior(string channel);

	/// <summary>
	/// The exported-signal accessors take no channel argument because they act on the whole task;
	/// they follow Get(out T), Set(T) and Reset().
	/// </summary>
	void GetExportedAIConvClkOutputTerm(out string data);

	void SetExportedAIConvClkOutputTerm(string data);

	void ResetExportedAIConvClkOutputTerm();

	/// <summary>
	/// The AI convert clock polarity has only a Get member.
	/// </summary>
	void GetExportedAIConvClkPulsePolarity(out Polarity2 data);

	/// <summary>
	/// The 10 MHz reference clock and 20 MHz timebase outputs are string terminals.
	/// </summary>
	void GetExported10MHzRefClkOutputTerm(out string data);

	void SetExported10MHzRefClkOutputTerm(string data);

	void ResetExported10MHzRefClkOutputTerm();

	void GetExported20MHzTimebaseOutputTerm(out string data);

	void SetExported20MHzTimebaseOutputTerm(string data);

	void ResetExported20MHzTimebaseOutputTerm();

	/// <summary>
	/// Sample clock export behaviour uses ExportActions3; the counter output event uses
	/// ExportActions2 and the handshake event ExportActions5.
	/// </summary>
	void GetExportedSampClkOutputBehavior(out ExportActions3 data);

	void SetExportedSampClkOutputBehavior(ExportActions3 data);

	void ResetExportedSampClkOutputBehavior();

	void GetExportedSampClkOutputTerm(out string data);

	void SetExportedSampClkOutputTerm(string data);

	void ResetExportedSampClkOutputTerm();

	void GetExportedSampClkDelayOffset(out double data);

	void SetExportedSampClkDelayOffset(double data);

	void ResetExportedSampClkDelayOffset();

	void GetExportedSampClkPulsePolarity(out Polarity2 data);

	void SetExportedSampClkPulsePolarity(Polarity2 data);

	void ResetExportedSampClkPulsePolarity();

	/// <summary>
	/// The timebase and divided timebase output terminals are separate string properties.
	/// </summary>
	void GetExportedSampClkTimebaseOutputTerm(out string data);

	void SetExportedSampClkTimebaseOutputTerm(string data);

	void ResetExportedSampClkTimebaseOutputTerm();

	void GetExportedDividedSampClkTimebaseOutputTerm(out string data);

	void SetExportedDividedSampClkTimebaseOutputTerm(string data);

	void ResetExportedDividedSampClkTimebaseOutputTerm();

	/// <summary>
	/// The advance trigger polarity has only a Get member; width units use DigitalWidthUnits3.
	/// </summary>
	void GetExportedAdvTrigOutputTerm(out string data);

	void SetExportedAdvTrigOutputTerm(string data);

	void ResetExportedAdvTrigOutputTerm();

	void GetExportedAdvTrigPulsePolarity(out Polarity2 data);

	void GetExportedAdvTrigPulseWidthUnits(out DigitalWidthUnits3 data);

	void SetExportedAdvTrigPulseWidthUnits(DigitalWidthUnits3 data);

	void ResetExportedAdvTrigPulseWidthUnits();

	void GetExportedAdvTrigPulseWidth(out double data);

	void SetExportedAdvTrigPulseWidth(double data);

	void ResetExportedAdvTrigPulseWidth();

	/// <summary>
	/// The pause trigger export uses an active level rather than a pulse polarity.
	/// </summary>
	void GetExportedPauseTrigOutputTerm(out string data);

	void SetExportedPauseTrigOutputTerm(string data);

	void ResetExportedPauseTrigOutputTerm();

	void GetExportedPauseTrigLvlActiveLvl(out Polarity2 data);

	void SetExportedPauseTrigLvlActiveLvl(Polarity2 data);

	void ResetExportedPauseTrigLvlActiveLvl();

	/// <summary>
	/// The reference and start trigger exports each have a terminal and a polarity.
	/// </summary>
	void GetExportedRefTrigOutputTerm(out string data);

	void SetExportedRefTrigOutputTerm(string data);

	void ResetExportedRefTrigOutputTerm();

	void GetExportedRefTrigPulsePolarity(out Polarity2 data);

	void SetExportedRefTrigPulsePolarity(Polarity2 data);

	void ResetExportedRefTrigPulsePolarity();

	void GetExportedStartTrigOutputTerm(out string data);

	void SetExportedStartTrigOutputTerm(string data);

	void ResetExportedStartTrigOutputTerm();

	void GetExportedStartTrigPulsePolarity(out Polarity2 data);

	void SetExportedStartTrigPulsePolarity(Polarity2 data);

	void ResetExportedStartTrigPulsePolarity();

	/// <summary>
	/// The advance-complete event has a terminal, delay, polarity and width.
	/// </summary>
	void GetExportedAdvCmpltEventOutputTerm(out string data);

	void SetExportedAdvCmpltEventOutputTerm(string data);

	void ResetExportedAdvCmpltEventOutputTerm();

	void GetExportedAdvCmpltEventDelay(out double data);

	void SetExportedAdvCmpltEventDelay(double data);

	void ResetExportedAdvCmpltEventDelay();

	void GetExportedAdvCmpltEventPulsePolarity(out Polarity2 data);

	void SetExportedAdvCmpltEventPulsePolarity(Polarity2 data);

	void ResetExportedAdvCmpltEventPulsePolarity();

	void GetExportedAdvCmpltEventPulseWidth(out double data);

	void SetExportedAdvCmpltEventPulseWidth(double data);

	void ResetExportedAdvCmpltEventPulseWidth();

	/// <summary>
	/// The hold-complete and change-detect events each have a terminal and a polarity.
	/// </summary>
	void GetExportedAIHoldCmpltEventOutputTerm(out string data);

	void SetExportedAIHoldCmpltEventOutputTerm(string data);

	void ResetExportedAIHoldCmpltEventOutputTerm();

	void GetExportedAIHoldCmpltEventPulsePolarity(out Polarity2 data);

	void SetExportedAIHoldCmpltEventPulsePolarity(Polarity2 data);

	void ResetExportedAIHoldCmpltEventPulsePolarity();

	void GetExportedChangeDetectEventOutputTerm(out string data);

	void SetExportedChangeDetectEventOutputTerm(string data);

	void ResetExportedChangeDetectEventOutputTerm();

	void GetExportedChangeDetectEventPulsePolarity(out Polarity2 data);

	void SetExportedChangeDetectEventPulsePolarity(Polarity2 data);

	void ResetExportedChangeDetectEventPulsePolarity();

	/// <summary>
	/// The counter output event adds a toggle idle state of type Level1.
	/// </summary>
	void GetExportedCtrOutEventOutputTerm(out string data);

	void SetExportedCtrOutEventOutputTerm(string data);

	void ResetExportedCtrOutEventOutputTerm();

	void GetExportedCtrOutEventOutputBehavior(out ExportActions2 data);

	void SetExportedCtrOutEventOutputBehavior(ExportActions2 data);

	void ResetExportedCtrOutEventOutputBehavior();

	void GetExportedCtrOutEventPulsePolarity(out Polarity2 data);

	void SetExportedCtrOutEventPulsePolarity(Polarity2 data);

	void ResetExportedCtrOutEventPulsePolarity();

	void GetExportedCtrOutEventToggleIdleState(out Level1 data);

	void SetExportedCtrOutEventToggleIdleState(Level1 data);

	void ResetExportedCtrOutEventToggleIdleState();

	/// <summary>
	/// The handshake event settings include interlocked asserted level, an int assert-on-start flag
	/// and a deassert delay.
	/// </summary>
	void GetExportedHshkEventOutputTerm(out string data);

	void SetExportedHshkEventOutputTerm(string data);

	void ResetExportedHshkEventOutputTerm();

	void GetExportedHshkEventOutputBehavior(out ExportActions5 data);

	void SetExportedHshkEventOutputBehavior(ExportActions5 data);

	void ResetExportedHshkEventOutputBehavior();

	void GetExportedHshkEventDelay(out double data);

	void SetExportedHshkEventDelay(double data);

	void ResetExportedHshkEventDelay();

	void GetExportedHshkEventInterlockedAssertedLvl(out Level1 data);

	void SetExportedHshkEventInterlockedAssertedLvl(Level1 data);

	void ResetExportedHshkEventInterlockedAssertedLvl();

	void GetExportedHshkEventInterlockedAssertOnStart(out int data);

	void SetExportedHshkEventInterlockedAssertOnStart(int data);

	void ResetExportedHshkEventInterlockedAssertOnStart();

	void GetExportedHshkEventInterlockedDeassertDelay(out double data);

	void SetExportedHshkEventInterlockedDeassertDelay(double data);

	void ResetExportedHshkEventInterlockedDeassertDelay();

	void GetExportedHshkEventPulsePolarity(out Polarity2 data);

	void SetExportedHshkEventPulsePolarity(Polarity2 data);

	void ResetExportedHshkEventPulsePolarity();

	void GetExportedHshkEventPulseWidth(out double data);

	void SetExportedHshkEventPulseWidth(double data);

	void ResetExportedHshkEventPulseWidth();

	/// <summary>
	/// The ready-for-transfer event has a deassert condition plus a uint custom threshold.
	/// </summary>
	void GetExportedRdyForXferEventOutputTerm(out string data);

	void SetExportedRdyForXferEventOutputTerm(string data);

	void ResetExportedRdyForXferEventOutputTerm();

	void GetExportedRdyForXferEventLvlActiveLvl(out Polarity2 data);

	void SetExportedRdyForXferEventLvlActiveLvl(Polarity2 data);

	void ResetExportedRdyForXferEventLvlActiveLvl();

	void GetExportedRdyForXferEventDeassertCond(out DeassertCondition data);

	void SetExportedRdyForXferEventDeassertCond(DeassertCondition data);

	void ResetExportedRdyForXferEventDeassertCond();

	void GetExportedRdyForXferEventDeassertCondCustomThreshold(out uint data);

	void SetExportedRdyForXferEventDeassertCondCustomThreshold(uint data);

	void ResetExportedRdyForXferEventDeassertCondCustomThreshold();

	/// <summary>
	/// The data-active and ready-for-start events have an active level; the sync pulse and watchdog
	/// events have only a terminal.
	/// </summary>
	void GetExportedDataActiveEventOutputTerm(out string data);

	void SetExportedDataActiveEventOutputTerm(string data);

	void ResetExportedDataActiveEventOutputTerm();

	void GetExportedDataActiveEventLvlActiveLvl(out Polarity2 data);

	void SetExportedDataActiveEventLvlActiveLvl(Polarity2 data);

	void ResetExportedDataActiveEventLvlActiveLvl();

	void GetExportedRdyForStartEventOutputTerm(out string data);

	void SetExportedRdyForStartEventOutputTerm(string data);

	void ResetExportedRdyForStartEventOutputTerm();

	void GetExportedRdyForStartEventLvlActiveLvl(out Polarity2 data);

	void SetExportedRdyForStartEventLvlActiveLvl(Polarity2 data);

	void ResetExportedRdyForStartEventLvlActiveLvl();

	void GetExportedSyncPulseEventOutputTerm(out string data);

	void SetExportedSyncPulseEventOutputTerm(string data);

	void ResetExportedSyncPulseEventOutputTerm();

	void GetExportedWatchdogExpiredEventOutputTerm(out string data);

	void SetExportedWatchdogExpiredEventOutputTerm(string data);

	void ResetExportedWatchdogExpiredEventOutputTerm();

	/// <summary>
	/// The read position settings: relative-to point and an int offset. Because the offset is
	/// signed it can point backwards; example: offset -100 from a position of 5,000 gives 4,900.
	/// </summary>
	void GetReadRelativeTo(out ReadRelativeTo data);

	void SetReadRelativeTo(ReadRelativeTo data);

	void ResetReadRelativeTo();

	void GetReadOffset(out int data);

	void SetReadOffset(int data);

	void ResetReadOffset();

	/// <summary>
	/// The channels to read are a string property, so reads can be narrowed to a subset of the
	/// task's channels.
	/// </summary>
	void GetReadChannelsToRead(out string data);

	void SetReadChannelsToRead(string data);

	void ResetReadChannelsToRead();

	/// <summary>
	/// Read-all-available and auto-start are int flags; overwrite uses OverwriteMode1.
	/// </summary>
	void GetReadReadAllAvailSamp(out int data);

	void SetReadReadAllAvailSamp(int data);

	void ResetReadReadAllAvailSamp();

	void GetReadAutoStart(out int data);

	void SetReadAutoStart(int data);

	void ResetReadAutoStart();

	void GetReadOverWrite(out OverwriteMode1 data);

	void SetReadOverWrite(OverwriteMode1 data);

	void ResetReadOverWrite();

	/// <summary>
	/// These logging accessors expose separately the four settings ConfigureLogging takes together,
	/// plus pause and file-size controls.
	/// </summary>
	void GetLoggingFilePath(out string data);

	void SetLoggingFilePath(string data);

	void ResetLoggingFilePath();

	void GetLoggingMode(out LoggingMode data);

	void SetLoggingMode(LoggingMode data);

	void ResetLoggingMode();

	void GetLoggingTDMSGroupName(out string data);

	void SetLoggingTDMSGroupName(string data);

	void ResetLoggingTDMSGroupName();

	void GetLoggingTDMSOperation(out LoggingOperation data);

	void SetLoggingTDMSOperation(LoggingOperation data);

	void ResetLoggingTDMSOperation();

	void GetLoggingPause(out int data);

	void SetLoggingPause(int data);

	void ResetLoggingPause();

	/// <summary>
	/// Samples per file and preallocation size are ulong while the file write size is uint.
	/// </summary>
	void GetLoggingSampsPerFile(out ulong data);

	void SetLoggingSampsPerFile(ulong data);

	void ResetLoggingSampsPerFile();

	void GetLoggingFileWriteSize(out uint data);

	void SetLoggingFileWriteSize(uint data);

	void ResetLoggingFileWriteSize();

	void GetLoggingFilePreallocationSize(out ulong data);

	void SetLoggingFilePreallocationSize(ulong data);

	void ResetLoggingFilePreallocationSize();

	/// <summary>
	/// The current read position and total samples acquired are ulong while the available count is
	/// uint. Example: at 1,000,000 samples per second a uint would wrap after 4,294,967,295
	/// samples, about 71.6 minutes, which the ulong totals avoid.
	/// </summary>
	void GetReadCurrReadPos(out ulong data);

	void GetReadAvailSampPerChan(out uint data);

	void GetReadTotalSampPerChanAcquired(out ulong data);

	/// <summary>
	/// Each read status comes as a pair: an int Exist flag and a string naming the affected
	/// channels, so callers can test the flag before fetching the list.
	/// </summary>
	void GetReadCommonModeRangeErrorChansExist(out int data);

	void GetReadCommonModeRangeErrorChans(out string data);

	void GetReadExcitFaultChansExist(out int data);

	void GetReadExcitFaultChans(out string data);

	void GetReadOvercurrentChansExist(out int data);

	void GetReadOvercurrentChans(out string data);

	void GetReadOvertemperatureChansExist(out int data);

	void GetReadOvertemperatureChans(out string data);

	void GetReadOpenChansExist(out int data);

	void GetReadOpenChans(out string data);

	/// <summary>
	/// The open-channel details string has no Exist flag of its own.
	/// </summary>
	void GetReadOpenChansDetails(out string data);

	void GetReadOpenCurrentLoopChansExist(out int data);

	void GetReadOpenCurrentLoopChans(out string data);

	void GetReadOpenThrmcplChansExist(out int data);

	void GetReadOpenThrmcplChans(out string data);

	void GetReadOverloadedChansExist(out int data);

	void GetReadOverloadedChans(out string data);

	void GetReadInputLimitsFaultChansExist(out int data);

	void GetReadInputLimitsFaultChans(out string data);

	void GetReadPLLUnlockedChansExist(out int data);

	void GetReadPLLUnlockedChans(out string data);

	void GetReadPowerSupplyFaultChansExist(out int data);

	void GetReadPowerSupplyFaultChans(out string data);

	void GetReadSyncUnlockedChansExist(out int data);

	void GetReadSyncUnlockedChans(out string data);

	/// <summary>
	/// Accessory insertion or removal uses the same flag-and-list pattern with devices instead of
	/// channels.
	/// </summary>
	void GetReadAccessoryInsertionOrRemovalDetected(out int data);

	void GetReadDevsWithInsertedOrRemovedAccessories(out string data);

	/// <summary>
	/// The remote sense, auxiliary power and reverse voltage pairs have no Read prefix but follow
	/// the same pattern.
	/// </summary>
	void GetRemoteSenseErrorChansExist(out int data);

	void GetRemoteSenseErrorChans(out string data);

	void GetAuxPowerErrorChansExist(out int data);

	void GetAuxPowerErrorChans(out string data);

	void GetReverseVoltageErrorChansExist(out int data);

	void GetReverseVoltageErrorChans(out string data);

	/// <summary>
	/// The overflow flag is a read-only int.
	/// </summary>
	void GetReadChangeDetectHasOverflowed(out int data);

	/// <summary>
	/// The raw data width, number of channels and bytes per channel are read-only uint values.
	/// </summary>
	void GetReadRawDataWidth(out uint data);

	void GetReadNumChans(out uint data);

	void GetReadDigitalLinesBytesPerChan(out uint data);

	/// <summary>
	/// The read wait mode uses WaitMode; the write side uses WaitMode2.
	/// </summary>
	void GetReadWaitMode(out WaitMode data);

	void SetReadWaitMode(WaitMode data);

	void ResetReadWaitMode();

	void GetReadSleepTime(out double data);

	void SetReadSleepTime(double data);

	void ResetReadSleepTime();

	/// <summary>
	/// The real-time settings: an int flag for converting late errors, a uint warm-up count,
	/// WaitMode3 and WaitMode4 modes, and a missed-sample flag.
	/// </summary>
	void GetRealTimeConvLateErrorsToWarnings(out int data);

	void SetRealTimeConvLateErrorsToWarnings(int data);

	void ResetRealTimeConvLateErrorsToWarnings();

	void GetRealTimeNumOfWarmupIters(out uint data);

	void SetRealTimeNumOfWarmupIters(uint data);

	void ResetRealTimeNumOfWarmupIters();

	void GetRealTimeWaitForNextSampClkWaitMode(out WaitMode3 data);

	void SetRealTimeWaitForNextSampClkWaitMode(WaitMode3 data);

	void ResetRealTimeWaitForNextSampClkWaitMode();

	void GetRealTimeReportMissedSamp(out int data);

	void SetRealTimeReportMissedSamp(int data);

	void ResetRealTimeReportMissedSamp();

	void GetRealTimeWriteRecoveryMode(out WaitMode4 data);

	void SetRealTimeWriteRecoveryMode(WaitMode4 data);

	void ResetRealTimeWriteRecoveryMode();

	/// <summary>
	/// The switch scan break and repeat modes are settable; waiting-for-advance has only a Get
	/// member.
	/// </summary>
	void GetSwitchScanBreakMode(out BreakMode data);

	void SetSwitchScanBreakMode(BreakMode data);

	void ResetSwitchScanBreakMode();

	void GetSwitchScanRepeatMode(out SwitchScanRepeatMode data);

	void SetSwitchScanRepeatMode(SwitchScanRepeatMode data);

	void ResetSwitchScanRepeatMode();

	void GetSwitchScanWaitingForAdv(out int data);

	/// <summary>
	/// Task name, channels, devices, their counts and completion all have only Get members.
	/// </summary>
	void GetTaskName(out string data);

	void GetTaskChannels(out string data);

	void GetTaskNumChans(out uint data);

	void GetTaskDevices(out string data);

	void GetTaskNumDevices(out uint data);

	void GetTaskComplete(out int data);

	/// <summary>
	/// The sample mode and per-channel count correspond to the sampleMode and sampsPerChan
	/// arguments of the Cfg*Timing methods.
	/// </summary>
	void GetSampQuantSampMode(out AcquisitionType data);

	void SetSampQuantSampMode(AcquisitionType data);

	void ResetSampQuantSampMode();

	void GetSampQuantSampPerChan(out ulong data);

	void SetSampQuantSampPerChan(ulong data);

	void ResetSampQuantSampPerChan();

	/// <summary>
	/// The sample timing type uses SampleTimingType.
	/// </summary>
	void GetSampTimingType(out SampleTimingType data);

	void SetSampTimingType(SampleTimingType data);

	void ResetSampTimingType();

	/// <summary>
	/// The rate is settable while the maximum rate has only a Get member.
	/// </summary>
	void GetSampClkRate(out double data);

	void SetSampClkRate(double data);

	void ResetSampClkRate();

	void GetSampClkMaxRate(out double data);

	/// <summary>
	/// The source is a string; the active edge uses Edge1, not the Edge taken by CfgSampClkTiming.
	/// </summary>
	void GetSampClkSrc(out string data);

	void SetSampClkSrc(string data);

	void ResetSampClkSrc();

	void GetSampClkActiveEdge(out Edge1 data);

	void SetSampClkActiveEdge(Edge1 data);

	void ResetSampClkActiveEdge();

	/// <summary>
	/// Overrun and underflow use OverflowBehavior and UnderflowBehavior.
	/// </summary>
	void GetSampClkOverrunBehavior(out OverflowBehavior data);

	void SetSampClkOverrunBehavior(OverflowBehavior data);

	void ResetSampClkOverrunBehavior();

	void GetSampClkUnderflowBehavior(out UnderflowBehavior data);

	void SetSampClkUnderflowBehavior(UnderflowBehavior data);

	void ResetSampClkUnderflowBehavior();

	/// <summary>
	/// The timebase divider is a uint; the sample clock terminal has only a Get member.
	/// </summary>
	void GetSampClkTimebaseDiv(out uint data);

	void SetSampClkTimebaseDiv(uint data);

	void ResetSampClkTimebaseDiv();

	void GetSampClkTerm(out string data);

	/// <summary>
	/// The timebase rate, source, edge and master divider are settable; the timebase terminal has
	/// only a Get member.
	/// </summary>
	void GetSampClkTimebaseRate(out double data);

	void SetSampClkTimebaseRate(double data);

	void ResetSampClkTimebaseRate();

	void GetSampClkTimebaseSrc(out string data);

	void SetSampClkTimebaseSrc(string data);

	void ResetSampClkTimebaseSrc();

	void GetSampClkTimebaseActiveEdge(out Edge1 data);

	void SetSampClkTimebaseActiveEdge(Edge1 data);

	void ResetSampClkTimebaseActiveEdge();

	void GetSampClkTimebaseMasterTimebaseDiv(out uint data);

	void SetSampClkTimebaseMasterTimebaseDiv(uint data);

	void ResetSampClkTimebaseMasterTimebaseDiv();

	void GetSampClkTimebaseTerm(out string data);

	/// <summary>
	/// The sample clock filter settings follow the common filter pattern.
	/// </summary>
	void GetSampClkDigFltrEnable(out int data);

	void SetSampClkDigFltrEnable(int data);

	void ResetSampClkDigFltrEnable();

	void GetSampClkDigFltrMinPulseWidth(out double data);

	void SetSampClkDigFltrMinPulseWidth(double data);

	void ResetSampClkDigFltrMinPulseWidth();

	void GetSampClkDigFltrTimebaseSrc(out string data);

	void SetSampClkDigFltrTimebaseSrc(string data);

	void ResetSampClkDigFltrTimebaseSrc();

	void GetSampClkDigFltrTimebaseRate(out double data);

	void SetSampClkDigFltrTimebaseRate(double data);

	void ResetSampClkDigFltrTimebaseRate();

	void GetSampClkDigSyncEnable(out int data);

	void SetSampClkDigSyncEnable(int data);

	void ResetSampClkDigSyncEnable();

	/// <summary>
	/// The initial-waveform dt setting is an int flag.
	/// </summary>
	void GetSampClkWriteWfmUseInitialWfmDT(out int data);

	void SetSampClkWriteWfmUseInitialWfmDT(int data);

	void ResetSampClkWriteWfmUseInitialWfmDT();

	/// <summary>
	/// The handshake settings: delay after transfer, start condition and sample-input-data-when.
	/// </summary>
	void GetHshkDelayAfterXfer(out double data);

	void SetHshkDelayAfterXfer(double data);

	void ResetHshkDelayAfterXfer();

	void GetHshkStartCond(out HandshakeStartCondition data);

	void SetHshkStartCond(HandshakeStartCondition data);

	void ResetHshkStartCond();

	void GetHshkSampleInputDataWhen(out SampleInputDataWhen data);

	void SetHshkSampleInputDataWhen(SampleInputDataWhen data);

	void ResetHshkSampleInputDataWhen();

	/// <summary>
	/// The change detection rising and falling channels are strings matching the arguments of
	/// CfgChangeDetectionTiming.
	/// </summary>
	void GetChangeDetectDIRisingEdgePhysicalChans(out string data);

	void SetChangeDetectDIRisingEdgePhysicalChans(string data);

	void ResetChangeDetectDIRisingEdgePhysicalChans();

	void GetChangeDetectDIFallingEdgePhysicalChans(out string data);

	void SetChangeDetectDIFallingEdgePhysicalChans(string data);

	void ResetChangeDetectDIFallingEdgePhysicalChans();

	void GetChangeDetectDITristate(out int data);

	void SetChangeDetectDITristate(int data);

	void ResetChangeDetectDITristate();

	/// <summary>
	/// On-demand simultaneous AO is an int flag; implicit underflow uses UnderflowBehavior.
	/// </summary>
	void GetOnDemandSimultaneousAOEnable(out int data);

	void SetOnDemandSimultaneousAOEnable(int data);

	void ResetOnDemandSimultaneousAOEnable();

	void GetImplicitUnderflowBehavior(out UnderflowBehavior data);

	void SetImplicitUnderflowBehavior(UnderflowBehavior data);

	void ResetImplicitUnderflowBehavior();

	/// <summary>
	/// Each AI convert setting comes as a plain trio and an Ex trio whose first argument is
	/// deviceNames, so a value can apply to the whole task or to named devices.
	/// </summary>
	void GetAIConvRate(out double data);

	void SetAIConvRate(double data);

	void ResetAIConvRate();

	void GetAIConvRateEx(string deviceNames, out double data);

	void SetAIConvRateEx(string deviceNames, double data);

	void ResetAIConvRateEx(string deviceNames);

	/// <summary>
	/// The maximum convert rate has only Get members, in both forms.
	/// </summary>
	void GetAIConvMaxRate(out double data);

	void GetAIConvMaxRateEx(string deviceNames, out double data);

	void GetAIConvSrc(out string data);

	void SetAIConvSrc(string data);

	void ResetAIConvSrc();

	void GetAIConvSrcEx(string deviceNames, out string data);

	void SetAIConvSrcEx(string deviceNames, string data);

	void ResetAIConvSrcEx(string deviceNames);

	void GetAIConvActiveEdge(out Edge1 data);

	void SetAIConvActiveEdge(Edge1 data);

	void ResetAIConvActiveEdge();

	void GetAIConvActiveEdgeEx(string deviceNames, out Edge1 data);

	void SetAIConvActiveEdgeEx(string deviceNames, Edge1 data);

	void ResetAIConvActiveEdgeEx(string deviceNames);

	void GetAIConvTimebaseDiv(out uint data);

	void SetAIConvTimebaseDiv(uint data);

	void ResetAIConvTimebaseDiv();

	void GetAIConvTimebaseDivEx(string deviceNames, out uint data);

	void SetAIConvTimebaseDivEx(string deviceNames, uint data);

	void ResetAIConvTimebaseDivEx(string deviceNames);

	/// <summary>
	/// The convert timebase source uses MIOAIConvertTbSrc in both forms.
	/// </summary>
	void GetAIConvTimebaseSrc(out MIOAIConvertTbSrc data);

	void SetAIConvTimebaseSrc(MIOAIConvertTbSrc data);

	void ResetAIConvTimebaseSrc();

	void GetAIConvTimebaseSrcEx(string deviceNames, out MIOAIConvertTbSrc data);

	void SetAIConvTimebaseSrcEx(string deviceNames, MIOAIConvertTbSrc data);

	void ResetAIConvTimebaseSrcEx(string deviceNames);

	/// <summary>
	/// The delay units use DigitalWidthUnits2, with plain and Ex forms.
	/// </summary>
	void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data);

	void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data);

	void ResetDelayFromSampClkDelayUnits();

	void GetDelayFromSampClkDelayUnitsEx(string deviceNames, out DigitalWidthUnits2 data);

	void SetDelayFromSampClkDelayUnitsEx(string deviceNames, DigitalWidthUnits2 data);

	void ResetDelayFromSampClkDelayUnitsEx(string deviceNames);

	void GetDelayFromSampClkDelay(out double data);

	void SetDelayFromSampClkDelay(double data);

	void ResetDelayFromSampClkDelay();

	void GetDelayFromSampClkDelayEx(string deviceNames, out double data);

	void SetDelayFromSampClkDelayEx(string deviceNames, double data);

	void ResetDelayFromSampClkDelayEx(string deviceNames);

	/// <summary>
	/// The convert filter settings also come in plain and Ex forms.
	/// </summary>
	void GetAIConvDigFltrEnable(out int data);

	void SetAIConvDigFltrEnable(int data);

	void ResetAIConvDigFltrEnable();

	void GetAIConvDigFltrEnableEx(string deviceNames, out int data);

	void SetAIConvDigFltrEnableEx(string deviceNames, int data);

	void ResetAIConvDigFltrEnableEx(string deviceNames);

	void GetAIConvDigFltrMinPulseWidth(out double data);

	void SetAIConvDigFltrMinPulseWidth(double data);

	void ResetAIConvDigFltrMinPulseWidth();

	void GetAIConvDigFltrMinPulseWidthEx(string deviceNames, out double data);

	void SetAIConvDigFltrMinPulseWidthEx(string deviceNames, double data);

	void ResetAIConvDigFltrMinPulseWidthEx(string deviceNames);

	void GetAIConvDigFltrTimebaseSrc(out string data);

	void SetAIConvDigFltrTimebaseSrc(string data);

	void ResetAIConvDigFltrTimebaseSrc();

	void GetAIConvDigFltrTimebaseSrcEx(string deviceNames, out string data);

	void SetAIConvDigFltrTimebaseSrcEx(string deviceNames, string data);

	void ResetAIConvDigFltrTimebaseSrcEx(string deviceNames);

	void GetAIConvDigFltrTimebaseRate(out double data);

	void SetAIConvDigFltrTimebaseRate(double data);

	void ResetAIConvDigFltrTimebaseRate();

	void GetAIConvDigFltrTimebaseRateEx(string deviceNames, out double data);

	void SetAIConvDigFltrTimebaseRateEx(string deviceNames, double data);

	void ResetAIConvDigFltrTimebaseRateEx(string deviceNames);

	void GetAIConvDigSyncEnable(out int data);

	void SetAIConvDigSyncEnable(int data);

	void ResetAIConvDigSyncEnable();

	void GetAIConvDigSyncEnableEx(string deviceNames, out int data);

	void SetAIConvDigSyncEnableEx(string deviceNames, int data);

	void ResetAIConvDigSyncEnableEx(string deviceNames);

	/// <summary>
	/// The master timebase and reference clock each have a rate and a source.
	/// </summary>
	void GetMasterTimebaseRate(out double data);

	void SetMasterTimebaseRate(double data);

	void ResetMasterTimebaseRate();

	void GetMasterTimebaseSrc(out string data);

	void SetMasterTimebaseSrc(string data);

	void ResetMasterTimebaseSrc();

	void GetRefClkRate(out double data);

	void SetRefClkRate(double data);

	void ResetRefClkRate();

	void GetRefClkSrc(out string data);

	void SetRefClkSrc(string data);

	void ResetRefClkSrc();

	/// <summary>
	/// The sync pulse type is SyncPulseType and the source a string.
	/// </summary>
	void GetSyncPulseType(out SyncPulseType data);

	void SetSyncPulseType(SyncPulseType data);

	void ResetSyncPulseType();

	void GetSyncPulseSrc(out string data);

	void SetSyncPulseSrc(string data);

	void ResetSyncPulseSrc();

	/// <summary>
	/// The time-when getters differ only in out type, so out var is ambiguous and an explicitly
	/// typed variable is needed; the setters differ by input type and resolve normally.
	/// </summary>
	void GetSyncPulseTimeWhen(out PrecisionDateTime data);

	void GetSyncPulseTimeWhen(out DateTime data);

	void SetSyncPulseTimeWhen(PrecisionDateTime data);

	void SetSyncPulseTimeWhen(DateTime data);

	void ResetSyncPulseTimeWhen();

	void GetSyncPulseTimeTimescale(out Timescale2 data);

	void SetSyncPulseTimeTimescale(Timescale2 data);

	void ResetSyncPulseTimeTimescale();

	/// <summary>
	/// The sync time and reset time have only Get members; the minimum delay and reset delay are
	/// settable.
	/// </summary>
	void GetSyncPulseSyncTime(out double data);

	void GetSyncPulseMinDelayToStart(out double data);

	void SetSyncPulseMinDelayToStart(double data);

	void ResetSyncPulseMinDelayToStart();

	void GetSyncPulseResetTime(out double data);

	void GetSyncPulseResetDelay(out double data);

	void SetSyncPulseResetDelay(double data);

	void ResetSyncPulseResetDelay();

	/// <summary>
	/// The sync pulse terminal has only a Get member; the sync clock interval is a uint.
	/// </summary>
	void GetSyncPulseTerm(out string data);

	void GetSyncClkInterval(out uint data);

	void SetSyncClkInterval(uint data);

	void ResetSyncClkInterval();

	/// <summary>
	/// The timing engine is a uint.
	/// </summary>
	void GetSampTimingEngine(out uint data);

	void SetSampTimingEngine(uint data);

	void ResetSampTimingEngine();

	/// <summary>
	/// The first-sample timestamp has an enable flag, a Timescale2 timescale and a read-only value
	/// in two overloads.
	/// </summary>
	void GetFirstSampTimestampEnable(out int data);

	void SetFirstSampTimestampEnable(int data);

	void ResetFirstSampTimestampEnable();

	void GetFirstSampTimestampTimescale(out Timescale2 data);

	void SetFirstSampTimestampTimescale(Timescale2 data);

	void ResetFirstSampTimestampTimescale();

	void GetFirstSampTimestampVal(out PrecisionDateTime data);

	void GetFirstSampTimestampVal(out DateTime data);

	/// <summary>
	/// The first sample clock time has getters and setters for both PrecisionDateTime and DateTime,
	/// plus a timescale and offset.
	/// </summary>
	void GetFirstSampClkWhen(out PrecisionDateTime data);

	void GetFirstSampClkWhen(out DateTime data);

	void SetFirstSampClkWhen(PrecisionDateTime data);

	void SetFirstSampClkWhen(DateTime data);

	void ResetFirstSampClkWhen();

	void GetFirstSampClkTimescale(out Timescale2 data);

	void SetFirstSampClkTimescale(Timescale2 data);

	void ResetFirstSampClkTimescale();

	void GetFirstSampClkOffset(out double data);

	void SetFirstSampClkOffset(double data);

	void ResetFirstSampClkOffset();

	/// <summary>
	/// The start trigger type uses TriggerType10 and the terminal has only a Get member; the groups
	/// that follow configure digital edge, digital pattern, analog edge, multi-edge and window
	/// triggers.
	/// </summary>
	void GetStartTrigType(out TriggerType10 data);

	void SetStartTrigType(TriggerType10 data);

	void ResetStartTrigType();

	void GetStartTrigTerm(out string data);

	/// <summary>
	/// The digital edge start trigger settings follow the common source, edge, filter and sync
	/// pattern.
	/// </summary>
	void GetDigEdgeStartTrigSrc(out string data);

	void SetDigEdgeStartTrigSrc(string data);

	void ResetDigEdgeStartTrigSrc();

	void GetDigEdgeStartTrigEdge(out Edge1 data);

	void SetDigEdgeStartTrigEdge(Edge1 data);

	void ResetDigEdgeStartTrigEdge();

	void GetDigEdgeStartTrigDigFltrEnable(out int data);

	void SetDigEdgeStartTrigDigFltrEnable(int data);

	void ResetDigEdgeStartTrigDigFltrEnable();

	void GetDigEdgeStartTrigDigFltrMinPulseWidth(out double data);

	void SetDigEdgeStartTrigDigFltrMinPulseWidth(double data);

	void ResetDigEdgeStartTrigDigFltrMinPulseWidth();

	void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data);

	void SetDigEdgeStartTrigDigFltrTimebaseSrc(string data);

	void ResetDigEdgeStartTrigDigFltrTimebaseSrc();

	void GetDigEdgeStartTrigDigFltrTimebaseRate(out double data);

	void SetDigEdgeStartTrigDigFltrTimebaseRate(double data);

	void ResetDigEdgeStartTrigDigFltrTimebaseRate();

	void GetDigEdgeStartTrigDigSyncEnable(out int data);

	void SetDigEdgeStartTrigDigSyncEnable(int data);

	void ResetDigEdgeStartTrigDigSyncEnable();

	/// <summary>
	/// The pattern start trigger settings are source, pattern string and DigitalPatternCondition1.
	/// </summary>
	void GetDigPatternStartTrigSrc(out string data);

	void SetDigPatternStartTrigSrc(string data);

	void ResetDigPatternStartTrigSrc();

	void GetDigPatternStartTrigPattern(out string data);

	void SetDigPatternStartTrigPattern(string data);

	void ResetDigPatternStartTrigPattern();

	void GetDigPatternStartTrigWhen(out DigitalPatternCondition1 data);

	void SetDigPatternStartTrigWhen(DigitalPatternCondition1 data);

	void ResetDigPatternStartTrigWhen();

	/// <summary>
	/// The analog edge settings: source, Slope1, level, hysteresis, Coupling2 and filter settings.
	/// </summary>
	void GetAnlgEdgeStartTrigSrc(out string data);

	void SetAnlgEdgeStartTrigSrc(string data);

	void ResetAnlgEdgeStartTrigSrc();

	void GetAnlgEdgeStartTrigSlope(out Slope1 data);

	void SetAnlgEdgeStartTrigSlope(Slope1 data);

	void ResetAnlgEdgeStartTrigSlope();

	void GetAnlgEdgeStartTrigLvl(out double data);

	void SetAnlgEdgeStartTrigLvl(double data);

	void ResetAnlgEdgeStartTrigLvl();

	void GetAnlgEdgeStartTrigHyst(out double data);

	void SetAnlgEdgeStartTrigHyst(double data);

	void ResetAnlgEdgeStartTrigHyst();

	void GetAnlgEdgeStartTrigCoupling(out Coupling2 data);

	void SetAnlgEdgeStartTrigCoupling(Coupling2 data);

	void ResetAnlgEdgeStartTrigCoupling();

	void GetAnlgEdgeStartTrigDigFltrEnable(out int data);

	void SetAnlgEdgeStartTrigDigFltrEnable(int data);

	void ResetAnlgEdgeStartTrigDigFltrEnable();

	void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth();

	void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc();

	void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data);

	void SetAnlgEdgeStartTrigDigFltrTimebaseRate(double data);

	void ResetAnlgEdgeStartTrigDigFltrTimebaseRate();

	void GetAnlgEdgeStartTrigDigSyncEnable(out int data);

	void SetAnlgEdgeStartTrigDigSyncEnable(int data);

	void ResetAnlgEdgeStartTrigDigSyncEnable();

	/// <summary>
	/// The multi-edge sources are one string while slopes, levels, hysteresis values and couplings
	/// are separate arrays, so all four arrays have to stay in step with the sources.
	/// </summary>
	void GetAnlgMultiEdgeStartTrigSrcs(out string data);

	void SetAnlgMultiEdgeStartTrigSrcs(string data);

	void ResetAnlgMultiEdgeStartTrigSrcs();

	void GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data);

	void SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data);

	void ResetAnlgMultiEdgeStartTrigSlopes();

	void GetAnlgMultiEdgeStartTrigLvls(out double[] data);

	void SetAnlgMultiEdgeStartTrigLvls(double[] data);

	void ResetAnlgMultiEdgeStartTrigLvls();

	void GetAnlgMultiEdgeStartTrigHysts(out double[] data);

	void SetAnlgMultiEdgeStartTrigHysts(double[] data);

	void ResetAnlgMultiEdgeStartTrigHysts();

	void GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data);

	void SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data);

	void ResetAnlgMultiEdgeStartTrigCouplings();

	/// <summary>
	/// The window start trigger uses WindowTriggerCondition1 with top and bottom levels.
	/// </summary>
	void GetAnlgWinStartTrigSrc(out string data);

	void SetAnlgWinStartTrigSrc(string data);

	void ResetAnlgWinStartTrigSrc();

	void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data);

	void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data);

	void ResetAnlgWinStartTrigWhen();

	void GetAnlgWinStartTrigTop(out double data);

	void SetAnlgWinStartTrigTop(double data);

	void ResetAnlgWinStartTrigTop();

	void GetAnlgWinStartTrigBtm(out double data);

	void SetAnlgWinStartTrigBtm(double data);

	void ResetAnlgWinStartTrigBtm();

	void GetAnlgWinStartTrigCoupling(out Coupling2 data);

	void SetAnlgWinStartTrigCoupling(Coupling2 data);

	void ResetAnlgWinStartTrigCoupling();

	void GetAnlgWinStartTrigDigFltrEnable(out int data);

	void SetAnlgWinStartTrigDigFltrEnable(int data);

	void ResetAnlgWinStartTrigDigFltrEnable();

	void GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgWinStartTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgWinStartTrigDigFltrMinPulseWidth();

	void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgWinStartTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgWinStartTrigDigFltrTimebaseSrc();

	void GetAnlgWinStartTrigDigFltrTimebaseRate(out double data);

	void SetAnlgWinStartTrigDigFltrTimebaseRate(double data);

	void ResetAnlgWinStartTrigDigFltrTimebaseRate();

	void GetAnlgWinStartTrigDigSyncEnable(out int data);

	void SetAnlgWinStartTrigDigSyncEnable(int data);

	void ResetAnlgWinStartTrigDigSyncEnable();

	/// <summary>
	/// The start trigger time has overloads for both time types.
	/// </summary>
	void GetStartTrigTrigWhen(out PrecisionDateTime data);

	void GetStartTrigTrigWhen(out DateTime data);

	void SetStartTrigTrigWhen(PrecisionDateTime data);

	void SetStartTrigTrigWhen(DateTime data);

	void ResetStartTrigTrigWhen();

	void GetStartTrigTimescale(out Timescale2 data);

	void SetStartTrigTimescale(Timescale2 data);

	void ResetStartTrigTimescale();

	/// <summary>
	/// The start trigger timestamp has an enable, a timescale and a read-only value in two
	/// overloads.
	/// </summary>
	void GetStartTrigTimestampEnable(out int data);

	void SetStartTrigTimestampEnable(int data);

	void ResetStartTrigTimestampEnable();

	void GetStartTrigTimestampTimescale(out Timescale2 data);

	void SetStartTrigTimestampTimescale(Timescale2 data);

	void ResetStartTrigTimestampTimescale();

	void GetStartTrigTimestampVal(out PrecisionDateTime data);

	void GetStartTrigTimestampVal(out DateTime data);

	/// <summary>
	/// The start trigger delay units use DigitalWidthUnits1.
	/// </summary>
	void GetStartTrigDelay(out double data);

	void SetStartTrigDelay(double data);

	void ResetStartTrigDelay();

	void GetStartTrigDelayUnits(out DigitalWidthUnits1 data);

	void SetStartTrigDelayUnits(DigitalWidthUnits1 data);

	void ResetStartTrigDelayUnits();

	/// <summary>
	/// The retrigger settings: an int flag, trigger and retrigger windows, and a uint maximum
	/// trigger count.
	/// </summary>
	void GetStartTrigRetriggerable(out int data);

	void SetStartTrigRetriggerable(int data);

	void ResetStartTrigRetriggerable();

	void GetStartTrigTrigWin(out double data);

	void SetStartTrigTrigWin(double data);

	void ResetStartTrigTrigWin();

	void GetStartTrigRetriggerWin(out double data);

	void SetStartTrigRetriggerWin(double data);

	void ResetStartTrigRetriggerWin();

	void GetStartTrigMaxNumTrigsToDetect(out uint data);

	void SetStartTrigMaxNumTrigsToDetect(uint data);

	void ResetStartTrigMaxNumTrigsToDetect();

	/// <summary>
	/// The reference trigger type uses TriggerType8; pretrigger samples are uint, matching the
	/// pretriggerSamples argument of the Cfg*RefTrig methods.
	/// </summary>
	void GetRefTrigType(out TriggerType8 data);

	void SetRefTrigType(TriggerType8 data);

	void ResetRefTrigType();

	void GetRefTrigPretrigSamples(out uint data);

	void SetRefTrigPretrigSamples(uint data);

	void ResetRefTrigPretrigSamples();

	/// <summary>
	/// The reference trigger terminal has only a Get member.
	/// </summary>
	void GetRefTrigTerm(out string data);

	/// <summary>
	/// The reference digital edge, pattern, analog edge, multi-edge and window settings mirror the
	/// start trigger ones.
	/// </summary>
	void GetDigEdgeRefTrigSrc(out string data);

	void SetDigEdgeRefTrigSrc(string data);

	void ResetDigEdgeRefTrigSrc();

	void GetDigEdgeRefTrigEdge(out Edge1 data);

	void SetDigEdgeRefTrigEdge(Edge1 data);

	void ResetDigEdgeRefTrigEdge();

	void GetDigEdgeRefTrigDigFltrEnable(out int data);

	void SetDigEdgeRefTrigDigFltrEnable(int data);

	void ResetDigEdgeRefTrigDigFltrEnable();

	void GetDigEdgeRefTrigDigFltrMinPulseWidth(out double data);

	void SetDigEdgeRefTrigDigFltrMinPulseWidth(double data);

	void ResetDigEdgeRefTrigDigFltrMinPulseWidth();

	void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data);

	void SetDigEdgeRefTrigDigFltrTimebaseSrc(string data);

	void ResetDigEdgeRefTrigDigFltrTimebaseSrc();

	void GetDigEdgeRefTrigDigFltrTimebaseRate(out double data);

	void SetDigEdgeRefTrigDigFltrTimebaseRate(double data);

	void ResetDigEdgeRefTrigDigFltrTimebaseRate();

	void GetDigEdgeRefTrigDigSyncEnable(out int data);

	void SetDigEdgeRefTrigDigSyncEnable(int data);

	void ResetDigEdgeRefTrigDigSyncEnable();

	void GetDigPatternRefTrigSrc(out string data);

	void SetDigPatternRefTrigSrc(string data);

	void ResetDigPatternRefTrigSrc();

	void GetDigPatternRefTrigPattern(out string data);

	void SetDigPatternRefTrigPattern(string data);

	void ResetDigPatternRefTrigPattern();

	void GetDigPatternRefTrigWhen(out DigitalPatternCondition1 data);

	void SetDigPatternRefTrigWhen(DigitalPatternCondition1 data);

	void ResetDigPatternRefTrigWhen();

	void GetAnlgEdgeRefTrigSrc(out string data);

	void SetAnlgEdgeRefTrigSrc(string data);

	void ResetAnlgEdgeRefTrigSrc();

	void GetAnlgEdgeRefTrigSlope(out Slope1 data);

	void SetAnlgEdgeRefTrigSlope(Slope1 data);

	void ResetAnlgEdgeRefTrigSlope();

	void GetAnlgEdgeRefTrigLvl(out double data);

	void SetAnlgEdgeRefTrigLvl(double data);

	void ResetAnlgEdgeRefTrigLvl();

	void GetAnlgEdgeRefTrigHyst(out double data);

	void SetAnlgEdgeRefTrigHyst(double data);

	void ResetAnlgEdgeRefTrigHyst();

	void GetAnlgEdgeRefTrigCoupling(out Coupling2 data);

	void SetAnlgEdgeRefTrigCoupling(Coupling2 data);

	void ResetAnlgEdgeRefTrigCoupling();

	void GetAnlgEdgeRefTrigDigFltrEnable(out int data);

	void SetAnlgEdgeRefTrigDigFltrEnable(int data);

	void ResetAnlgEdgeRefTrigDigFltrEnable();

	void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth();

	void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc();

	void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data);

	void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double data);

	void ResetAnlgEdgeRefTrigDigFltrTimebaseRate();

	void GetAnlgEdgeRefTrigDigSyncEnable(out int data);

	void SetAnlgEdgeRefTrigDigSyncEnable(int data);

	void ResetAnlgEdgeRefTrigDigSyncEnable();

	/// <summary>
	/// As with the start trigger, the multi-edge arrays are separate properties that have to line
	/// up with the sources string.
	/// </summary>
	void GetAnlgMultiEdgeRefTrigSrcs(out string data);

	void SetAnlgMultiEdgeRefTrigSrcs(string data);

	void ResetAnlgMultiEdgeRefTrigSrcs();

	void GetAnlgMultiEdgeRefTrigSlopes(out Slope1[] data);

	void SetAnlgMultiEdgeRefTrigSlopes(Slope1[] data);

	void ResetAnlgMultiEdgeRefTrigSlopes();

	void GetAnlgMultiEdgeRefTrigLvls(out double[] data);

	void SetAnlgMultiEdgeRefTrigLvls(double[] data);

	void ResetAnlgMultiEdgeRefTrigLvls();

	void GetAnlgMultiEdgeRefTrigHysts(out double[] data);

	void SetAnlgMultiEdgeRefTrigHysts(double[] data);

	void ResetAnlgMultiEdgeRefTrigHysts();

	void GetAnlgMultiEdgeRefTrigCouplings(out Coupling2[] data);

	void SetAnlgMultiEdgeRefTrigCouplings(Coupling2[] data);

	void ResetAnlgMultiEdgeRefTrigCouplings();

	void GetAnlgWinRefTrigSrc(out string data);

	void SetAnlgWinRefTrigSrc(string data);

	void ResetAnlgWinRefTrigSrc();

	void GetAnlgWinRefTrigWhen(out WindowTriggerCondition1 data);

	void SetAnlgWinRefTrigWhen(WindowTriggerCondition1 data);

	void ResetAnlgWinRefTrigWhen();

	void GetAnlgWinRefTrigTop(out double data);

	void SetAnlgWinRefTrigTop(double data);

	void ResetAnlgWinRefTrigTop();

	void GetAnlgWinRefTrigBtm(out double data);

	void SetAnlgWinRefTrigBtm(double data);

	void ResetAnlgWinRefTrigBtm();

	void GetAnlgWinRefTrigCoupling(out Coupling2 data);

	void SetAnlgWinRefTrigCoupling(Coupling2 data);

	void ResetAnlgWinRefTrigCoupling();

	void GetAnlgWinRefTrigDigFltrEnable(out int data);

	void SetAnlgWinRefTrigDigFltrEnable(int data);

	void ResetAnlgWinRefTrigDigFltrEnable();

	void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgWinRefTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgWinRefTrigDigFltrMinPulseWidth();

	void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgWinRefTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgWinRefTrigDigFltrTimebaseSrc();

	void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data);

	void SetAnlgWinRefTrigDigFltrTimebaseRate(double data);

	void ResetAnlgWinRefTrigDigFltrTimebaseRate();

	void GetAnlgWinRefTrigDigSyncEnable(out int data);

	void SetAnlgWinRefTrigDigSyncEnable(int data);

	void ResetAnlgWinRefTrigDigSyncEnable();

	/// <summary>
	/// Auto-trigger has an enable flag and a read-only triggered flag.
	/// </summary>
	void GetRefTrigAutoTrigEnable(out int data);

	void SetRefTrigAutoTrigEnable(int data);

	void ResetRefTrigAutoTrigEnable();

	void GetRefTrigAutoTriggered(out int data);

	/// <summary>
	/// The reference timestamp settings mirror the start trigger timestamp settings.
	/// </summary>
	void GetRefTrigTimestampEnable(out int data);

	void SetRefTrigTimestampEnable(int data);

	void ResetRefTrigTimestampEnable();

	void GetRefTrigTimestampTimescale(out Timescale2 data);

	void SetRefTrigTimestampTimescale(Timescale2 data);

	void ResetRefTrigTimestampTimescale();

	void GetRefTrigTimestampVal(out PrecisionDateTime data);

	void GetRefTrigTimestampVal(out DateTime data);

	/// <summary>
	/// The reference delay, retrigger flag, windows and maximum count follow.
	/// </summary>
	void GetRefTrigDelay(out double data);

	void SetRefTrigDelay(double data);

	void ResetRefTrigDelay();

	void GetRefTrigRetriggerable(out int data);

	void SetRefTrigRetriggerable(int data);

	void ResetRefTrigRetriggerable();

	void GetRefTrigTrigWin(out double data);

	void SetRefTrigTrigWin(double data);

	void ResetRefTrigTrigWin();

	void GetRefTrigRetriggerWin(out double data);

	void SetRefTrigRetriggerWin(double data);

	void ResetRefTrigRetriggerWin();

	void GetRefTrigMaxNumTrigsToDetect(out uint data);

	void SetRefTrigMaxNumTrigsToDetect(uint data);

	void ResetRefTrigMaxNumTrigsToDetect();

	/// <summary>
	/// The advance trigger uses TriggerType5 and declares only source, edge and filter enable.
	/// </summary>
	void GetAdvTrigType(out TriggerType5 data);

	void SetAdvTrigType(TriggerType5 data);

	void ResetAdvTrigType();

	void GetDigEdgeAdvTrigSrc(out string data);

	void SetDigEdgeAdvTrigSrc(string data);

	void ResetDigEdgeAdvTrigSrc();

	void GetDigEdgeAdvTrigEdge(out Edge1 data);

	void SetDigEdgeAdvTrigEdge(Edge1 data);

	void ResetDigEdgeAdvTrigEdge();

	void GetDigEdgeAdvTrigDigFltrEnable(out int data);

	void SetDigEdgeAdvTrigDigFltrEnable(int data);

	void ResetDigEdgeAdvTrigDigFltrEnable();

	/// <summary>
	/// The handshake trigger uses TriggerType9, with an interlocked source and asserted level.
	/// </summary>
	void GetHshkTrigType(out TriggerType9 data);

	void SetHshkTrigType(TriggerType9 data);

	void ResetHshkTrigType();

	void GetInterlockedHshkTrigSrc(out string data);

	void SetInterlockedHshkTrigSrc(string data);

	void ResetInterlockedHshkTrigSrc();

	void GetInterlockedHshkTrigAssertedLvl(out Level1 data);

	void SetInterlockedHshkTrigAssertedLvl(Level1 data);

	void ResetInterlockedHshkTrigAssertedLvl();

	/// <summary>
	/// The pause trigger uses TriggerType6; its terminal has only a Get member.
	/// </summary>
	void GetPauseTrigType(out TriggerType6 data);

	void SetPauseTrigType(TriggerType6 data);

	void ResetPauseTrigType();

	void GetPauseTrigTerm(out string data);

	/// <summary>
	/// The analog level pause trigger uses ActiveLevel for its condition.
	/// </summary>
	void GetAnlgLvlPauseTrigSrc(out string data);

	void SetAnlgLvlPauseTrigSrc(string data);

	void ResetAnlgLvlPauseTrigSrc();

	void GetAnlgLvlPauseTrigWhen(out ActiveLevel data);

	void SetAnlgLvlPauseTrigWhen(ActiveLevel data);

	void ResetAnlgLvlPauseTrigWhen();

	void GetAnlgLvlPauseTrigLvl(out double data);

	void SetAnlgLvlPauseTrigLvl(double data);

	void ResetAnlgLvlPauseTrigLvl();

	void GetAnlgLvlPauseTrigHyst(out double data);

	void SetAnlgLvlPauseTrigHyst(double data);

	void ResetAnlgLvlPauseTrigHyst();

	void GetAnlgLvlPauseTrigCoupling(out Coupling2 data);

	void SetAnlgLvlPauseTrigCoupling(Coupling2 data);

	void ResetAnlgLvlPauseTrigCoupling();

	void GetAnlgLvlPauseTrigDigFltrEnable(out int data);

	void SetAnlgLvlPauseTrigDigFltrEnable(int data);

	void ResetAnlgLvlPauseTrigDigFltrEnable();

	void GetAnlgLvlPauseTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgLvlPauseTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgLvlPauseTrigDigFltrMinPulseWidth();

	void GetAnlgLvlPauseTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgLvlPauseTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgLvlPauseTrigDigFltrTimebaseSrc();

	void GetAnlgLvlPauseTrigDigFltrTimebaseRate(out double data);

	void SetAnlgLvlPauseTrigDigFltrTimebaseRate(double data);

	void ResetAnlgLvlPauseTrigDigFltrTimebaseRate();

	void GetAnlgLvlPauseTrigDigSyncEnable(out int data);

	void SetAnlgLvlPauseTrigDigSyncEnable(int data);

	void ResetAnlgLvlPauseTrigDigSyncEnable();

	/// <summary>
	/// The window pause trigger uses WindowTriggerCondition2, not the WindowTriggerCondition1 used
	/// by start and reference triggers.
	/// </summary>
	void GetAnlgWinPauseTrigSrc(out string data);

	void SetAnlgWinPauseTrigSrc(string data);

	void ResetAnlgWinPauseTrigSrc();

	void GetAnlgWinPauseTrigWhen(out WindowTriggerCondition2 data);

	void SetAnlgWinPauseTrigWhen(WindowTriggerCondition2 data);

	void ResetAnlgWinPauseTrigWhen();

	void GetAnlgWinPauseTrigTop(out double data);

	void SetAnlgWinPauseTrigTop(double data);

	void ResetAnlgWinPauseTrigTop();

	void GetAnlgWinPauseTrigBtm(out double data);

	void SetAnlgWinPauseTrigBtm(double data);

	void ResetAnlgWinPauseTrigBtm();

	void GetAnlgWinPauseTrigCoupling(out Coupling2 data);

	void SetAnlgWinPauseTrigCoupling(Coupling2 data);

	void ResetAnlgWinPauseTrigCoupling();

	void GetAnlgWinPauseTrigDigFltrEnable(out int data);

	void SetAnlgWinPauseTrigDigFltrEnable(int data);

	void ResetAnlgWinPauseTrigDigFltrEnable();

	void GetAnlgWinPauseTrigDigFltrMinPulseWidth(out double data);

	void SetAnlgWinPauseTrigDigFltrMinPulseWidth(double data);

	void ResetAnlgWinPauseTrigDigFltrMinPulseWidth();

	void GetAnlgWinPauseTrigDigFltrTimebaseSrc(out string data);

	void SetAnlgWinPauseTrigDigFltrTimebaseSrc(string data);

	void ResetAnlgWinPauseTrigDigFltrTimebaseSrc();

	void GetAnlgWinPauseTrigDigFltrTimebaseRate(out double data);

	void SetAnlgWinPauseTrigDigFltrTimebaseRate(double data);

	void ResetAnlgWinPauseTrigDigFltrTimebaseRate();

	void GetAnlgWinPauseTrigDigSyncEnable(out int data);

	void SetAnlgWinPauseTrigDigSyncEnable(int data);

	void ResetAnlgWinPauseTrigDigSyncEnable();

	/// <summary>
	/// The digital level pause trigger uses Level1.
	/// </summary>
	void GetDigLvlPauseTrigSrc(out string data);

	void SetDigLvlPauseTrigSrc(string data);

	void ResetDigLvlPauseTrigSrc();

	void GetDigLvlPauseTrigWhen(out Level1 data);

	void SetDigLvlPauseTrigWhen(Level1 data);

	void ResetDigLvlPauseTrigWhen();

	void GetDigLvlPauseTrigDigFltrEnable(out int data);

	void SetDigLvlPauseTrigDigFltrEnable(int data);

	void ResetDigLvlPauseTrigDigFltrEnable();

	void GetDigLvlPauseTrigDigFltrMinPulseWidth(out double data);

	void SetDigLvlPauseTrigDigFltrMinPulseWidth(double data);

	void ResetDigLvlPauseTrigDigFltrMinPulseWidth();

	void GetDigLvlPauseTrigDigFltrTimebaseSrc(out string data);

	void SetDigLvlPauseTrigDigFltrTimebaseSrc(string data);

	void ResetDigLvlPauseTrigDigFltrTimebaseSrc();

	void GetDigLvlPauseTrigDigFltrTimebaseRate(out double data);

	void SetDigLvlPauseTrigDigFltrTimebaseRate(double data);

	void ResetDigLvlPauseTrigDigFltrTimebaseRate();

	void GetDigLvlPauseTrigDigSyncEnable(out int data);

	void SetDigLvlPauseTrigDigSyncEnable(int data);

	void ResetDigLvlPauseTrigDigSyncEnable();

	/// <summary>
	/// The pattern pause trigger mirrors the pattern start trigger.
	/// </summary>
	void GetDigPatternPauseTrigSrc(out string data);

	void SetDigPatternPauseTrigSrc(string data);

	void ResetDigPatternPauseTrigSrc();

	void GetDigPatternPauseTrigPattern(out string data);

	void SetDigPatternPauseTrigPattern(string data);

	void ResetDigPatternPauseTrigPattern();

	void GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data);

	void SetDigPatternPauseTrigWhen(DigitalPatternCondition1 data);

	void ResetDigPatternPauseTrigWhen();

	/// <summary>
	/// The arm start trigger uses TriggerType4, the same type as the watchdog expiration trigger;
	/// its terminal has only a Get member.
	/// </summary>
	void GetArmStartTrigType(out TriggerType4 data);

	void SetArmStartTrigType(TriggerType4 data);

	void ResetArmStartTrigType();

	void GetArmStartTerm(out string data);

	/// <summary>
	/// The arm start digital edge settings follow the common pattern.
	/// </summary>
	void GetDigEdgeArmStartTrigSrc(out string data);

	void SetDigEdgeArmStartTrigSrc(string data);

	void ResetDigEdgeArmStartTrigSrc();

	void GetDigEdgeArmStartTrigEdge(out Edge1 data);

	void SetDigEdgeArmStartTrigEdge(Edge1 data);

	void ResetDigEdgeArmStartTrigEdge();

	void GetDigEdgeArmStartTrigDigFltrEnable(out int data);

	void SetDigEdgeArmStartTrigDigFltrEnable(int data);

	void ResetDigEdgeArmStartTrigDigFltrEnable();

	void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data);

	void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double data);

	void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth();

	void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data);

	void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string data);

	void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc();

	void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data);

	void SetDigEdgeArmStartTrigDigFltrTimebaseRate(double data);

	void ResetDigEdgeArmStartTrigDigFltrTimebaseRate();

	void GetDigEdgeArmStartTrigDigSyncEnable(out int data);

	void SetDigEdgeArmStartTrigDigSyncEnable(int data);

	void ResetDigEdgeArmStartTrigDigSyncEnable();

	/// <summary>
	/// The arm start time has overloads for both time types, with a timescale and timestamp
	/// settings.
	/// </summary>
	void GetArmStartTrigTrigWhen(out PrecisionDateTime data);

	void GetArmStartTrigTrigWhen(out DateTime data);

	void SetArmStartTrigTrigWhen(PrecisionDateTime data);

	void SetArmStartTrigTrigWhen(DateTime data);

	void ResetArmStartTrigTrigWhen();

	void GetArmStartTrigTimescale(out Timescale2 data);

	void SetArmStartTrigTimescale(Timescale2 data);

	void ResetArmStartTrigTimescale();

	void GetArmStartTrigTimestampEnable(out int data);

	void SetArmStartTrigTimestampEnable(int data);

	void ResetArmStartTrigTimestampEnable();

	void GetArmStartTrigTimestampTimescale(out Timescale2 data);

	void SetArmStartTrigTimestampTimescale(Timescale2 data);

	void ResetArmStartTrigTimestampTimescale();

	void GetArmStartTrigTimestampVal(out PrecisionDateTime data);

	void GetArmStartTrigTimestampVal(out DateTime data);

	/// <summary>
	/// The trigger synchronization type uses SyncType.
	/// </summary>
	void GetTriggerSyncType(out SyncType data);

	void SetTriggerSyncType(SyncType data);

	void ResetTriggerSyncType();

	/// <summary>
	/// The watchdog settings: timeout, TriggerType4 expiration trigger, network loss flag, and
	/// digital edge source and edge.
	/// </summary>
	void GetWatchdogTimeout(out double data);

	void SetWatchdogTimeout(double data);

	void ResetWatchdogTimeout();

	void GetWatchdogExpirTrigType(out TriggerType4 data);

	void SetWatchdogExpirTrigType(TriggerType4 data);

	void ResetWatchdogExpirTrigType();

	void GetWatchdogExpirTrigTrigOnNetworkConnLoss(out int data);

	void SetWatchdogExpirTrigTrigOnNetworkConnLoss(int data);

	void ResetWatchdogExpirTrigTrigOnNetworkConnLoss();

	void GetDigEdgeWatchdogExpirTrigSrc(out string data);

	void SetDigEdgeWatchdogExpirTrigSrc(string data);

	void ResetDigEdgeWatchdogExpirTrigSrc();

	void GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data);

	void SetDigEdgeWatchdogExpirTrigEdge(Edge1 data);

	void ResetDigEdgeWatchdogExpirTrigEdge();

	/// <summary>
	/// The per-line watchdog accessors take a lines string; the DO state uses DigitalLineState, the
	/// AO accessors use WatchdogAOExpirState and double, and the CO state uses
	/// WatchdogCOExpirState, while the Cfg*ExpirStates methods take plain arrays.
	/// </summary>
	void GetWatchdogDOExpirState(string lines, out DigitalLineState data);

	void SetWatchdogDOExpirState(string lines, DigitalLineState data);

	void ResetWatchdogDOExpirState(string lines);

	void GetWatchdogAOOutputType(string lines, out WatchdogAOExpirState data);

	void SetWatchdogAOOutputType(string lines, WatchdogAOExpirState data);

	void ResetWatchdogAOOutputType(string lines);

	void GetWatchdogAOExpirState(string lines, out double data);

	void SetWatchdogAOExpirState(string lines, double data);

	void ResetWatchdogAOExpirState(string lines);

	void GetWatchdogCOExpirState(string lines, out WatchdogCOExpirState data);

	void SetWatchdogCOExpirState(string lines, WatchdogCOExpirState data);

	void ResetWatchdogCOExpirState(string lines);

	/// <summary>
	/// Has-expired has only a Get member.
	/// </summary>
	void GetWatchdogHasExpired(out int data);

	/// <summary>
	/// The write position settings use WriteRelativeTo and an int offset, mirroring the read side.
	/// </summary>
	void GetWriteRelativeTo(out WriteRelativeTo data);

	void SetWriteRelativeTo(WriteRelativeTo data);

	void ResetWriteRelativeTo();

	void GetWriteOffset(out int data);

	void SetWriteOffset(int data);

	void ResetWriteOffset();

	/// <summary>
	/// The regeneration mode uses RegenerationMode1; the current write position has only a Get
	/// member and is a ulong.
	/// </summary>
	void GetWriteRegenMode(out RegenerationMode1 data);

	void SetWriteRegenMode(RegenerationMode1 data);

	void ResetWriteRegenMode();

	void GetWriteCurrWritePos(out ulong data);

	/// <summary>
	/// The write status pairs follow the same Exist-flag-and-list pattern as the read status pairs.
	/// </summary>
	void GetWriteOvercurrentChansExist(out int data);

	void GetWriteOvercurrentChans(out string data);

	void GetWriteOvertemperatureChansExist(out int data);

	void GetWriteOvertemperatureChans(out string data);

	void GetWriteExternalOvervoltageChansExist(out int data);

	void GetWriteExternalOvervoltageChans(out string data);

	void GetWriteOverloadedChansExist(out int data);

	void GetWriteOverloadedChans(out string data);

	void GetWriteOpenCurrentLoopChansExist(out int data);

	void GetWriteOpenCurrentLoopChans(out string data);

	void GetWritePowerSupplyFaultChansExist(out int data);

	void GetWritePowerSupplyFaultChans(out string data);

	void GetWriteSyncUnlockedChansExist(out int data);

	void GetWriteSyncUnlockedChans(out string data);

	/// <summary>
	/// Available space is a uint while total samples generated is a ulong.
	/// </summary>
	void GetWriteSpaceAvail(out uint data);

	void GetWriteTotalSampPerChanGenerated(out ulong data);

	/// <summary>
	/// Accessory changes on the write side use the same flag-and-list pattern as the read side.
	/// </summary>
	void GetWriteAccessoryInsertionOrRemovalDetected(out int data);

	void GetWriteDevsWithInsertedOrRemovedAccessories(out string data);

	/// <summary>
	/// The write raw width and channel count have only Get members; the wait mode uses WaitMode2.
	/// </summary>
	void GetWriteRawDataWidth(out uint data);

	void GetWriteNumChans(out uint data);

	void GetWriteWaitMode(out WaitMode2 data);

	void SetWriteWaitMode(WaitMode2 data);

	void ResetWriteWaitMode();

	void GetWriteSleepTime(out double data);

	void SetWriteSleepTime(double data);

	void ResetWriteSleepTime();

	/// <summary>
	/// The write bytes-per-channel has only a Get member, as on the read side.
	/// </summary>
	void GetWriteDigitalLinesBytesPerChan(out uint data);

	/// <summary>
	/// Returns the saved task as a string in the format given, instead of saving it like SaveTask.
	/// </summary>
	void InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString);

	/// <summary>
	/// The 1D waveform read uses one flat array with timing; the Ex form adds the callback pair.
	/// </summary>
	void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead);

	void InternalReadAnalogWaveformEx(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[] readArray, out int sampsPerChanRead);

	/// <summary>
	/// The per-channel form takes an array of pointers, one per channel buffer. An IntPtr carries
	/// no length, so arraySizeInSampsPerChan is the only size information, and every buffer must
	/// hold at least that many elements and stay valid for the call.
	/// </summary>
	void InternalReadAnalogWaveformPerChan(int numSampsPerChan, double timeout, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, IntPtr[] readArrayPtrs, uint arraySizeInSampsPerChan, out int sampsPerChanRead);

	/// <summary>
	/// The digital waveform read into a byte array has the same out-then-bytesPerChanArray order as
	/// the DigitalState forms.
	/// </summary>
	void InternalReadDigitalWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray);

	/// <summary>
	/// The per-channel write takes no size argument, so numSampsPerChan is the only length given
	/// for the buffers behind writeArrayPtrs.
	/// </summary>
	void InternalWriteAnalogWaveformPerChan(int numSampsPerChan, int autoStart, double timeout, IntPtr[] writeArrayPtrs, out int sampsPerChanWritten);

	/// <summary>
	/// The byte digital waveform write puts bytesPerChanArray before its out count, like the
	/// DigitalState writes.
	/// </summary>
	void InternalWriteDigitalWaveform(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten);

	/// <summary>
	/// Takes channel names as one string.
	/// </summary>
	void InternalDisableChannel(string channelNames);

	/// <summary>
	/// The default-value queries are split by type suffix: I32 to int, U32 to uint, U64 to ulong,
	/// F64 to double, String to string. Channel queries add activeChannels; trigger and timing
	/// queries do not.
	/// </summary>
	void InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue);

	void InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue);

	void InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue);

	void InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue);

	void InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue);

	void InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue);

	void InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue);

	void InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue);

	void InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue);

	void InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue);

	void InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue);

	void InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue);

	void InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue);

	void InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue);

	void InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue);

	/// <summary>
	/// The range queries return text for every type, so callers must parse the string to get
	/// numeric limits.
	/// </summary>
	void InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range);

	void InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range);

	void InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range);

	void InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range);

	void InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range);

	void InternalGetTrigAttributeRangeI32(int attributeID, out string range);

	void InternalGetTrigAttributeRangeU32(int attributeID, out string range);

	void InternalGetTrigAttributeRangeU64(int attributeID, out string range);

	void InternalGetTrigAttributeRangeF64(int attributeID, out string range);

	void InternalGetTrigAttributeRangeString(int attributeID, out string range);

	void InternalGetTimingAttributeRangeI32(int attributeID, out string range);

	void InternalGetTimingAttributeRangeU32(int attributeID, out string range);

	void InternalGetTimingAttributeRangeU64(int attributeID, out string range);

	void InternalGetTimingAttributeRangeF64(int attributeID, out string range);

	void InternalGetTimingAttributeRangeString(int attributeID, out string range);

	/// <summary>
	/// Desired-value queries are declared only for I32, U32 and F64 channel attributes and U32 and
	/// F64 timing attributes, with none for triggers.
	/// </summary>
	void InternalGetChanAttributeDesiredI32(string activeChannels, int attributeID, out int desiredValue);

	void InternalGetChanAttributeDesiredU32(string activeChannels, int attributeID, out uint desiredValue);

	void InternalGetChanAttributeDesiredF64(string activeChannels, int attributeID, out double desiredValue);

	void InternalGetTimingAttributeDesiredU32(int attributeID, out uint desiredValue);

	void InternalGetTimingAttributeDesiredF64(int attributeID, out double desiredValue);

	/// <summary>
	/// Takes no arguments and reports nothing.
	/// </summary>
	void InternalCommitDebugSession();

	/// <summary>
	/// Reports the cached data format together with a ulong sequence number.
	/// </summary>
	void InternalGetCachedSamplesDataFormat(ChannelType channelType, out ScaledDataFormat dataFormat, out ulong sequenceNumber);

	/// <summary>
	/// Unlike the Read methods, these allocate the result array themselves through an out
	/// parameter, so the caller passes no buffer. Each also reports a sequence number, which the
	/// caller can compare with the one from InternalGetCachedSamplesDataFormat.
	/// </summary>
	void InternalGetCachedSamplesF64(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out double[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	void InternalGetCachedSamplesU32(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out uint[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	void InternalGetCachedSamplesI32(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out int[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	void InternalGetCachedSamplesU16(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out ushort[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	void InternalGetCachedSamplesI16(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out short[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	void InternalGetCachedSamplesU8(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	/// <summary>
	/// The digital lines form returns bytes, like the U8 form.
	/// </summary>
	void InternalGetCachedSamplesDigitalLines(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out ulong sequenceNumber);

	/// <summary>
	/// An int flag per channel with its own trio.
	/// </summary>
	void GetMSeriesLegacyCompatibility(string channel, out int data);

	void SetMSeriesLegacyCompatibility(string channel, int data);

	void ResetMSeriesLegacyCompatibility(string channel);

	/// <summary>
	/// The default sample count and the raw width in bits have only Get members.
	/// </summary>
	void GetDefaultNumberOfSamplesToRead(out uint data);

	void GetRawDataWidthInBits(out uint data);

	/// <summary>
	/// The attribute, internal task and runtime states are read-only.
	/// </summary>
	void GetAttributeState(out AttributeState data);

	void GetInternalTaskState(out InternalTaskState data);

	void GetRuntimeState(out RuntimeState data);

	/// <summary>
	/// The debug session settings: enable flag, privilege level, target process id as int, and
	/// target task name, devices, physical channels and pipe name as strings.
	/// </summary>
	void GetDebugSessionEnable(out int data);

	void SetDebugSessionEnable(int data);

	void ResetDebugSessionEnable();

	void GetDebugSessionPrivilegeLevel(out DebugPrivilegeLevel data);

	void SetDebugSessionPrivilegeLevel(DebugPrivilegeLevel data);

	void ResetDebugSessionPrivilegeLevel();

	void GetDebugSessionTargetProcessId(out int data);

	void SetDebugSessionTargetProcessId(int data);

	void ResetDebugSessionTargetProcessId();

	void GetDebugSessionTargetTaskName(out string data);

	void SetDebugSessionTargetTaskName(string data);

	void ResetDebugSessionTargetTaskName();

	void GetDebugSessionTargetDevices(out string data);

	void SetDebugSessionTargetDevices(string data);

	void ResetDebugSessionTargetDevices();

	void GetDebugSessionTargetPhysChans(out string data);

	void SetDebugSessionTargetPhysChans(string data);

	void ResetDebugSessionTargetPhysChans();

	void GetDebugSessionTargetPipeName(out string data);

	void SetDebugSessionTargetPipeName(string data);

	void ResetDebugSessionTargetPipeName();
}
