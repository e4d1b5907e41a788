/*
 * Reads, writes and resets per-channel analog-input attributes of one task, with each method
 * wrapping one native DAQmx entry point. Every method first converts the channel name with
 * Utf8.ConvertString. It then passes the shared handle field and that converted name to the native
 * function and hands the returned status to DaqException.ThrowOnError with the shared logger
 * field. Scalar and enum getters seed their out parameter so the native call can fill it by
 * reference, setters pass the value through, and resets pass only the channel. The array and
 * string getters run a loop: the first pass, with size zero, asks for a length, and the next pass
 * offers a buffer of that length.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
	using System;
	using System.Diagnostics;
	
	/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/*' />
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIEddyCurrentProxProbeSensitivity"]/*' />
		public void GetAIEddyCurrentProxProbeSensitivity(String channel, out Double data)
		{
			// The conversion runs before data is touched, so if it throws, the native getter is
			// never reached and no status is checked.
			var converted0 = Utf8.ConvertString(channel);
			// C# requires an out parameter to be definitely assigned before it is passed as a ref
			// argument, so data is seeded with 0.0; the native call then writes the attribute
			// through that reference.
			data = 0.0;
			// A caller only sees data when this returns without throwing, so the seed value of 0.0
			// never reaches a caller as a result when the native status is an error.
			DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIEddyCurrentProxProbeSensitivity"]/*' />
		public void SetAIEddyCurrentProxProbeSensitivity(String channel, Double data)
		{
			// Setters have no seeding step: the Double goes to the native call by value, so
			// nothing is written back into the caller's variable.
			var converted0 = Utf8.ConvertString(channel);
			// The method returns void, so an exception from ThrowOnError is the only way a
			// rejected value is reported to the caller.
			DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIEddyCurrentProxProbeSensitivity"]/*' />
		public void ResetAIEddyCurrentProxProbeSensitivity(String channel)
		{
			// Reset methods carry no value, so the conversion and the native call make up the
			// whole body.
			var converted0 = Utf8.ConvertString(channel);
			// A failing reset is reported through ThrowOnError in the same way as a failing set,
			// with the same logger.
			DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIEddyCurrentProxProbeSensitivityUnits"]/*' />
		public void GetAIEddyCurrentProxProbeSensitivityUnits(String channel, out EddyCurrentProxProbeSensitivityUnits data)
		{
			// Enum getters follow the Double getter pattern with the attribute's enum type in
			// place of Double.
			var converted0 = Utf8.ConvertString(channel);
			// Casting 0 to the enum gives its zero value, which C# allows even when no named
			// member has that value; it serves only to meet definite assignment before the ref
			// pass.
			data = (EddyCurrentProxProbeSensitivityUnits)0;
			// The native function receives the enum variable by reference and writes the attribute
			// into it.
			DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIEddyCurrentProxProbeSensitivityUnits"]/*' />
		public void SetAIEddyCurrentProxProbeSensitivityUnits(String channel, EddyCurrentProxProbeSensitivityUnits data)
		{
			// Names are converted again on every call; no converted name is cached between calls.
			var converted0 = Utf8.ConvertString(channel);
			// No range check happens on the managed side, so an enum value outside the named
			// members reaches the native setter unchanged and only the native status can reject
			// it.
			DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIEddyCurrentProxProbeSensitivityUnits"]/*' />
		public void ResetAIEddyCurrentProxProbeSensitivityUnits(String channel)
		{
			// Same conversion step as the getter and setter for this attribute, so all three
			// address the channel in the same form.
			var converted0 = Utf8.ConvertString(channel);
			// No copy of the units is kept in this class, so after a reset the next
			// GetAIEddyCurrentProxProbeSensitivityUnits call reads whatever the native side now
			// holds.
			DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAISoundPressureMaxSoundPressureLvl"]/*' />
		public void GetAISoundPressureMaxSoundPressureLvl(String channel, out Double data)
		{
			// Sound-pressure maximum level getter, with the same convert, seed and ref-fill steps
			// as the other Double getters.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 meets definite assignment; it is not a default the driver reports.
			data = 0.0;
			// The handle field identifies the task on the native side; every wrapper in this file
			// passes it unchanged as the first argument.
			DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureMaxSoundPressureLvl(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAISoundPressureMaxSoundPressureLvl"]/*' />
		public void SetAISoundPressureMaxSoundPressureLvl(String channel, Double data)
		{
			// Converted name for the setter of the same attribute read above.
			var converted0 = Utf8.ConvertString(channel);
			// The Double passes by value, and any validation of the level happens only on the
			// native side.
			DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureMaxSoundPressureLvl(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAISoundPressureMaxSoundPressureLvl"]/*' />
		public void ResetAISoundPressureMaxSoundPressureLvl(String channel)
		{
			// Resets the maximum level for the given channel only, as the channel name is the sole
			// argument besides the handle.
			var converted0 = Utf8.ConvertString(channel);
			// Status goes to ThrowOnError with the logger, as in every other wrapper here.
			DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureMaxSoundPressureLvl(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAISoundPressureUnits"]/*' />
		public void GetAISoundPressureUnits(String channel, out SoundPressureUnits1 data)
		{
			// The units enum type here is SoundPressureUnits1, so its members and not those of
			// another units enum are what the native call fills.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of SoundPressureUnits1 for definite assignment before the ref
			// argument.
			data = (SoundPressureUnits1)0;
			// The native getter writes the units into data by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAISoundPressureUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAISoundPressureUnits"]/*' />
		public void SetAISoundPressureUnits(String channel, SoundPressureUnits1 data)
		{
			// Conversion for the sound-pressure units setter.
			var converted0 = Utf8.ConvertString(channel);
			// SoundPressureUnits1 is passed as is; the managed side does no mapping between enum
			// members and native constants.
			DaqException.ThrowOnError(Native.DAQmxSetAISoundPressureUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAISoundPressureUnits"]/*' />
		public void ResetAISoundPressureUnits(String channel)
		{
			// Conversion for the units reset.
			var converted0 = Utf8.ConvertString(channel);
			// The reset call takes no units argument, only the handle and channel.
			DaqException.ThrowOnError(Native.DAQmxResetAISoundPressureUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAISoundPressuredBRef"]/*' />
		public void GetAISoundPressuredBRef(String channel, out Double data)
		{
			// Getter for the sound-pressure dB reference, a Double attribute.
			var converted0 = Utf8.ConvertString(channel);
			// Seeded with 0.0 so data can be passed by ref.
			data = 0.0;
			// The native call fills data; a failing status throws before the caller can read it.
			DaqException.ThrowOnError(Native.DAQmxGetAISoundPressuredBRef(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAISoundPressuredBRef"]/*' />
		public void SetAISoundPressuredBRef(String channel, Double data)
		{
			// Conversion for the dB reference setter.
			var converted0 = Utf8.ConvertString(channel);
			// The reference value passes by value to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAISoundPressuredBRef(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAISoundPressuredBRef"]/*' />
		public void ResetAISoundPressuredBRef(String channel)
		{
			// Conversion for the dB reference reset.
			var converted0 = Utf8.ConvertString(channel);
			// Reset status is checked like every other call in this file.
			DaqException.ThrowOnError(Native.DAQmxResetAISoundPressuredBRef(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIMicrophoneSensitivity"]/*' />
		public void GetAIMicrophoneSensitivity(String channel, out Double data)
		{
			// Microphone sensitivity getter, following the Double getter pattern.
			var converted0 = Utf8.ConvertString(channel);
			// Seed value for the out parameter before the ref pass.
			data = 0.0;
			// The sensitivity is read from the native side on every call; nothing is cached in the
			// task object.
			DaqException.ThrowOnError(Native.DAQmxGetAIMicrophoneSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIMicrophoneSensitivity"]/*' />
		public void SetAIMicrophoneSensitivity(String channel, Double data)
		{
			// Conversion for the microphone sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// No managed check on the sensitivity value; zero or negative values reach the native
			// setter unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIMicrophoneSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIMicrophoneSensitivity"]/*' />
		public void ResetAIMicrophoneSensitivity(String channel)
		{
			// Conversion for the microphone sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset for the microphone sensitivity of the channel.
			DaqException.ThrowOnError(Native.DAQmxResetAIMicrophoneSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccelUnits"]/*' />
		public void GetAIAccelUnits(String channel, out AccelUnits2 data)
		{
			// Acceleration units use the AccelUnits2 enum type in the signature.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of AccelUnits2 for definite assignment.
			data = (AccelUnits2)0;
			// The native getter writes the units by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccelUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccelUnits"]/*' />
		public void SetAIAccelUnits(String channel, AccelUnits2 data)
		{
			// Conversion for the acceleration units setter.
			var converted0 = Utf8.ConvertString(channel);
			// AccelUnits2 passes unchanged to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccelUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccelUnits"]/*' />
		public void ResetAIAccelUnits(String channel)
		{
			// Conversion for the acceleration units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Reset status checked through ThrowOnError.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccelUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAcceldBRef"]/*' />
		public void GetAIAcceldBRef(String channel, out Double data)
		{
			// Getter for the acceleration dB reference, a Double attribute.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call fills the dB reference into data.
			DaqException.ThrowOnError(Native.DAQmxGetAIAcceldBRef(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAcceldBRef"]/*' />
		public void SetAIAcceldBRef(String channel, Double data)
		{
			// Conversion for the acceleration dB reference setter.
			var converted0 = Utf8.ConvertString(channel);
			// The reference value is passed by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIAcceldBRef(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAcceldBRef"]/*' />
		public void ResetAIAcceldBRef(String channel)
		{
			// Conversion for the acceleration dB reference reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset for the acceleration dB reference of the channel.
			DaqException.ThrowOnError(Native.DAQmxResetAIAcceldBRef(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccel4WireDCVoltageSensitivity"]/*' />
		public void GetAIAccel4WireDCVoltageSensitivity(String channel, out Double data)
		{
			// Getter for the 4-wire DC voltage accelerometer sensitivity; its units are read
			// separately through GetAIAccel4WireDCVoltageSensitivityUnits.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 for the out parameter.
			data = 0.0;
			// The native call writes the sensitivity by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccel4WireDCVoltageSensitivity"]/*' />
		public void SetAIAccel4WireDCVoltageSensitivity(String channel, Double data)
		{
			// Conversion for the 4-wire sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value; this method does not also set the matching units
			// attribute.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccel4WireDCVoltageSensitivity"]/*' />
		public void ResetAIAccel4WireDCVoltageSensitivity(String channel)
		{
			// Conversion for the 4-wire sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Resets only the sensitivity value; the units attribute has its own reset method
			// below.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccel4WireDCVoltageSensitivityUnits"]/*' />
		public void GetAIAccel4WireDCVoltageSensitivityUnits(String channel, out AccelSensitivityUnits1 data)
		{
			// The units for this attribute share the AccelSensitivityUnits1 enum type with
			// GetAIAccelSensitivityUnits.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of AccelSensitivityUnits1.
			data = (AccelSensitivityUnits1)0;
			// The native getter fills the units by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccel4WireDCVoltageSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccel4WireDCVoltageSensitivityUnits"]/*' />
		public void SetAIAccel4WireDCVoltageSensitivityUnits(String channel, AccelSensitivityUnits1 data)
		{
			// Conversion for the 4-wire units setter.
			var converted0 = Utf8.ConvertString(channel);
			// AccelSensitivityUnits1 passes unchanged to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccel4WireDCVoltageSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccel4WireDCVoltageSensitivityUnits"]/*' />
		public void ResetAIAccel4WireDCVoltageSensitivityUnits(String channel)
		{
			// Conversion for the 4-wire units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the 4-wire sensitivity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccel4WireDCVoltageSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccelSensitivity"]/*' />
		public void GetAIAccelSensitivity(String channel, out Double data)
		{
			// General accelerometer sensitivity getter, separate from the 4-wire and charge
			// variants in this file.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call writes the sensitivity into data.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccelSensitivity"]/*' />
		public void SetAIAccelSensitivity(String channel, Double data)
		{
			// Conversion for the sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccelSensitivity"]/*' />
		public void ResetAIAccelSensitivity(String channel)
		{
			// Conversion for the sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the accelerometer sensitivity.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccelSensitivityUnits"]/*' />
		public void GetAIAccelSensitivityUnits(String channel, out AccelSensitivityUnits1 data)
		{
			// Units getter for the general accelerometer sensitivity, using
			// AccelSensitivityUnits1.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed for definite assignment.
			data = (AccelSensitivityUnits1)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccelSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccelSensitivityUnits"]/*' />
		public void SetAIAccelSensitivityUnits(String channel, AccelSensitivityUnits1 data)
		{
			// Conversion for the units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccelSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccelSensitivityUnits"]/*' />
		public void ResetAIAccelSensitivityUnits(String channel)
		{
			// Conversion for the units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the sensitivity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccelSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccelChargeSensitivity"]/*' />
		public void GetAIAccelChargeSensitivity(String channel, out Double data)
		{
			// Charge accelerometer sensitivity getter; its units use the separate
			// AccelChargeSensitivityUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 for the out parameter.
			data = 0.0;
			// The native call fills the charge sensitivity.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccelChargeSensitivity"]/*' />
		public void SetAIAccelChargeSensitivity(String channel, Double data)
		{
			// Conversion for the charge sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccelChargeSensitivity"]/*' />
		public void ResetAIAccelChargeSensitivity(String channel)
		{
			// Conversion for the charge sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the charge sensitivity.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIAccelChargeSensitivityUnits"]/*' />
		public void GetAIAccelChargeSensitivityUnits(String channel, out AccelChargeSensitivityUnits data)
		{
			// Units getter for the charge sensitivity.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of AccelChargeSensitivityUnits.
			data = (AccelChargeSensitivityUnits)0;
			// The native call fills the units by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIAccelChargeSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIAccelChargeSensitivityUnits"]/*' />
		public void SetAIAccelChargeSensitivityUnits(String channel, AccelChargeSensitivityUnits data)
		{
			// Conversion for the charge units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAIAccelChargeSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIAccelChargeSensitivityUnits"]/*' />
		public void ResetAIAccelChargeSensitivityUnits(String channel)
		{
			// Conversion for the charge units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the charge sensitivity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIAccelChargeSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIVelocityUnits"]/*' />
		public void GetAIVelocityUnits(String channel, out VelocityUnits data)
		{
			// Velocity units getter using the VelocityUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of VelocityUnits.
			data = (VelocityUnits)0;
			// The native call writes the units into data.
			DaqException.ThrowOnError(Native.DAQmxGetAIVelocityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIVelocityUnits"]/*' />
		public void SetAIVelocityUnits(String channel, VelocityUnits data)
		{
			// Conversion for the velocity units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIVelocityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIVelocityUnits"]/*' />
		public void ResetAIVelocityUnits(String channel)
		{
			// Conversion for the velocity units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the velocity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIVelocityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIVelocityIEPESensordBRef"]/*' />
		public void GetAIVelocityIEPESensordBRef(String channel, out Double data)
		{
			// Getter for the velocity IEPE sensor dB reference, a Double attribute.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call fills the dB reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensordBRef(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIVelocityIEPESensordBRef"]/*' />
		public void SetAIVelocityIEPESensordBRef(String channel, Double data)
		{
			// Conversion for the dB reference setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensordBRef(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIVelocityIEPESensordBRef"]/*' />
		public void ResetAIVelocityIEPESensordBRef(String channel)
		{
			// Conversion for the dB reference reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the velocity dB reference.
			DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensordBRef(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIVelocityIEPESensorSensitivity"]/*' />
		public void GetAIVelocityIEPESensorSensitivity(String channel, out Double data)
		{
			// Velocity IEPE sensor sensitivity getter; its units are a separate attribute handled
			// below.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 for the out parameter.
			data = 0.0;
			// The native call fills the sensitivity.
			DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIVelocityIEPESensorSensitivity"]/*' />
		public void SetAIVelocityIEPESensorSensitivity(String channel, Double data)
		{
			// Conversion for the sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value to the native setter.
			DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIVelocityIEPESensorSensitivity"]/*' />
		public void ResetAIVelocityIEPESensorSensitivity(String channel)
		{
			// Conversion for the sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the velocity sensor sensitivity.
			DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIVelocityIEPESensorSensitivityUnits"]/*' />
		public void GetAIVelocityIEPESensorSensitivityUnits(String channel, out VelocityIEPESensorSensitivityUnits data)
		{
			// Units getter for the velocity IEPE sensor sensitivity.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of VelocityIEPESensorSensitivityUnits.
			data = (VelocityIEPESensorSensitivityUnits)0;
			// The native call fills the units by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIVelocityIEPESensorSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIVelocityIEPESensorSensitivityUnits"]/*' />
		public void SetAIVelocityIEPESensorSensitivityUnits(String channel, VelocityIEPESensorSensitivityUnits data)
		{
			// Conversion for the units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIVelocityIEPESensorSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIVelocityIEPESensorSensitivityUnits"]/*' />
		public void ResetAIVelocityIEPESensorSensitivityUnits(String channel)
		{
			// Conversion for the units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the velocity sensitivity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIVelocityIEPESensorSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIForceUnits"]/*' />
		public void GetAIForceUnits(String channel, out ForceUnits data)
		{
			// Force units getter using the ForceUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of ForceUnits.
			data = (ForceUnits)0;
			// The native call writes the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIForceUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIForceUnits"]/*' />
		public void SetAIForceUnits(String channel, ForceUnits data)
		{
			// Conversion for the force units setter.
			var converted0 = Utf8.ConvertString(channel);
			// ForceUnits passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIForceUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIForceUnits"]/*' />
		public void ResetAIForceUnits(String channel)
		{
			// Conversion for the force units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the force units.
			DaqException.ThrowOnError(Native.DAQmxResetAIForceUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIForceIEPESensorSensitivity"]/*' />
		public void GetAIForceIEPESensorSensitivity(String channel, out Double data)
		{
			// Force IEPE sensor sensitivity getter.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call fills the sensitivity.
			DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivity(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIForceIEPESensorSensitivity"]/*' />
		public void SetAIForceIEPESensorSensitivity(String channel, Double data)
		{
			// Conversion for the force sensitivity setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivity(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIForceIEPESensorSensitivity"]/*' />
		public void ResetAIForceIEPESensorSensitivity(String channel)
		{
			// Conversion for the force sensitivity reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the force sensitivity.
			DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivity(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIForceIEPESensorSensitivityUnits"]/*' />
		public void GetAIForceIEPESensorSensitivityUnits(String channel, out ForceIEPESensorSensitivityUnits data)
		{
			// Units getter for the force IEPE sensor sensitivity.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of ForceIEPESensorSensitivityUnits.
			data = (ForceIEPESensorSensitivityUnits)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIForceIEPESensorSensitivityUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIForceIEPESensorSensitivityUnits"]/*' />
		public void SetAIForceIEPESensorSensitivityUnits(String channel, ForceIEPESensorSensitivityUnits data)
		{
			// Conversion for the units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIForceIEPESensorSensitivityUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIForceIEPESensorSensitivityUnits"]/*' />
		public void ResetAIForceIEPESensorSensitivityUnits(String channel)
		{
			// Conversion for the units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the force sensitivity units.
			DaqException.ThrowOnError(Native.DAQmxResetAIForceIEPESensorSensitivityUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIPressureUnits"]/*' />
		public void GetAIPressureUnits(String channel, out PressureUnits data)
		{
			// Pressure units getter using the PressureUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of PressureUnits.
			data = (PressureUnits)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIPressureUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIPressureUnits"]/*' />
		public void SetAIPressureUnits(String channel, PressureUnits data)
		{
			// Conversion for the pressure units setter.
			var converted0 = Utf8.ConvertString(channel);
			// PressureUnits passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIPressureUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIPressureUnits"]/*' />
		public void ResetAIPressureUnits(String channel)
		{
			// Conversion for the pressure units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the pressure units.
			DaqException.ThrowOnError(Native.DAQmxResetAIPressureUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAITorqueUnits"]/*' />
		public void GetAITorqueUnits(String channel, out TorqueUnits data)
		{
			// Torque units getter using the TorqueUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of TorqueUnits.
			data = (TorqueUnits)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAITorqueUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAITorqueUnits"]/*' />
		public void SetAITorqueUnits(String channel, TorqueUnits data)
		{
			// Conversion for the torque units setter.
			var converted0 = Utf8.ConvertString(channel);
			// TorqueUnits passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAITorqueUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAITorqueUnits"]/*' />
		public void ResetAITorqueUnits(String channel)
		{
			// Conversion for the torque units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the torque units.
			DaqException.ThrowOnError(Native.DAQmxResetAITorqueUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeUnits"]/*' />
		public void GetAIBridgeUnits(String channel, out BridgeUnits data)
		{
			// Bridge units getter, one of three bridge unit attributes here alongside the
			// electrical and physical units.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of BridgeUnits.
			data = (BridgeUnits)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeUnits"]/*' />
		public void SetAIBridgeUnits(String channel, BridgeUnits data)
		{
			// Conversion for the bridge units setter.
			var converted0 = Utf8.ConvertString(channel);
			// BridgeUnits passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeUnits"]/*' />
		public void ResetAIBridgeUnits(String channel)
		{
			// Conversion for the bridge units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the bridge units.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeElectricalUnits"]/*' />
		public void GetAIBridgeElectricalUnits(String channel, out BridgeElectricalUnits data)
		{
			// Electrical units getter for a bridge channel.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of BridgeElectricalUnits.
			data = (BridgeElectricalUnits)0;
			// The native call fills the electrical units.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeElectricalUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeElectricalUnits"]/*' />
		public void SetAIBridgeElectricalUnits(String channel, BridgeElectricalUnits data)
		{
			// Conversion for the electrical units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeElectricalUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeElectricalUnits"]/*' />
		public void ResetAIBridgeElectricalUnits(String channel)
		{
			// Conversion for the electrical units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the bridge electrical units.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeElectricalUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgePhysicalUnits"]/*' />
		public void GetAIBridgePhysicalUnits(String channel, out BridgePhysicalUnits data)
		{
			// Physical units getter for a bridge channel.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of BridgePhysicalUnits.
			data = (BridgePhysicalUnits)0;
			// The native call fills the physical units.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgePhysicalUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgePhysicalUnits"]/*' />
		public void SetAIBridgePhysicalUnits(String channel, BridgePhysicalUnits data)
		{
			// Conversion for the physical units setter.
			var converted0 = Utf8.ConvertString(channel);
			// The enum value passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgePhysicalUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgePhysicalUnits"]/*' />
		public void ResetAIBridgePhysicalUnits(String channel)
		{
			// Conversion for the physical units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the bridge physical units.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgePhysicalUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeScaleType"]/*' />
		public void GetAIBridgeScaleType(String channel, out ScaleType4 data)
		{
			// The bridge scale type getter reads a ScaleType4 value, which the two-point, table
			// and polynomial attributes below are named after.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of ScaleType4.
			data = (ScaleType4)0;
			// The native call fills the scale type.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeScaleType(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeScaleType"]/*' />
		public void SetAIBridgeScaleType(String channel, ScaleType4 data)
		{
			// Conversion for the scale type setter.
			var converted0 = Utf8.ConvertString(channel);
			// ScaleType4 passes unchanged; this method does not touch the two-point, table or
			// polynomial values.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeScaleType(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeScaleType"]/*' />
		public void ResetAIBridgeScaleType(String channel)
		{
			// Conversion for the scale type reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the bridge scale type.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeScaleType(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTwoPointLinFirstElectricalVal"]/*' />
		public void GetAIBridgeTwoPointLinFirstElectricalVal(String channel, out Double data)
		{
			// First electrical point of the two-point bridge scaling; each of the four point
			// values has its own get, set and reset.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call fills the electrical value.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinFirstElectricalVal(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTwoPointLinFirstElectricalVal"]/*' />
		public void SetAIBridgeTwoPointLinFirstElectricalVal(String channel, Double data)
		{
			// Conversion for the first electrical point setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value; no check against the second point is made here.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinFirstElectricalVal(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTwoPointLinFirstElectricalVal"]/*' />
		public void ResetAIBridgeTwoPointLinFirstElectricalVal(String channel)
		{
			// Conversion for the first electrical point reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the first electrical point.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinFirstElectricalVal(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTwoPointLinFirstPhysicalVal"]/*' />
		public void GetAIBridgeTwoPointLinFirstPhysicalVal(String channel, out Double data)
		{
			// First physical point of the two-point bridge scaling.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 for the out parameter.
			data = 0.0;
			// The native call fills the physical value.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinFirstPhysicalVal(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTwoPointLinFirstPhysicalVal"]/*' />
		public void SetAIBridgeTwoPointLinFirstPhysicalVal(String channel, Double data)
		{
			// Conversion for the first physical point setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinFirstPhysicalVal(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTwoPointLinFirstPhysicalVal"]/*' />
		public void ResetAIBridgeTwoPointLinFirstPhysicalVal(String channel)
		{
			// Conversion for the first physical point reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the first physical point.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinFirstPhysicalVal(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTwoPointLinSecondElectricalVal"]/*' />
		public void GetAIBridgeTwoPointLinSecondElectricalVal(String channel, out Double data)
		{
			// Second electrical point of the two-point bridge scaling.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 before the ref pass.
			data = 0.0;
			// The native call fills the electrical value.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinSecondElectricalVal(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTwoPointLinSecondElectricalVal"]/*' />
		public void SetAIBridgeTwoPointLinSecondElectricalVal(String channel, Double data)
		{
			// Conversion for the second electrical point setter.
			var converted0 = Utf8.ConvertString(channel);
			// Setting both points to the same value is not rejected here; only the native status
			// can refuse it.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinSecondElectricalVal(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTwoPointLinSecondElectricalVal"]/*' />
		public void ResetAIBridgeTwoPointLinSecondElectricalVal(String channel)
		{
			// Conversion for the second electrical point reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the second electrical point.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinSecondElectricalVal(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTwoPointLinSecondPhysicalVal"]/*' />
		public void GetAIBridgeTwoPointLinSecondPhysicalVal(String channel, out Double data)
		{
			// Second physical point of the two-point bridge scaling.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0.0 for the out parameter.
			data = 0.0;
			// The native call fills the physical value.
			DaqException.ThrowOnError(Native.DAQmxGetAIBridgeTwoPointLinSecondPhysicalVal(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTwoPointLinSecondPhysicalVal"]/*' />
		public void SetAIBridgeTwoPointLinSecondPhysicalVal(String channel, Double data)
		{
			// Conversion for the second physical point setter.
			var converted0 = Utf8.ConvertString(channel);
			// The value passes by value.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTwoPointLinSecondPhysicalVal(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTwoPointLinSecondPhysicalVal"]/*' />
		public void ResetAIBridgeTwoPointLinSecondPhysicalVal(String channel)
		{
			// Conversion for the second physical point reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the second physical point.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTwoPointLinSecondPhysicalVal(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTableElectricalVals"]/*' />
		public void GetAIBridgeTableElectricalVals(string channel, out Double[] data)
		{
			// The name is converted once, outside the loop, so every pass of the length query
			// reuses the same converted value.
			var converted0 = Utf8.ConvertString(channel);
			
			// Element count offered to the native call; starting at 0 makes the first pass a query
			// with an empty array that asks how many values the table holds.
			uint arraySizeForGrow0 = 0;
			// Declared outside the loop because the ThrowOnError call after it must check the
			// status of the final pass.
			Int32 result;
			// Trace: a first pass with size 0 returning 4 sets the size to 4, the second pass with
			// a Double[4] returning 0 breaks, and ThrowOnError(0) follows; a first pass returning
			// 0 breaks at once, leaving an empty array.
			while (true)
			{
				// A fresh array is allocated on every pass, so data is never null after the loop;
				// if the loop ends on the size-0 pass, data is a zero-length array.
				data = new Double[arraySizeForGrow0];
				// A positive result on the size-0 pass is taken as the element count needed; a
				// positive result on a later pass falls to the else branch and ends the loop.
				result = Native.DAQmxGetAIBridgeTableElectricalVals(handle, converted0, data, arraySizeForGrow0);
				// The status -200234 restarts the query from size zero instead of ending the loop.
				if (result == -200234)
				{
					// The assert expects this status only on the size-0 pass; if it follows a
					// grown request, Trace.Assert reports the message through the trace listeners
					// and the loop still restarts.
					Trace.Assert(arraySizeForGrow0 == 0, @"This entry point is not properly following the C APIs contract");
					// Setting the size back to 0 throws away any length learned so far, so the
					// next pass asks for the length again.
					arraySizeForGrow0 = 0U;
				}
				else if (result > 0 && arraySizeForGrow0 == 0)
				{
					/* Grow the array */
					arraySizeForGrow0 = (uint)(result);
				}
				else
				{
					/* Done growing array*/
					break;
				}
			}
			// Only the last pass's status is checked: a negative status from the first pass, other
			// than -200234, ends the loop and is handed to ThrowOnError here.
			DaqException.ThrowOnError(result, logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTableElectricalVals"]/*' />
		public void SetAIBridgeTableElectricalVals(String channel, Double[] data)
		{
			// Conversion for the electrical table setter.
			var converted0 = Utf8.ConvertString(channel);
			// data.Length is read before the call, so a null array raises NullReferenceException
			// without reaching the native side, and an empty array passes a length of 0.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTableElectricalVals(handle, converted0, data, (uint)data.Length), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTableElectricalVals"]/*' />
		public void ResetAIBridgeTableElectricalVals(String channel)
		{
			// Conversion for the electrical table reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the electrical table values.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTableElectricalVals(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgeTablePhysicalVals"]/*' />
		public void GetAIBridgeTablePhysicalVals(string channel, out Double[] data)
		{
			// Physical table getter, using the same size-query loop as the electrical table.
			var converted0 = Utf8.ConvertString(channel);
			
			// Starts at 0 so the first pass only asks for the element count.
			uint arraySizeForGrow0 = 0;
			// Holds the final pass's status for the check after the loop.
			Int32 result;
			// Ends only through the break; the -200234 and grow branches both loop again.
			while (true)
			{
				// Allocated per pass at the requested size, so a zero count leaves data as an
				// empty array.
				data = new Double[arraySizeForGrow0];
				// The array and its length go to the native getter together.
				result = Native.DAQmxGetAIBridgeTablePhysicalVals(handle, converted0, data, arraySizeForGrow0);
				// -200234 sends the loop back to the zero-size query.
				if (result == -200234)
				{
					// Asserts this status came on the zero-size pass; the restart below happens
					// either way.
					Trace.Assert(arraySizeForGrow0 == 0, @"This entry point is not properly following the C APIs contract");
					// Reset to 0 forces a fresh length query on the next pass.
					arraySizeForGrow0 = 0U;
				}
				else if (result > 0 && arraySizeForGrow0 == 0)
				{
					/* Grow the array */
					arraySizeForGrow0 = (uint)(result);
				}
				else
				{
					/* Done growing array*/
					break;
				}
			}
			// Status of the last pass decides whether an exception is thrown.
			DaqException.ThrowOnError(result, logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgeTablePhysicalVals"]/*' />
		public void SetAIBridgeTablePhysicalVals(String channel, Double[] data)
		{
			// Conversion for the physical table setter.
			var converted0 = Utf8.ConvertString(channel);
			// The length is cast from int to uint and sent with the array; a null array throws
			// before the call.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgeTablePhysicalVals(handle, converted0, data, (uint)data.Length), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgeTablePhysicalVals"]/*' />
		public void ResetAIBridgeTablePhysicalVals(String channel)
		{
			// Conversion for the physical table reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the physical table values.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgeTablePhysicalVals(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgePolyForwardCoeff"]/*' />
		public void GetAIBridgePolyForwardCoeff(string channel, out Double[] data)
		{
			// Forward polynomial coefficient getter, using the same loop to learn how many
			// coefficients to read.
			var converted0 = Utf8.ConvertString(channel);
			
			// Zero first, so the native call reports the coefficient count before any buffer is
			// offered.
			uint arraySizeForGrow0 = 0;
			// Kept after the loop for the final status check.
			Int32 result;
			// Loops until the else branch breaks, after a filled pass or a non-positive status.
			while (true)
			{
				// A new array per pass at the current size.
				data = new Double[arraySizeForGrow0];
				// For example, a first result of 3 grows the request to three Double slots for the
				// next pass.
				result = Native.DAQmxGetAIBridgePolyForwardCoeff(handle, converted0, data, arraySizeForGrow0);
				// -200234 restarts from a zero-size query.
				if (result == -200234)
				{
					// Asserts the restart status came before the array was grown.
					Trace.Assert(arraySizeForGrow0 == 0, @"This entry point is not properly following the C APIs contract");
					// Back to 0 for a fresh count query.
					arraySizeForGrow0 = 0U;
				}
				else if (result > 0 && arraySizeForGrow0 == 0)
				{
					/* Grow the array */
					arraySizeForGrow0 = (uint)(result);
				}
				else
				{
					/* Done growing array*/
					break;
				}
			}
			// Checks only the final pass's status.
			DaqException.ThrowOnError(result, logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgePolyForwardCoeff"]/*' />
		public void SetAIBridgePolyForwardCoeff(String channel, Double[] data)
		{
			// Conversion for the forward coefficient setter.
			var converted0 = Utf8.ConvertString(channel);
			// The coefficient count sent is data.Length; an empty array sends 0 coefficients and a
			// null array throws first.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgePolyForwardCoeff(handle, converted0, data, (uint)data.Length), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgePolyForwardCoeff"]/*' />
		public void ResetAIBridgePolyForwardCoeff(String channel)
		{
			// Conversion for the forward coefficient reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the forward coefficients.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgePolyForwardCoeff(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIBridgePolyReverseCoeff"]/*' />
		public void GetAIBridgePolyReverseCoeff(string channel, out Double[] data)
		{
			// Reverse polynomial coefficient getter, with the same grow loop as the forward
			// getter.
			var converted0 = Utf8.ConvertString(channel);
			
			// Zero-size first pass to learn the count.
			uint arraySizeForGrow0 = 0;
			// Holds the last status for after the loop.
			Int32 result;
			// Exits only by the break in the else branch.
			while (true)
			{
				// Fresh array at the requested size on each pass.
				data = new Double[arraySizeForGrow0];
				// The native getter receives the buffer and its length.
				result = Native.DAQmxGetAIBridgePolyReverseCoeff(handle, converted0, data, arraySizeForGrow0);
				// -200234 restarts the query from size zero.
				if (result == -200234)
				{
					// Asserts the restart status arrived on the zero-size pass.
					Trace.Assert(arraySizeForGrow0 == 0, @"This entry point is not properly following the C APIs contract");
					// Reset to 0 so the next pass asks for the count again.
					arraySizeForGrow0 = 0U;
				}
				else if (result > 0 && arraySizeForGrow0 == 0)
				{
					/* Grow the array */
					arraySizeForGrow0 = (uint)(result);
				}
				else
				{
					/* Done growing array*/
					break;
				}
			}
			// The last pass's status is the one checked.
			DaqException.ThrowOnError(result, logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIBridgePolyReverseCoeff"]/*' />
		public void SetAIBridgePolyReverseCoeff(String channel, Double[] data)
		{
			// Conversion for the reverse coefficient setter.
			var converted0 = Utf8.ConvertString(channel);
			// Sends the array with its length cast to uint; a null array throws before the native
			// call.
			DaqException.ThrowOnError(Native.DAQmxSetAIBridgePolyReverseCoeff(handle, converted0, data, (uint)data.Length), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIBridgePolyReverseCoeff"]/*' />
		public void ResetAIBridgePolyReverseCoeff(String channel)
		{
			// Conversion for the reverse coefficient reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the reverse coefficients.
			DaqException.ThrowOnError(Native.DAQmxResetAIBridgePolyReverseCoeff(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIChargeUnits"]/*' />
		public void GetAIChargeUnits(String channel, out ChargeUnits data)
		{
			// Charge units getter using the ChargeUnits enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of ChargeUnits.
			data = (ChargeUnits)0;
			// The native call fills the units.
			DaqException.ThrowOnError(Native.DAQmxGetAIChargeUnits(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="SetAIChargeUnits"]/*' />
		public void SetAIChargeUnits(String channel, ChargeUnits data)
		{
			// Conversion for the charge units setter.
			var converted0 = Utf8.ConvertString(channel);
			// ChargeUnits passes unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAIChargeUnits(handle, converted0, data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="ResetAIChargeUnits"]/*' />
		public void ResetAIChargeUnits(String channel)
		{
			// Conversion for the charge units reset.
			var converted0 = Utf8.ConvertString(channel);
			// Native reset of the charge units.
			DaqException.ThrowOnError(Native.DAQmxResetAIChargeUnits(handle, converted0), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAIIsTEDS"]/*' />
		public void GetAIIsTEDS(String channel, out Int32 data)
		{
			// Only a getter is defined for this attribute here, and it returns an Int32, not a
			// bool or an enum.
			var converted0 = Utf8.ConvertString(channel);
			// Seed of 0 for definite assignment before the ref pass.
			data = 0;
			// The native call writes the Int32 by reference.
			DaqException.ThrowOnError(Native.DAQmxGetAIIsTEDS(handle, converted0, ref data), logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAITEDSUnits"]/*' />
		public void GetAITEDSUnits(string channel, out string data)
		{
			// String getter: the converted channel is reused by every pass of the buffer loop.
			var converted0 = Utf8.ConvertString(channel);
			
			// Byte count offered to the native call; 0 on the first pass, so the first call only
			// reports the size the string needs.
			uint arraySizeForGrow0 = 0;
			// Last native status, checked after the loop.
			Int32 result;
			// Declared outside the loop because ToString after the loop must read the buffer from
			// the final pass.
			Utf8.Builder buffer0;
			while (true)
			{
				// The builder is sized by casting the uint count to int, and its Bytes buffer is
				// what the native call writes into.
				buffer0 = new Utf8.Builder((int)arraySizeForGrow0);
				// For example, a first pass returning 8 grows the request to 8, and the second
				// pass fills an 8-slot buffer.
				result = Native.DAQmxGetAITEDSUnits(handle, converted0, buffer0.Bytes, arraySizeForGrow0);
				// Both -200234 and 200026 restart the query from size zero; unlike the Double
				// array getters, this loop has no assert, so either status may restart any pass.
				if (result == -200234 || result == 200026)
				{
					// A size of 0 makes the next pass a fresh length query with an empty builder.
					arraySizeForGrow0 = 0U;
				}
				else if (result > 0 && arraySizeForGrow0 == 0)
				{
					/* Grow the array */
					arraySizeForGrow0 = (uint)(result);
				}
				else
				{
					/* Done growing arrays*/
					break;
				}
			}
			// data is read from the last buffer before the status check, and when ThrowOnError
			// throws, the caller never sees it.
			data = buffer0.ToString();
			// Checks the final pass's status: a positive count after a grown pass ends the loop
			// and arrives here.
			DaqException.ThrowOnError(result, logger);
		}
		
		/// <include file='Internal/Doc.xml' path='/Documentation/class[@name="DaqTask"]/method[@name="GetAICoupling"]/*' />
		public void GetAICoupling(String channel, out Coupling1 data)
		{
			// Only a getter is defined for coupling here, using the Coupling1 enum type.
			var converted0 = Utf8.ConvertString(channel);
			// Zero-value seed of Coupling1 for definite assignment.
			data = (Coupling1)0;
			// The native call fills the coupling by reference, and its status is checked with the
			// logger.
			DaqException.ThrowOnError(Native.DAQmxGetAICoupling(handle, converted0, ref data), logger);
		}
	}
}
