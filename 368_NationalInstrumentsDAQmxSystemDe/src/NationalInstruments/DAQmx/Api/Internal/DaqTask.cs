/*
 * Exposes native DAQmx C functions as instance methods on a task handle, covering reference and
 * advance triggers, reads, writes, logging, exported signals, buffers, switch scans, watchdog
 * tasks, calibration, real-time waits, saving and per-channel attributes. Each method converts its
 * string arguments to UTF-8 byte arrays with Utf8.ConvertString and presets any out values. It
 * then calls the matching Native function with the handle field and passes the returned status to
 * DaqException.ThrowOnError together with the logger field. The two static methods create a handle
 * instead of using one, so they take the logger as an argument. The read-channel name query sizes
 * its buffer in a retry loop.
 */
using System;
using NationalInstruments;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary> Represents the task handle of a DAQmx task.</summary>
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Sets a windowed analog reference trigger on this task, with windowTop and windowBottom
		/// bounding the window and pretriggerSamples giving the number of samples kept before the
		/// trigger.
		/// </summary>
		public void CfgAnlgWindowRefTrig(string triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, uint pretriggerSamples)
		{
			// The source name is converted to UTF-8 bytes because the native entry point takes a
			// byte array, not a managed string.
			byte[] bytes = Utf8.ConvertString(triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowRefTrig(this.handle, bytes, triggerWhen, windowTop, windowBottom, pretriggerSamples), this.logger);
		}

		/// <summary>
		/// Sets a digital pattern reference trigger, converting both the source and the pattern
		/// strings to UTF-8 before the single native call.
		/// </summary>
		public void CfgDigPatternRefTrig(string triggerSource, string triggerPattern, DigitalPatternCondition1 triggerWhen, uint pretriggerSamples)
		{
			byte[] bytes = Utf8.ConvertString(triggerSource);
			byte[] bytes2 = Utf8.ConvertString(triggerPattern);
			DaqException.ThrowOnError(Native.DAQmxCfgDigPatternRefTrig(this.handle, bytes, bytes2, triggerWhen, pretriggerSamples), this.logger);
		}

		/// <summary>
		/// Resets the trigger attribute with the given integer id on this task, and throws through
		/// DaqException if the native call returns a failing status.
		/// </summary>
		public void ResetTrigAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetTrigAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Reads up to numSampsPerChan samples per channel into readArray, which the caller
		/// allocates; readArray.Length is cast to uint and passed as the buffer capacity, so a null
		/// array throws NullReferenceException before any native call.
		/// </summary>
		public void ReadAnalogF64(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead)
		{
			// An out parameter must be definitely assigned before it can be passed by ref, so the
			// count starts at zero and the native call overwrites it.
			sampsPerChanRead = 0;
			// The last native argument is filled with a zero pointer in every read and write
			// wrapper in this class.
			IntPtr reserved = IntPtr.Zero;
			// The status code is checked only after the native call returns, so sampsPerChanRead
			// already holds whatever the native side wrote when ThrowOnError throws.
			DaqException.ThrowOnError(Native.DAQmxReadAnalogF64(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		/// <summary>
		/// Reads a single analog sample; value starts at 0.0 and is filled through a by-ref
		/// argument by the native call.
		/// </summary>
		public void ReadAnalogScalarF64(double timeout, out double value)
		{
			value = 0.0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadAnalogScalarF64(this.handle, timeout, ref value, reserved), this.logger);
		}

		/// <summary>
		/// Same pattern as ReadAnalogF64, but with a short[] buffer whose element count becomes the
		/// capacity argument.
		/// </summary>
		public void ReadBinaryI16(int numSampsPerChan, double timeout, FillMode fillMode, short[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryI16(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadBinaryU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryU16(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadBinaryI32(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryI32(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadBinaryU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryU32(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		/// <summary>
		/// The digital array reads follow the same shape as the analog ones and differ only in
		/// element type; for example, a 100-element byte[] is passed with a capacity of 100.
		/// </summary>
		public void ReadDigitalU8(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadDigitalU16(int numSampsPerChan, double timeout, FillMode fillMode, ushort[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadDigitalU32(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadDigitalScalarU32(double timeout, out uint value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalScalarU32(this.handle, timeout, ref value, reserved), this.logger);
		}

		/// <summary>
		/// Besides the samples-per-channel count, this read also returns numBytesPerSamp through a
		/// second by-ref argument, and both outs are zeroed first for definite assignment.
		/// </summary>
		public void ReadDigitalLines(int numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp)
		{
			sampsPerChanRead = 0;
			numBytesPerSamp = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, ref numBytesPerSamp, reserved), this.logger);
		}

		/// <summary>
		/// Unlike the Ex variant below, this counter read takes no FillMode; the native call
		/// receives only the handle, count, timeout, buffer, capacity, count-read and reserved
		/// arguments.
		/// </summary>
		public void ReadCounterF64(int numSampsPerChan, double timeout, double[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterF64(this.handle, numSampsPerChan, timeout, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadCounterU32(int numSampsPerChan, double timeout, uint[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterU32(this.handle, numSampsPerChan, timeout, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		/// <summary>
		/// Counter read with an explicit FillMode argument, otherwise matching ReadCounterF64 in
		/// how it passes the buffer and its length.
		/// </summary>
		public void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterF64Ex(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadCounterU32Ex(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, out int sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(this.handle, numSampsPerChan, timeout, fillMode, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved), this.logger);
		}

		public void ReadCounterScalarF64(double timeout, out double value)
		{
			value = 0.0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterScalarF64(this.handle, timeout, ref value, reserved), this.logger);
		}

		public void ReadCounterScalarU32(double timeout, out uint value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterScalarU32(this.handle, timeout, ref value, reserved), this.logger);
		}

		/// <summary>
		/// Reads frequency and duty-cycle pairs into the caller's CtrFreq array, using its length
		/// both as the capacity and as the size of the two temporary arrays.
		/// </summary>
		public void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out int sampsPerChanRead)
		{
			// With an empty array, count is 0: both parallel arrays are empty, neither copy loop
			// runs, and a capacity of 0 is passed.
			int count = value.Length;
			var freqs = new double[count];
			var dutyCycles = new double[count];
			for (int i = 0; i < count; i++)
			{
				freqs[i] = value[i].Freq;
				dutyCycles[i] = value[i].DutyCycle;
			}

			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			// The native function takes separate frequency and duty-cycle arrays, so the struct
			// fields are copied into parallel double arrays first; for three elements, freqs and
			// dutyCycles each hold three doubles at matching indexes.
			int result = Native.DAQmxReadCtrFreq(this.handle, numSampsPerChan, timeout, interleaved, freqs, dutyCycles, (uint)count, ref sampsPerChanRead, reserved);
			// The copy back runs before the status is checked, so any values the native call wrote
			// reach the caller's array even when an exception follows.
			for (int i = 0; i < count; i++)
			{
				value[i].Freq = freqs[i];
				value[i].DutyCycle = dutyCycles[i];
			}
			// The status is checked last; a failing code throws only after value has been
			// refreshed from the temporary arrays.
			DaqException.ThrowOnError(result, this.logger);
		}

		/// <summary>
		/// Same split, call and copy-back pattern as ReadCtrFreq, using HighTime and LowTime as the
		/// parallel arrays.
		/// </summary>
		public void ReadCtrTime(int numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out int sampsPerChanRead)
		{
			int count = value.Length;
			var highTime = new double[count];
			var lowTime = new double[count];
			for (int i = 0; i < count; i++)
			{
				highTime[i] = value[i].HighTime;
				lowTime[i] = value[i].LowTime;
			}

			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			int result = Native.DAQmxReadCtrTime(this.handle, numSampsPerChan, timeout, interleaved, highTime, lowTime, (uint)count, ref sampsPerChanRead, reserved);
			for (int i = 0; i < count; i++)
			{
				value[i].HighTime = highTime[i];
				value[i].LowTime = lowTime[i];
			}
			DaqException.ThrowOnError(result, this.logger);
		}

		/// <summary>
		/// Same pattern again for HighTick and LowTick, which are carried through double arrays in
		/// both directions.
		/// </summary>
		public void ReadCtrTicks(int numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out int sampsPerChanRead)
		{
			int count = value.Length;
			var highTick = new double[count];
			var lowTick = new double[count];
			for (int i = 0; i < count; i++)
			{
				highTick[i] = value[i].HighTick;
				lowTick[i] = value[i].LowTick;
			}

			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			int result = Native.DAQmxReadCtrTicks(this.handle, numSampsPerChan, timeout, interleaved, highTick, lowTick, (uint)count, ref sampsPerChanRead, reserved);
			for (int i = 0; i < count; i++)
			{
				value[i].HighTick = highTick[i];
				value[i].LowTick = lowTick[i];
			}
			DaqException.ThrowOnError(result, this.logger);
		}

		/// <summary>
		/// The native call writes its results directly into the Freq and DutyCycle fields of value
		/// by reference, with no temporary arrays.
		/// </summary>
		public void ReadCtrFreqScalar(double timeout, CtrFreq value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCtrFreqScalar(this.handle, timeout, ref value.Freq, ref value.DutyCycle, reserved), this.logger);
		}

		public void ReadCtrTimeScalar(double timeout, CtrTime value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCtrTimeScalar(this.handle, timeout, ref value.HighTime, ref value.LowTime, reserved), this.logger);
		}

		/// <summary>
		/// Both tick counts are zeroed to satisfy definite assignment and then filled by reference
		/// in a single native call.
		/// </summary>
		public void ReadCtrTicksScalar(double timeout, out uint highTicks, out uint lowTicks)
		{
			highTicks = 0;
			lowTicks = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCtrTicksScalar(this.handle, timeout, ref highTicks, ref lowTicks, reserved), this.logger);
		}

		/// <summary>
		/// Raw read into an object array; its length is the capacity, and both the samples-read and
		/// bytes-per-sample outs are filled by the native call.
		/// </summary>
		public void ReadRaw(int numSampsPerChan, double timeout, object[] readArray, out int sampsRead, out int numBytesPerSamp)
		{
			sampsRead = 0;
			numBytesPerSamp = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadRaw(this.handle, numSampsPerChan, timeout, readArray, (uint)readArray.Length, ref sampsRead, ref numBytesPerSamp, reserved), this.logger);
		}

		/// <summary>
		/// Gets the read channel at the given index as a string, sizing the UTF-8 buffer by asking
		/// the native function how large it must be.
		/// </summary>
		public void GetNthTaskReadChannel(uint index, out string buffer)
		{
			int value = 0;
			Utf8.Builder buffer2;
			int num;
			while (true)
			{
				// A new builder is allocated on each pass; on the first pass value is 0, so the
				// native call is made with an empty buffer and a size of 0.
				buffer2 = new Utf8.Builder(value);
				num = Native.DAQmxGetNthTaskReadChannel(this.handle, index, buffer2.Bytes, (uint)value);
				// When the native call returns either of these two codes, the size is reset to
				// zero and the query starts over from an empty buffer.
				if (num == -200234 || num == 200026)
				{
					value = 0;
					continue;
				}
				// A positive result while the size is still 0 is taken as the required size; for
				// example, a return of 12 leads to a second call with a 12-byte buffer.
				if (0 < num && value == 0)
				{
					value = num;
					continue;
				}
				// The loop ends on any other result, including a positive return when a nonzero
				// size was already supplied.
				break;
			}
			// The builder is converted to a string before the status check, so buffer is assigned
			// even on paths that go on to throw.
			buffer = buffer2.ToString();
			// The final status from the last loop pass is the one passed to ThrowOnError.
			DaqException.ThrowOnError(num, this.logger);
		}

		public void ResetReadAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetReadAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Configures task logging, converting both the file path and the group name to UTF-8
		/// before passing them with the mode and operation enums.
		/// </summary>
		public void ConfigureLogging(string filePath, LoggingMode loggingMode, string groupName, LoggingOperation operation)
		{
			byte[] bytes = Utf8.ConvertString(filePath);
			byte[] bytes2 = Utf8.ConvertString(groupName);
			DaqException.ThrowOnError(Native.DAQmxConfigureLogging(this.handle, bytes, loggingMode, bytes2, operation), this.logger);
		}

		/// <summary>
		/// Passes a new file path for logging; the path is converted to UTF-8 like every other
		/// string argument here.
		/// </summary>
		public void StartNewFile(string filePath)
		{
			byte[] bytes = Utf8.ConvertString(filePath);
			DaqException.ThrowOnError(Native.DAQmxStartNewFile(this.handle, bytes), this.logger);
		}

		/// <summary>
		/// Writes samples from writeArray; unlike the reads, no array length is passed, and only
		/// numSampsPerChan tells the native call how many samples to take per channel.
		/// </summary>
		public void WriteAnalogF64(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, double[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			// autoStart is passed through as an int, and sampsPerChanWritten receives the count
			// reported by the native call before the status is checked.
			DaqException.ThrowOnError(Native.DAQmxWriteAnalogF64(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		/// <summary>
		/// Writes a single analog value; there is no count to return, so no out parameter is
		/// needed.
		/// </summary>
		public void WriteAnalogScalarF64(int autoStart, double timeout, double value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteAnalogScalarF64(this.handle, autoStart, timeout, value, reserved), this.logger);
		}

		public void WriteBinaryI16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, short[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteBinaryI16(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteBinaryU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteBinaryU16(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteBinaryI32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, int[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteBinaryI32(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteBinaryU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteBinaryU32(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteDigitalU8(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteDigitalU16(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, ushort[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteDigitalU32(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, uint[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void WriteDigitalScalarU32(int autoStart, double timeout, uint value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalScalarU32(this.handle, autoStart, timeout, value, reserved), this.logger);
		}

		public void WriteDigitalLines(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		/// <summary>
		/// Splits the CtrFreq array into parallel frequency and duty-cycle arrays for the native
		/// write; unlike the read, nothing is copied back afterwards.
		/// </summary>
		public void WriteCtrFreq(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrFreq[] value, out int numSampsPerChanWritten)
		{
			int count = value.Length;
			var freqs = new double[count];
			var dutyCycles = new double[count];
			for (int i = 0; i < count; i++)
			{
				freqs[i] = value[i].Freq;
				dutyCycles[i] = value[i].DutyCycle;
			}

			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			// numSampsPerChan is passed separately from the arrays, whose length is not given to
			// the native call.
			DaqException.ThrowOnError(Native.DAQmxWriteCtrFreq(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, freqs, dutyCycles, ref numSampsPerChanWritten, reserved), this.logger);
		}

		public void WriteCtrFreqScalar(int autoStart, double timeout, CtrFreq value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrFreqScalar(this.handle, autoStart, timeout, value.Freq, value.DutyCycle, reserved), this.logger);
		}

		public void WriteCtrTime(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTime[] value, out int numSampsPerChanWritten)
		{
			int count = value.Length;
			var highTime = new double[count];
			var lowTime = new double[count];
			for (int i = 0; i < count; i++)
			{
				highTime[i] = value[i].HighTime;
				lowTime[i] = value[i].LowTime;
			}

			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTime(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, highTime, lowTime, ref numSampsPerChanWritten, reserved), this.logger);
		}

		public void WriteCtrTimeScalar(int autoStart, double timeout, CtrTime value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTimeScalar(this.handle, autoStart, timeout, value.HighTime, value.LowTime, reserved), this.logger);
		}

		public void WriteCtrTicks(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, CtrTick[] value, out int numSampsPerChanWritten)
		{
			int count = value.Length;
			var highTick = new double[count];
			var lowTick = new double[count];
			for (int i = 0; i < count; i++)
			{
				highTick[i] = value[i].HighTick;
				lowTick[i] = value[i].LowTick;
			}

			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTicks(this.handle, numSampsPerChan, autoStart, timeout, dataLayout, highTick, lowTick, ref numSampsPerChanWritten, reserved), this.logger);
		}

		public void WriteCtrTicksScalar(int autoStart, double timeout, uint highTicks, uint lowTicks)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTicksScalar(this.handle, autoStart, timeout, highTicks, lowTicks, reserved), this.logger);
		}

		/// <summary>
		/// Raw write of an untyped object buffer; numSamps is the only size passed, and the written
		/// count comes back by reference.
		/// </summary>
		public void WriteRaw(int numSamps, int autoStart, double timeout, object writeArray, out int sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteRaw(this.handle, numSamps, autoStart, timeout, writeArray, ref sampsPerChanWritten, reserved), this.logger);
		}

		public void ResetWriteAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Routes the chosen signal to outputTerminal, which is converted to UTF-8 for the native
		/// call.
		/// </summary>
		public void ExportSignal(ExportSignal signalID, string outputTerminal)
		{
			byte[] bytes = Utf8.ConvertString(outputTerminal);
			DaqException.ThrowOnError(Native.DAQmxExportSignal(this.handle, signalID, bytes), this.logger);
		}

		public void ResetExportedSignalAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetExportedSignalAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Sets the input buffer size in samples per channel; the uint parameter rules out negative
		/// sizes before the call.
		/// </summary>
		public void CfgInputBuffer(uint numSampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgInputBuffer(this.handle, numSampsPerChan), this.logger);
		}

		public void CfgOutputBuffer(uint numSampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgOutputBuffer(this.handle, numSampsPerChan), this.logger);
		}

		/// <summary>
		/// value starts as null and is filled through a by-ref object argument, so its runtime type
		/// is whatever the native call places there.
		/// </summary>
		public void GetBufferAttribute(int attribute, out object value)
		{
			value = null;
			DaqException.ThrowOnError(Native.DAQmxGetBufferAttribute(this.handle, attribute, ref value), this.logger);
		}

		public void ResetBufferAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufferAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Static because it creates a new handle instead of using this.handle; the caller receives
		/// the handle through taskHandle and must supply its own logger.
		/// </summary>
		public static void SwitchCreateScanList(string scanList, out UIntPtr taskHandle, ILogger logger)
		{
			byte[] bytes = Utf8.ConvertString(scanList);
			// The handle starts as zero and stays zero if the native call fails and ThrowOnError
			// throws.
			taskHandle = default(UIntPtr);
			DaqException.ThrowOnError(Native.DAQmxSwitchCreateScanList(bytes, ref taskHandle), logger);
		}

		public void GetSwitchScanAttribute(int attribute, out object value)
		{
			value = null;
			DaqException.ThrowOnError(Native.DAQmxGetSwitchScanAttribute(this.handle, attribute, ref value), this.logger);
		}

		public void ResetSwitchScanAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetSwitchScanAttribute(this.handle, attribute), this.logger);
		}

		public void DisableAdvTrig()
		{
			DaqException.ThrowOnError(Native.DAQmxDisableAdvTrig(this.handle), this.logger);
		}

		public void CfgDigEdgeAdvTrig(string triggerSource, Edge1 triggerEdge)
		{
			byte[] bytes = Utf8.ConvertString(triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeAdvTrig(this.handle, bytes, triggerEdge), this.logger);
		}

		public void SendSoftwareTrigger(SoftwareTrigger triggerID)
		{
			DaqException.ThrowOnError(Native.DAQmxSendSoftwareTrigger(this.handle, triggerID), this.logger);
		}

		/// <summary>
		/// Also static: creates a watchdog timer task from a device name, task name and timeout,
		/// handing back the new handle and reporting failures through the logger argument.
		/// </summary>
		public static void CreateWatchdogTimerTaskEx(string deviceName, string taskName, out UIntPtr taskHandle, double timeout, ILogger logger)
		{
			byte[] bytes = Utf8.ConvertString(deviceName);
			byte[] bytes2 = Utf8.ConvertString(taskName);
			taskHandle = default(UIntPtr);
			DaqException.ThrowOnError(Native.DAQmxCreateWatchdogTimerTaskEx(bytes, bytes2, ref taskHandle, timeout), logger);
		}

		/// <summary>
		/// Sends the given watchdog action to the task behind this handle.
		/// </summary>
		public void ControlWatchdogTask(WDTTaskAction action)
		{
			DaqException.ThrowOnError(Native.DAQmxControlWatchdogTask(this.handle, action), this.logger);
		}

		/// <summary>
		/// Splits each AOExpirState into parallel expiration-state and output-type arrays, whose
		/// element count is passed to the native call.
		/// </summary>
		public void CfgWatchdogAOExpirStates(string channelNames, AOExpirState[] value)
		{
			byte[] bytes = Utf8.ConvertString(channelNames);
			int count = value.Length;
			var expirState = new double[count];
			var outputType = new int[count];
			for (int i = 0; i < count; i++)
			{
				expirState[i] = value[i].ExpirState;
				outputType[i] = value[i].OutputType;
			}

			// The result is kept instead of checked at once so the loop below can copy the array
			// contents back first.
			int result = Native.DAQmxCfgWatchdogAOExpirStates(this.handle, bytes, expirState, outputType, (uint)count);
			// Fields are refreshed from the temporary arrays even when the call failed, before
			// ThrowOnError can throw.
			for (int i = 0; i < count; i++)
			{
				value[i].ExpirState = expirState[i];
				value[i].OutputType = outputType[i];
			}
			DaqException.ThrowOnError(result, this.logger);
		}

		/// <summary>
		/// Passes the caller's int array directly with its length as the count, so no copy or
		/// copy-back is needed.
		/// </summary>
		public void CfgWatchdogCOExpirStates(string channelNames, int[] expirStateArray)
		{
			byte[] bytes = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxCfgWatchdogCOExpirStates(this.handle, bytes, expirStateArray, (uint)expirStateArray.Length), this.logger);
		}

		public void CfgWatchdogDOExpirStates(string channelNames, int[] expirStateArray)
		{
			byte[] bytes = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxCfgWatchdogDOExpirStates(this.handle, bytes, expirStateArray, (uint)expirStateArray.Length), this.logger);
		}

		public void ResetWatchdogAttribute(string lines, int attribute)
		{
			byte[] bytes = Utf8.ConvertString(lines);
			DaqException.ThrowOnError(Native.DAQmxResetWatchdogAttribute(this.handle, bytes, attribute), this.logger);
		}

		/// <summary>
		/// Runs bridge offset nulling calibration for the named channel; the Ex variant below adds
		/// a skipUnsupportedChannels flag passed as an int.
		/// </summary>
		public void PerformBridgeOffsetNullingCal(string channel)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCal(this.handle, bytes), this.logger);
		}

		/// <summary>
		/// Identical to the plain version apart from the extra int argument forwarded to the Ex
		/// native entry point.
		/// </summary>
		public void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCalEx(this.handle, bytes, skipUnsupportedChannels), this.logger);
		}

		public void PerformThrmcplLeadOffsetNullingCal(string channel, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformThrmcplLeadOffsetNullingCal(this.handle, bytes, skipUnsupportedChannels), this.logger);
		}

		public void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCal(this.handle, bytes, shuntResistorValue, shuntResistorLocation, skipUnsupportedChannels), this.logger);
		}

		public void PerformStrainShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCalEx(this.handle, bytes, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, skipUnsupportedChannels), this.logger);
		}

		public void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCal(this.handle, bytes, shuntResistorValue, shuntResistorLocation, bridgeResistance, skipUnsupportedChannels), this.logger);
		}

		public void PerformBridgeShuntCalEx(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, int skipUnsupportedChannels)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCalEx(this.handle, bytes, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, bridgeResistance, skipUnsupportedChannels), this.logger);
		}

		/// <summary>
		/// isLate is zeroed for definite assignment and then set by the native call while it waits
		/// up to timeout.
		/// </summary>
		public void WaitForNextSampleClock(double timeout, out int isLate)
		{
			isLate = 0;
			DaqException.ThrowOnError(Native.DAQmxWaitForNextSampleClock(this.handle, timeout, ref isLate), this.logger);
		}

		public void ResetRealTimeAttribute(int attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetRealTimeAttribute(this.handle, attribute), this.logger);
		}

		/// <summary>
		/// Saves the task under saveAs with the given author; both strings become UTF-8, and
		/// options is passed through unchanged.
		/// </summary>
		public void SaveTask(string saveAs, string author, uint options)
		{
			byte[] bytes = Utf8.ConvertString(saveAs);
			byte[] bytes2 = Utf8.ConvertString(author);
			DaqException.ThrowOnError(Native.DAQmxSaveTask(this.handle, bytes, bytes2, options), this.logger);
		}

		/// <summary>
		/// Like SaveTask, but converts three strings, the channel name included, before the native
		/// call.
		/// </summary>
		public void SaveGlobalChan(string channelName, string saveAs, string author, uint options)
		{
			byte[] bytes = Utf8.ConvertString(channelName);
			byte[] bytes2 = Utf8.ConvertString(saveAs);
			byte[] bytes3 = Utf8.ConvertString(author);
			DaqException.ThrowOnError(Native.DAQmxSaveGlobalChan(this.handle, bytes, bytes2, bytes3, options), this.logger);
		}

		/// <summary>
		/// The buffer-size getters below each zero their out value and let the native call fill it
		/// by reference.
		/// </summary>
		public void GetBufInputBufSize(out uint data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufInputBufSize(this.handle, ref data), this.logger);
		}

		public void SetBufInputBufSize(uint data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufInputBufSize(this.handle, data), this.logger);
		}

		public void ResetBufInputBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufInputBufSize(this.handle), this.logger);
		}

		/// <summary>
		/// Read-only onboard input size: this block has a getter but no setter or reset, unlike the
		/// output onboard size below.
		/// </summary>
		public void GetBufInputOnbrdBufSize(out uint data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufInputOnbrdBufSize(this.handle, ref data), this.logger);
		}

		public void GetBufOutputBufSize(out uint data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufOutputBufSize(this.handle, ref data), this.logger);
		}

		public void SetBufOutputBufSize(uint data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufOutputBufSize(this.handle, data), this.logger);
		}

		public void ResetBufOutputBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufOutputBufSize(this.handle), this.logger);
		}

		public void GetBufOutputOnbrdBufSize(out uint data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufOutputOnbrdBufSize(this.handle, ref data), this.logger);
		}

		public void SetBufOutputOnbrdBufSize(uint data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufOutputOnbrdBufSize(this.handle, data), this.logger);
		}

		public void ResetBufOutputOnbrdBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufOutputOnbrdBufSize(this.handle), this.logger);
		}

		/// <summary>
		/// Per-channel getter: the channel name is converted to UTF-8 and data is filled by
		/// reference, keeping its preset 0.0 only if the call writes nothing.
		/// </summary>
		public void GetAIMax(string channel, out double data)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIMax(this.handle, bytes, ref data), this.logger);
		}

		public void SetAIMax(string channel, double data)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetAIMax(this.handle, bytes, data), this.logger);
		}

		public void ResetAIMax(string channel)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetAIMax(this.handle, bytes), this.logger);
		}

		/// <summary>
		/// Mirrors GetAIMax for the minimum value, with the same UTF-8 channel conversion and
		/// by-ref result.
		/// </summary>
		public void GetAIMin(string channel, out double data)
		{
			byte[] bytes = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIMin(this.handle, bytes, ref data), this.logger);
		}
	}
}
