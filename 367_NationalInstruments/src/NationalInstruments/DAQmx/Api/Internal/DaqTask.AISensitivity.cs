/*
 * Reads, writes and resets per-channel analog input settings of a task, such as sensor
 * sensitivities, measurement units, decibel references and bridge scaling, one native function per
 * operation. Every method converts the channel string with Utf8.ConvertString, calls the matching
 * Native function with the shared handle field, and hands the returned status and the shared
 * logger field to DaqException.ThrowOnError. Getters seed their out parameter and pass it by ref,
 * setters pass the value in, and resets pass only the handle and the channel bytes. The methods
 * keep no state of their own beyond reading handle and logger, so each call stands alone.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal;

internal partial class DaqTask : IDaqTask, IDisposable
{
	/// <summary>
	/// The double goes to the native setter by value with no range check here, so zero, a negative
	/// number or NaN reaches the native side unchanged. Whatever that side decides about the value
	/// comes back only as the status handed to ThrowOnError.
	/// </summary>
	public virtual void SetAILVDTSensitivity(string channel, double data)
	{
		// The channel string is converted again on every call rather than cached, so a caller may
		// name a different channel each time without any setup call first.
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAILVDTSensitivity(handle, array, data), logger);
	}

	/// <summary>
	/// A reset sends no value at all, only the handle and the channel bytes, so what the property
	/// holds afterwards is decided entirely by the native function.
	/// </summary>
	public virtual void ResetAILVDTSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAILVDTSensitivity(handle, array), logger);
	}

	/// <summary>
	/// Like the other getters, this reports its result through the out parameter, and failure only
	/// through ThrowOnError, not through a return value.
	/// </summary>
	public virtual void GetAILVDTSensitivityUnits(string channel, out LVDTSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// C# forbids passing an out parameter by ref before it is definitely assigned, hence this
		// seed. The caller sees MillivoltsPerVoltPerMillimeter only if the native call leaves data
		// unwritten.
		data = LVDTSensitivityUnits1.MillivoltsPerVoltPerMillimeter;
		// Because data is passed by ref, the native function writes straight into the caller's
		// variable, with no copy step in this method.
		DaqException.ThrowOnError(Native.DAQmxGetAILVDTSensitivityUnits(handle, array, ref data), logger);
	}

	/// <summary>
	/// The enum value is passed as is. C# lets any underlying integer be cast to
	/// LVDTSensitivityUnits1, and such a value is not caught here but goes straight to the native
	/// setter.
	/// </summary>
	public virtual void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAILVDTSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAILVDTSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAILVDTSensitivityUnits(handle, array), logger);
	}

	/// <summary>
	/// The unit read here is an AngleUnits1 value, kept apart from GetAIRVDTSensitivityUnits, which
	/// reads a different enum through a different native function.
	/// </summary>
	public virtual void GetAIRVDTUnits(string channel, out AngleUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Degrees is only the value handed into the native call; after return, data holds whatever
		// that call left in it.
		data = AngleUnits1.Degrees;
		DaqException.ThrowOnError(Native.DAQmxGetAIRVDTUnits(handle, array, ref data), logger);
	}

	/// <summary>
	/// Setting the angle unit here sends only this one value; the sensitivity number and its units
	/// are separate properties and are not touched.
	/// </summary>
	public virtual void SetAIRVDTUnits(string channel, AngleUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIRVDTUnits(handle, array, data), logger);
	}

	public virtual void ResetAIRVDTUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIRVDTUnits(handle, array), logger);
	}

	/// <summary>
	/// Trace: data starts at 0.0, the native getter writes the channel's value into it, say 2.5,
	/// and the caller's variable holds 2.5 on return. A real value of 0.0 can't be told apart from
	/// the seed by value alone.
	/// </summary>
	public virtual void GetAIRVDTSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIRVDTSensitivity(handle, array, ref data), logger);
	}

	/// <summary>
	/// Only the number is sent. The units it is read in are a separate property set through
	/// SetAIRVDTSensitivityUnits, so a caller changing both must make both calls.
	/// </summary>
	public virtual void SetAIRVDTSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIRVDTSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIRVDTSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIRVDTSensitivity(handle, array), logger);
	}

	public virtual void GetAIRVDTSensitivityUnits(string channel, out RVDTSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerVoltPerDegree is the seed required for the ref argument, not a value read
		// from the channel.
		data = RVDTSensitivityUnits1.MillivoltsPerVoltPerDegree;
		DaqException.ThrowOnError(Native.DAQmxGetAIRVDTSensitivityUnits(handle, array, ref data), logger);
	}

	/// <summary>
	/// No check ties this unit to the number set through SetAIRVDTSensitivity; each goes to its own
	/// native function.
	/// </summary>
	public virtual void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIRVDTSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIRVDTSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIRVDTSensitivityUnits(handle, array), logger);
	}

	/// <summary>
	/// The units getter, setter and reset for this property pass a LengthUnits2 value; Meters here
	/// is the required seed before the ref call.
	/// </summary>
	public virtual void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = LengthUnits2.Meters;
		DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeUnits(handle, array, data), logger);
	}

	public virtual void ResetAIEddyCurrentProxProbeUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeUnits(handle, array), logger);
	}

	/// <summary>
	/// Same get pattern as the other double properties: seed 0.0, pass by ref, then hand the status
	/// and logger to ThrowOnError.
	/// </summary>
	public virtual void GetAIEddyCurrentProxProbeSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIEddyCurrentProxProbeSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIEddyCurrentProxProbeSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivity(handle, array), logger);
	}

	public virtual void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerMil only satisfies definite assignment; the unit actually in force is
		// whatever the native getter writes into data.
		data = EddyCurrentProxProbeSensitivityUnits.MillivoltsPerMil;
		DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIEddyCurrentProxProbeSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivityUnits(handle, array), logger);
	}

	/// <summary>
	/// Watts is the seed passed by ref; data is overwritten only if the native call writes it.
	/// </summary>
	public virtual void GetAIPowerUnits(string channel, out PowerUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = PowerUnits.Watts;
		DaqException.ThrowOnError(Native.DAQmxGetAIPowerUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIPowerUnits(string channel, PowerUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIPowerUnits(handle, array, data), logger);
	}

	public virtual void ResetAIPowerUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIPowerUnits(handle, array), logger);
	}

	/// <summary>
	/// The four calculated-power limits, voltage max and min and current max and min, each have
	/// their own get, set and reset trio over separate native functions.
	/// </summary>
	public virtual void GetAICalculatedPowerVoltageMax(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAICalculatedPowerVoltageMax(handle, array, ref data), logger);
	}

	/// <summary>
	/// Nothing here checks the max against SetAICalculatedPowerVoltageMin. Setting max to 5.0 while
	/// min is 10.0 passes both values straight through, and any objection shows up only as a native
	/// status.
	/// </summary>
	public virtual void SetAICalculatedPowerVoltageMax(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAICalculatedPowerVoltageMax(handle, array, data), logger);
	}

	public virtual void ResetAICalculatedPowerVoltageMax(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAICalculatedPowerVoltageMax(handle, array), logger);
	}

	public virtual void GetAICalculatedPowerVoltageMin(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAICalculatedPowerVoltageMin(handle, array, ref data), logger);
	}

	/// <summary>
	/// Writing the minimum leaves the maximum untouched; to move both limits, the order of the two
	/// setter calls is left to the caller.
	/// </summary>
	public virtual void SetAICalculatedPowerVoltageMin(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAICalculatedPowerVoltageMin(handle, array, data), logger);
	}

	public virtual void ResetAICalculatedPowerVoltageMin(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAICalculatedPowerVoltageMin(handle, array), logger);
	}

	public virtual void GetAICalculatedPowerCurrentMax(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAICalculatedPowerCurrentMax(handle, array, ref data), logger);
	}

	/// <summary>
	/// The current limits work the same way as the voltage limits above: by value in, with no local
	/// comparison between max and min.
	/// </summary>
	public virtual void SetAICalculatedPowerCurrentMax(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAICalculatedPowerCurrentMax(handle, array, data), logger);
	}

	public virtual void ResetAICalculatedPowerCurrentMax(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAICalculatedPowerCurrentMax(handle, array), logger);
	}

	public virtual void GetAICalculatedPowerCurrentMin(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAICalculatedPowerCurrentMin(handle, array, ref data), logger);
	}

	public virtual void SetAICalculatedPowerCurrentMin(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAICalculatedPowerCurrentMin(handle, array, data), logger);
	}

	public virtual void ResetAICalculatedPowerCurrentMin(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAICalculatedPowerCurrentMin(handle, array), logger);
	}

	/// <summary>
	/// The maximum sound pressure level is a plain double with no local range check; the native
	/// status is the only feedback on its value.
	/// </summary>
	public virtual void GetAISoundPressureMaxSoundPressureLvl(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureMaxSoundPressureLvl(handle, array, ref data), logger);
	}

	public virtual void SetAISoundPressureMaxSoundPressureLvl(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureMaxSoundPressureLvl(handle, array, data), logger);
	}

	public virtual void ResetAISoundPressureMaxSoundPressureLvl(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureMaxSoundPressureLvl(handle, array), logger);
	}

	public virtual void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Pascals is the seed for the ref argument; the unit actually reported comes from the
		// native getter.
		data = SoundPressureUnits1.Pascals;
		DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureUnits(handle, array, ref data), logger);
	}

	public virtual void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureUnits(handle, array, data), logger);
	}

	public virtual void ResetAISoundPressureUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureUnits(handle, array), logger);
	}

	/// <summary>
	/// The decibel reference is read as a raw double: 0.0 goes in and whatever the native function
	/// writes comes back.
	/// </summary>
	public virtual void GetAISoundPressuredBRef(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAISoundPressuredBRef(handle, array, ref data), logger);
	}

	public virtual void SetAISoundPressuredBRef(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAISoundPressuredBRef(handle, array, data), logger);
	}

	public virtual void ResetAISoundPressuredBRef(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAISoundPressuredBRef(handle, array), logger);
	}

	/// <summary>
	/// The microphone sensitivity has no units property of its own in these methods, so only the
	/// bare double is read, written or reset.
	/// </summary>
	public virtual void GetAIMicrophoneSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIMicrophoneSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIMicrophoneSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIMicrophoneSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIMicrophoneSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIMicrophoneSensitivity(handle, array), logger);
	}

	public virtual void GetAIAccelUnits(string channel, out AccelUnits2 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MetersPerSecondSquared is only the seed that lets data be passed by ref.
		data = AccelUnits2.MetersPerSecondSquared;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccelUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIAccelUnits(string channel, AccelUnits2 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccelUnits(handle, array, data), logger);
	}

	public virtual void ResetAIAccelUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccelUnits(handle, array), logger);
	}

	/// <summary>
	/// Each decibel reference (sound pressure, accel and velocity IEPE) goes through its own native
	/// function, so setting one never changes the others here.
	/// </summary>
	public virtual void GetAIAcceldBRef(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIAcceldBRef(handle, array, ref data), logger);
	}

	public virtual void SetAIAcceldBRef(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAcceldBRef(handle, array, data), logger);
	}

	public virtual void ResetAIAcceldBRef(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAcceldBRef(handle, array), logger);
	}

	public virtual void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIAccel4WireDCVoltageSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIAccel4WireDCVoltageSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivity(handle, array), logger);
	}

	/// <summary>
	/// This uses the same AccelSensitivityUnits1 type as GetAIAccelSensitivityUnits but a different
	/// native function, so the two properties are read and written independently.
	/// </summary>
	public virtual void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerG seeds the ref argument here and again in GetAIAccelSensitivityUnits; in
		// neither case is it read from the channel.
		data = AccelSensitivityUnits1.MillivoltsPerG;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIAccel4WireDCVoltageSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivityUnits(handle, array), logger);
	}

	/// <summary>
	/// This sensitivity is distinct from the 4-wire DC voltage sensitivity and the charge
	/// sensitivity, each reached through its own native getter.
	/// </summary>
	public virtual void GetAIAccelSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIAccelSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIAccelSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivity(handle, array), logger);
	}

	public virtual void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = AccelSensitivityUnits1.MillivoltsPerG;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIAccelSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivityUnits(handle, array), logger);
	}

	public virtual void GetAIAccelChargeSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIAccelChargeSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIAccelChargeSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivity(handle, array), logger);
	}

	public virtual void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// PicoCoulombsPerG seeds the ref argument and has no bearing on the unit the native call
		// reports.
		data = AccelChargeSensitivityUnits.PicoCoulombsPerG;
		DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIAccelChargeSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivityUnits(handle, array), logger);
	}

	public virtual void GetAIVelocityUnits(string channel, out VelocityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// InchesPerSecond is the required seed, replaced by whatever the native getter writes into
		// data.
		data = VelocityUnits.InchesPerSecond;
		DaqException.ThrowOnError(Native.DAQmxGetAIVelocityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIVelocityUnits(string channel, VelocityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIVelocityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIVelocityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIVelocityUnits(handle, array), logger);
	}

	public virtual void GetAIVelocityIEPESensordBRef(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensordBRef(handle, array, ref data), logger);
	}

	public virtual void SetAIVelocityIEPESensordBRef(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensordBRef(handle, array, data), logger);
	}

	public virtual void ResetAIVelocityIEPESensordBRef(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensordBRef(handle, array), logger);
	}

	/// <summary>
	/// Trace: data is 0.0 before the call, the native getter fills in the channel's setting, and
	/// that value reaches the caller through the out parameter on return.
	/// </summary>
	public virtual void GetAIVelocityIEPESensorSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIVelocityIEPESensorSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIVelocityIEPESensorSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivity(handle, array), logger);
	}

	public virtual void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerInchPerSecond only makes the ref argument compile; the caller gets the unit
		// the native call writes.
		data = VelocityIEPESensorSensitivityUnits.MillivoltsPerInchPerSecond;
		DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIVelocityIEPESensorSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivityUnits(handle, array), logger);
	}

	public virtual void GetAIForceUnits(string channel, out ForceUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Newtons is the seed for the ref call, overwritten by the native getter's result.
		data = ForceUnits.Newtons;
		DaqException.ThrowOnError(Native.DAQmxGetAIForceUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIForceUnits(string channel, ForceUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIForceUnits(handle, array, data), logger);
	}

	public virtual void ResetAIForceUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIForceUnits(handle, array), logger);
	}

	public virtual void GetAIForceIEPESensorSensitivity(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivity(handle, array, ref data), logger);
	}

	public virtual void SetAIForceIEPESensorSensitivity(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivity(handle, array, data), logger);
	}

	public virtual void ResetAIForceIEPESensorSensitivity(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivity(handle, array), logger);
	}

	public virtual void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerPound satisfies definite assignment only; the unit in force comes back from
		// the native call.
		data = ForceIEPESensorSensitivityUnits.MillivoltsPerPound;
		DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivityUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivityUnits(handle, array, data), logger);
	}

	public virtual void ResetAIForceIEPESensorSensitivityUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivityUnits(handle, array), logger);
	}

	public virtual void GetAIPressureUnits(string channel, out PressureUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Pressure units use their own PressureUnits enum, seeded with Pascals, separate from
		// SoundPressureUnits1 above.
		data = PressureUnits.Pascals;
		DaqException.ThrowOnError(Native.DAQmxGetAIPressureUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIPressureUnits(string channel, PressureUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIPressureUnits(handle, array, data), logger);
	}

	public virtual void ResetAIPressureUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIPressureUnits(handle, array), logger);
	}

	public virtual void GetAITorqueUnits(string channel, out TorqueUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// NewtonMeters is the seed passed by ref, not the value read from the channel.
		data = TorqueUnits.NewtonMeters;
		DaqException.ThrowOnError(Native.DAQmxGetAITorqueUnits(handle, array, ref data), logger);
	}

	public virtual void SetAITorqueUnits(string channel, TorqueUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAITorqueUnits(handle, array, data), logger);
	}

	public virtual void ResetAITorqueUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAITorqueUnits(handle, array), logger);
	}

	public virtual void GetAIBridgeUnits(string channel, out BridgeUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Bridge units, electrical units, physical units and scale type are four separate
		// properties, each with its own get, set and reset over distinct native functions.
		data = BridgeUnits.VoltsPerVolt;
		DaqException.ThrowOnError(Native.DAQmxGetAIBridgeUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIBridgeUnits(string channel, BridgeUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIBridgeUnits(handle, array, data), logger);
	}

	public virtual void ResetAIBridgeUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIBridgeUnits(handle, array), logger);
	}

	public virtual void GetAIBridgeElectricalUnits(string channel, out BridgeElectricalUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// MillivoltsPerVolt seeds data only so the ref argument is definitely assigned.
		data = BridgeElectricalUnits.MillivoltsPerVolt;
		DaqException.ThrowOnError(Native.DAQmxGetAIBridgeElectricalUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIBridgeElectricalUnits(handle, array, data), logger);
	}

	public virtual void ResetAIBridgeElectricalUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIBridgeElectricalUnits(handle, array), logger);
	}

	public virtual void GetAIBridgePhysicalUnits(string channel, out BridgePhysicalUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// Newtons is only a placeholder for definite assignment.
		data = BridgePhysicalUnits.Newtons;
		DaqException.ThrowOnError(Native.DAQmxGetAIBridgePhysicalUnits(handle, array, ref data), logger);
	}

	public virtual void SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIBridgePhysicalUnits(handle, array, data), logger);
	}

	public virtual void ResetAIBridgePhysicalUnits(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIBridgePhysicalUnits(handle, array), logger);
	}

	public virtual void GetAIBridgeScaleType(string channel, out ScaleType4 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		// TwoPointLinear is assigned only so the ref argument compiles. The scale type actually in force
		// is read from the channel.
		data = ScaleType4.TwoPointLinear;
		DaqException.ThrowOnError(Native.DAQmxGetAIBridgeScaleType(handle, array, ref data), logger);
	}

	/// <summary>
	/// Changing the scale type sends only the enum; the two-point values such as the first
	/// electrical value are separate properties this call does not touch.
	/// </summary>
	public virtual void SetAIBridgeScaleType(string channel, ScaleType4 data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIBridgeScaleType(handle, array, data), logger);
	}

	public virtual void ResetAIBridgeScaleType(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIBridgeScaleType(handle, array), logger);
	}

	/// <summary>
	/// Seeded with 0.0 and filled by the native getter; a stored value of 0.0 looks the same as the
	/// seed.
	/// </summary>
	public virtual void GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		data = 0.0;
		DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinFirstElectricalVal(handle, array, ref data), logger);
	}

	/// <summary>
	/// The first electrical value goes by value with no check against the scale type in force; the
	/// native status is the only report on it.
	/// </summary>
	public virtual void SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinFirstElectricalVal(handle, array, data), logger);
	}

	/// <summary>
	/// Resets only the first electrical value of the two-point scaling, sending just the handle and
	/// channel bytes, and leaves the scale type and other bridge settings to their own calls.
	/// </summary>
	public virtual void ResetAIBridgeTwoPointLinFirstElectricalVal(string channel)
	{
		byte[] array = Utf8.ConvertString(channel);
		DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinFirstElectricalVal(handle, array), logger);
	}
}
