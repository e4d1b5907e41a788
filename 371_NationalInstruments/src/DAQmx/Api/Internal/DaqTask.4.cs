/*
 * Exposes per-channel analog-input properties of a DAQmx task as Get, Set and Reset wrappers over
 * native DAQmx functions. Every method first turns the channel name into a UTF-8 byte array, then
 * calls the matching Native function with the task's handle, and finally hands the returned status
 * code to DaqException.ThrowOnError together with the task's logger. Numeric and enum getters pass
 * an initialized local by ref, setters pass the value directly, and resets pass only the handle
 * and the channel. The three string getters instead run a sizing loop that asks the native side
 * for the buffer length before reading the text. The handle and logger fields come from the rest
 * of the partial class and are read on every call.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Writes the AIMax property for the named channel. The native status is not inspected
		/// here; it goes straight to ThrowOnError, so all error handling for the call lives there
		/// and nothing in this method retries or checks the value.
		/// </summary>
		public void SetAIMax(string channel, double data)
		{
			// The channel reaches native code as UTF-8 bytes rather than a managed string, so
			// every wrapper converts first; the conversion is repeated on each call and never
			// cached.
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIMax(this.handle, utfpropertyValue, data), this.logger);
		}
		
		/// <summary>
		/// Reset calls carry no value: the native function gets only the task handle and the
		/// encoded channel, and any default it applies is decided on the native side.
		/// </summary>
		public void ResetAIMax(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIMax(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Reads AIMin into the out parameter through the native call's ref argument.
		/// </summary>
		public void GetAIMin(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			// Assigning 0 first is required because C# will not pass an out parameter by ref until
			// it is definitely assigned; it also leaves 0 in place if the native call does not
			// write the value and no exception follows.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIMin(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIMin(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIMin(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIMin(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIMin(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Reads a string property whose length is not known in advance with a two-pass query:
		/// first with a zero-sized buffer to learn the required size, then with a buffer of exactly
		/// that size.
		/// </summary>
		public void GetAICustomScaleName(string channel, out string data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			// Zero marks the sizing pass; a positive result is taken as a required length only
			// while this is still 0.
			int resultSize = 0;
			Utf8.Builder buffer;
			int result;
			do
			{
				// A new builder is created on every pass, so the one left after the loop was
				// always built with the last size handed to the native call.
				buffer = new Utf8.Builder(resultSize);
				// buffer.Bytes is the destination and resultSize is the capacity told to the
				// native side; the uint cast never sees a negative value because resultSize is
				// only ever 0 or a positive result.
				result = Native.DAQmxGetAICustomScaleName(this.handle, utfpropertyValue, buffer.Bytes, (uint)resultSize);
				// Either of these two status codes restarts the whole query from a zero size
				// instead of ending it, so a sized pass that returns one of them is followed by a
				// fresh sizing pass.
				if (result == -200234 || result == 200026)
				{
					resultSize = 0;
					continue;
				}

				// Trace: the first pass sends size 0 and gets back 25, so resultSize becomes 25
				// and the loop repeats with a 25-byte builder; if that pass returns 0 the loop
				// breaks. A positive result on a pass that already had a nonzero size does not
				// loop again.
				if (0 < result && 0 == resultSize)
				{
					resultSize = result;
					continue;
				}

				// Any other result ends the loop: 0 after a sized read, 0 on the sizing pass, a
				// negative status, or a positive status on the sized pass.
				break;
			} while (true);
			// The text is taken from the buffer before the status is checked; when the loop ends
			// on the sizing pass the builder was created with size 0.
			data = buffer.ToString();
			// Status checking comes last, so an error from the final pass reaches ThrowOnError
			// only after data has been assigned.
			DaqException.ThrowOnError(result, this.logger);
		}
		
		/// <summary>
		/// Both the channel and the new scale name are encoded to UTF-8 separately, and the value
		/// string crosses to native code in the same byte form as the channel.
		/// </summary>
		public void SetAICustomScaleName(string channel, string data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			byte[] utfdata = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAICustomScaleName(this.handle, utfpropertyValue, utfdata), this.logger);
		}
		
		/// <summary>
		/// Resets the custom scale name for the channel, passing no value.
		/// </summary>
		public void ResetAICustomScaleName(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAICustomScaleName(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Enum getters start from default, the enum's zero value, for the same definite-assignment
		/// reason as the numeric getters; the native function then writes the enum through ref.
		/// </summary>
		public void GetAIMeasType(string channel, out AIMeasurementType data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIMeasType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		/// <summary>
		/// Voltage units are read, written and reset through the VoltageUnits1 enum in the three
		/// methods that follow.
		/// </summary>
		public void GetAIVoltageUnits(string channel, out VoltageUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIVoltageUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		/// <summary>
		/// The enum value is passed unchanged to the native call, so any integer cast to
		/// VoltageUnits1 reaches native code as-is and only the returned status reports whether it
		/// was accepted.
		/// </summary>
		public void SetAIVoltageUnits(string channel, VoltageUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIVoltageUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIVoltageUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIVoltageUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// VoltagedBRef is a plain double; its Get, Set and Reset follow the same shape as the
		/// AIMax and AIMin methods.
		/// </summary>
		public void GetAIVoltagedBRef(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIVoltagedBRef(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIVoltagedBRef(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIVoltagedBRef(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIVoltagedBRef(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIVoltagedBRef(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// AC RMS voltage units use the same VoltageUnits1 enum as the voltage units above, so both
		/// properties accept the same set of enum values.
		/// </summary>
		public void GetAIVoltageACRMSUnits(string channel, out VoltageUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIVoltageACRMSUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIVoltageACRMSUnits(string channel, VoltageUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIVoltageACRMSUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIVoltageACRMSUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIVoltageACRMSUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Temperature units use TemperatureUnits1 with the usual default-then-ref read.
		/// </summary>
		public void GetAITempUnits(string channel, out TemperatureUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAITempUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAITempUnits(string channel, TemperatureUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAITempUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAITempUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAITempUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Thermocouple type is read and written as a ThermocoupleType1 enum.
		/// </summary>
		public void GetAIThrmcplType(string channel, out ThermocoupleType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmcplType(string channel, ThermocoupleType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplType(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmcplType(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplType(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The thermocouple scale type uses ScaleType2, passed through unchanged like the other
		/// enums.
		/// </summary>
		public void GetAIThrmcplScaleType(string channel, out ScaleType2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplScaleType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmcplScaleType(string channel, ScaleType2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplScaleType(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmcplScaleType(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplScaleType(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The CJC source is read as a CJCSource1 enum initialized to default.
		/// </summary>
		public void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplCJCSrc(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		/// <summary>
		/// CJCVal is a double with Get, Set and Reset wrappers of the numeric shape.
		/// </summary>
		public void GetAIThrmcplCJCVal(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmcplCJCVal(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmcplCJCVal(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmcplCJCVal(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmcplCJCVal(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmcplCJCVal(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Fetches the CJC channel name with the same zero-size-then-resize loop as the custom
		/// scale name getter. If the first pass returns 0, the size check fails, the loop breaks at
		/// once, and data comes from the builder created with size 0.
		/// </summary>
		public void GetAIThrmcplCJCChan(string channel, out string data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			int resultSize = 0;
			Utf8.Builder buffer;
			int result;
			do
			{
				buffer = new Utf8.Builder(resultSize);
				result = Native.DAQmxGetAIThrmcplCJCChan(this.handle, utfpropertyValue, buffer.Bytes, (uint)resultSize);
				// As in the scale-name getter, either listed status sends the query back to a
				// zero-sized pass.
				if (result == -200234 || result == 200026)
				{
					resultSize = 0;
					continue;
				}

				// A positive result on the sizing pass becomes the capacity for the next pass; for
				// example a return of 8 leads to a second call with an 8-byte builder.
				if (0 < result && 0 == resultSize)
				{
					resultSize = result;
					continue;
				}

				break;
			} while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(result, this.logger);
		}
		
		/// <summary>
		/// The RTD type is an RTDType1 enum; R0, A, B and C below are doubles whose wrappers differ
		/// only in the native function called.
		/// </summary>
		public void GetAIRTDType(string channel, out RTDType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIRTDType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRTDType(string channel, RTDType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRTDType(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRTDType(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRTDType(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// R0 is read into a double initialized to 0 before the ref call.
		/// </summary>
		public void GetAIRTDR0(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRTDR0(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRTDR0(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRTDR0(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRTDR0(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRTDR0(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RTD coefficient A uses the numeric Get, Set and Reset pattern.
		/// </summary>
		public void GetAIRTDA(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRTDA(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRTDA(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRTDA(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRTDA(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRTDA(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RTD coefficient B uses the numeric Get, Set and Reset pattern.
		/// </summary>
		public void GetAIRTDB(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRTDB(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRTDB(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRTDB(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRTDB(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRTDB(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RTD coefficient C uses the numeric Get, Set and Reset pattern.
		/// </summary>
		public void GetAIRTDC(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRTDC(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRTDC(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRTDC(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRTDC(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRTDC(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The thermistor values A, B, C and R1 that follow are all doubles handled the same way as
		/// the RTD coefficients.
		/// </summary>
		public void GetAIThrmstrA(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrA(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmstrA(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrA(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmstrA(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrA(this.handle, utfpropertyValue), this.logger);
		}
		
		public void GetAIThrmstrB(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrB(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmstrB(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrB(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmstrB(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrB(this.handle, utfpropertyValue), this.logger);
		}
		
		public void GetAIThrmstrC(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrC(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmstrC(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrC(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmstrC(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrC(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// R1 is the last of the thermistor doubles, read with the same zero-initialized ref
		/// argument.
		/// </summary>
		public void GetAIThrmstrR1(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIThrmstrR1(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIThrmstrR1(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIThrmstrR1(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIThrmstrR1(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIThrmstrR1(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The force-read flag travels as an int, not a bool; the wrapper passes the integer
		/// through without converting, so callers supply the integer form themselves.
		/// </summary>
		public void GetAIForceReadFromChan(string channel, out int data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIForceReadFromChan(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		/// <summary>
		/// Any int value is forwarded to the native setter; only the returned status indicates
		/// whether it was accepted.
		/// </summary>
		public void SetAIForceReadFromChan(string channel, int data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIForceReadFromChan(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIForceReadFromChan(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIForceReadFromChan(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Current units use the CurrentUnits1 enum.
		/// </summary>
		public void GetAICurrentUnits(string channel, out CurrentUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAICurrentUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAICurrentUnits(string channel, CurrentUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAICurrentUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAICurrentUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAICurrentUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// AC RMS current units reuse CurrentUnits1, the same enum as the current units above.
		/// </summary>
		public void GetAICurrentACRMSUnits(string channel, out CurrentUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAICurrentACRMSUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAICurrentACRMSUnits(string channel, CurrentUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAICurrentACRMSUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAICurrentACRMSUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAICurrentACRMSUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Strain units use StrainUnits1 for read, write and reset.
		/// </summary>
		public void GetAIStrainUnits(string channel, out StrainUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIStrainUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIStrainUnits(string channel, StrainUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIStrainUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIStrainUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIStrainUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The strain gage force-read flag is an int like the general force-read flag above,
		/// initialized to 0 before the ref call.
		/// </summary>
		public void GetAIStrainGageForceReadFromChan(string channel, out int data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageForceReadFromChan(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIStrainGageForceReadFromChan(string channel, int data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageForceReadFromChan(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIStrainGageForceReadFromChan(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageForceReadFromChan(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The gage factor is a double with the numeric Get, Set and Reset shape.
		/// </summary>
		public void GetAIStrainGageGageFactor(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageGageFactor(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIStrainGageGageFactor(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageGageFactor(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIStrainGageGageFactor(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageGageFactor(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The Poisson ratio is a double, read into a zero-initialized local.
		/// </summary>
		public void GetAIStrainGagePoissonRatio(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIStrainGagePoissonRatio(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIStrainGagePoissonRatio(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIStrainGagePoissonRatio(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIStrainGagePoissonRatio(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIStrainGagePoissonRatio(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The strain gage configuration is a StrainGageBridgeType1 enum.
		/// </summary>
		public void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIStrainGageCfg(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIStrainGageCfg(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIStrainGageCfg(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIStrainGageCfg(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The rosette type is read as a StrainGageRosetteType enum initialized to default.
		/// </summary>
		public void GetAIRosetteStrainGageRosetteType(string channel, out StrainGageRosetteType data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageRosetteType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		/// <summary>
		/// The rosette gage orientation is a double with Get, Set and Reset wrappers.
		/// </summary>
		public void GetAIRosetteStrainGageOrientation(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageOrientation(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRosetteStrainGageOrientation(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRosetteStrainGageOrientation(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRosetteStrainGageOrientation(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRosetteStrainGageOrientation(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Reads the rosette's strain channels as one string with the same two-pass sizing loop;
		/// whatever the native side writes comes back as a single string, and this method does no
		/// splitting.
		/// </summary>
		public void GetAIRosetteStrainGageStrainChans(string channel, out string data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			int resultSize = 0;
			Utf8.Builder buffer;
			int result;
			do
			{
				buffer = new Utf8.Builder(resultSize);
				result = Native.DAQmxGetAIRosetteStrainGageStrainChans(this.handle, utfpropertyValue, buffer.Bytes, (uint)resultSize);
				// Either listed status restarts the query from size 0, as in the other string
				// getters.
				if (result == -200234 || result == 200026)
				{
					resultSize = 0;
					continue;
				}

				if (0 < result && 0 == resultSize)
				{
					resultSize = result;
					continue;
				}

				break;
			} while (true);
			// As in the other string getters, data is set before ThrowOnError runs on the last
			// status.
			data = buffer.ToString();
			DaqException.ThrowOnError(result, this.logger);
		}
		
		/// <summary>
		/// The rosette measurement type uses StrainGageRosetteMeasurementType, passed through
		/// unchanged.
		/// </summary>
		public void GetAIRosetteStrainGageRosetteMeasType(string channel, out StrainGageRosetteMeasurementType data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIRosetteStrainGageRosetteMeasType(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRosetteStrainGageRosetteMeasType(string channel, StrainGageRosetteMeasurementType data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRosetteStrainGageRosetteMeasType(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRosetteStrainGageRosetteMeasType(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRosetteStrainGageRosetteMeasType(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Resistance units use ResistanceUnits1.
		/// </summary>
		public void GetAIResistanceUnits(string channel, out ResistanceUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIResistanceUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIResistanceUnits(string channel, ResistanceUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIResistanceUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIResistanceUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIResistanceUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Frequency units use FrequencyUnits with the usual default-then-ref read.
		/// </summary>
		public void GetAIFreqUnits(string channel, out FrequencyUnits data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIFreqUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIFreqUnits(string channel, FrequencyUnits data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIFreqUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIFreqUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIFreqUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// The frequency threshold voltage is a double with Get, Set and Reset wrappers.
		/// </summary>
		public void GetAIFreqThreshVoltage(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIFreqThreshVoltage(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIFreqThreshVoltage(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIFreqThreshVoltage(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIFreqThreshVoltage(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIFreqThreshVoltage(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Frequency hysteresis is a double read into a zero-initialized local.
		/// </summary>
		public void GetAIFreqHyst(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIFreqHyst(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIFreqHyst(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIFreqHyst(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIFreqHyst(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIFreqHyst(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// LVDT units use LengthUnits2, the same enum as the eddy-current probe units below.
		/// </summary>
		public void GetAILVDTUnits(string channel, out LengthUnits2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAILVDTUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAILVDTUnits(string channel, LengthUnits2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAILVDTUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAILVDTUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAILVDTUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// LVDT sensitivity is a double; its unit is a separate property read and written just
		/// after.
		/// </summary>
		public void GetAILVDTSensitivity(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAILVDTSensitivity(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAILVDTSensitivity(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAILVDTSensitivity(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAILVDTSensitivity(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAILVDTSensitivity(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// LVDT sensitivity units use LVDTSensitivityUnits1.
		/// </summary>
		public void GetAILVDTSensitivityUnits(string channel, out LVDTSensitivityUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAILVDTSensitivityUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAILVDTSensitivityUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAILVDTSensitivityUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAILVDTSensitivityUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RVDT units use AngleUnits1.
		/// </summary>
		public void GetAIRVDTUnits(string channel, out AngleUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIRVDTUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRVDTUnits(string channel, AngleUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRVDTUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRVDTUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRVDTUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RVDT sensitivity is a double with Get, Set and Reset wrappers.
		/// </summary>
		public void GetAIRVDTSensitivity(string channel, out double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIRVDTSensitivity(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRVDTSensitivity(string channel, double data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRVDTSensitivity(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRVDTSensitivity(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRVDTSensitivity(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// RVDT sensitivity units use RVDTSensitivityUnits1, a separate enum from the LVDT one.
		/// </summary>
		public void GetAIRVDTSensitivityUnits(string channel, out RVDTSensitivityUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIRVDTSensitivityUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIRVDTSensitivityUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		public void ResetAIRVDTSensitivityUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIRVDTSensitivityUnits(this.handle, utfpropertyValue), this.logger);
		}
		
		/// <summary>
		/// Eddy-current proximity probe units share LengthUnits2 with the LVDT units, so both
		/// accept the same enum values.
		/// </summary>
		public void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			data = default;
			DaqException.ThrowOnError(Native.DAQmxGetAIEddyCurrentProxProbeUnits(this.handle, utfpropertyValue, ref data), this.logger);
		}
		
		public void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIEddyCurrentProxProbeUnits(this.handle, utfpropertyValue, data), this.logger);
		}
		
		/// <summary>
		/// Resets the probe units for the channel; like every reset here it sends no value, only
		/// the handle and encoded channel.
		/// </summary>
		public void ResetAIEddyCurrentProxProbeUnits(string channel)
		{
			byte[] utfpropertyValue = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIEddyCurrentProxProbeUnits(this.handle, utfpropertyValue), this.logger);
		}
	}
}
