using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/** Represents a DaqMx task. Has introspection and wrapper calls for all of the DAQmx functions.
	 *
	 * All wrapper functions that take arrays will throw an exception if the array is null.
	 */
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		#region public API
		#region Instrument_AnalogOutput

		public void CfgAnlgWindowRefTrig(String triggerSource, WindowTriggerCondition1 triggerWhen, double windowTop, double windowBottom, UInt32 pretriggerSamples)
		{
			// Strings go to the driver as UTF-8 byte buffers produced by Utf8.ConvertString.
			byte[] triggerSource_buffer = Utf8.ConvertString(triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgAnlgWindowRefTrig(handle, triggerSource_buffer, triggerWhen, windowTop, windowBottom, pretriggerSamples), logger);
		}

		public void CfgDigPatternRefTrig(String triggerSource, String triggerPattern, DigitalPatternCondition1 triggerWhen, UInt32 pretriggerSamples)
		{
			byte[] triggerSource_buffer = Utf8.ConvertString(triggerSource);
			// The pattern is converted the same way as the source, as a separate UTF-8 buffer.
			byte[] triggerPattern_buffer = Utf8.ConvertString(triggerPattern);
			DaqException.ThrowOnError(Native.DAQmxCfgDigPatternRefTrig(handle, triggerSource_buffer, triggerPattern_buffer, triggerWhen, pretriggerSamples), logger);
		}

		public void ResetTrigAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetTrigAttribute(handle, attribute), logger);
		}

		#endregion

		#region Instrument_AnalogInput

		public void ReadAnalogF64(Int32 numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out Int32 sampsPerChanRead)
		{
			// Out parameters are zeroed before being passed by ref, because the native call needs
			// an initialised value.
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			// The array length is passed as the capacity, so the driver knows how much room
			// readArray has. A null array throws on Length before the call.
			DaqException.ThrowOnError(Native.DAQmxReadAnalogF64(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadAnalogScalarF64(double timeout, out double value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadAnalogScalarF64(handle, timeout, ref value, reserved), logger);
			
		}

		public void ReadBinaryI16(Int32 numSampsPerChan, double timeout, FillMode fillMode, Int16[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryI16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadBinaryU16(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt16[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryU16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadBinaryI32(Int32 numSampsPerChan, double timeout, FillMode fillMode, Int32[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryI32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadBinaryU32(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadBinaryU32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		#endregion

		#region Instrument_DigitalIO

		public void ReadDigitalU8(Int32 numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadDigitalU16(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt16[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadDigitalU32(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadDigitalScalarU32(double timeout, out UInt32 value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadDigitalScalarU32(handle, timeout, ref value, reserved), logger);
			
		}

		public void ReadDigitalLines(Int32 numSampsPerChan, double timeout, FillMode fillMode, byte[] readArray, out Int32 sampsPerChanRead, out Int32 numBytesPerSamp)
		{
			// Both counts start at zero so they are defined when passed by ref.
			sampsPerChanRead = 0;
			numBytesPerSamp = 0;
			IntPtr reserved = IntPtr.Zero;
			// The second out value reports how many bytes each sample takes, so the caller can
			// split readArray into samples.
			DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle, numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, ref numBytesPerSamp, reserved), logger);
		}


		#endregion

		#region Instrument_CounterInput

		public void ReadCounterF64(Int32 numSampsPerChan, double timeout, double[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterF64(handle, numSampsPerChan, timeout, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadCounterU32(Int32 numSampsPerChan, double timeout, UInt32[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterU32(handle, numSampsPerChan, timeout, readArray, (UInt32)readArray.Length, ref sampsPerChanRead, reserved), logger);
		}

		public void ReadCounterF64Ex(Int32 numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			/* DAQmx Read Counter F64 Ex */

			DaqException.ThrowOnError(Native.DAQmxReadCounterF64Ex(handle,
			                                                       numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length,
															       ref sampsPerChanRead, reserved), logger);

		}

		public void ReadCounterU32Ex(Int32 numSampsPerChan, double timeout, FillMode fillMode, UInt32[] readArray, out Int32 sampsPerChanRead)
		{
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle,
															       numSampsPerChan, timeout, fillMode, readArray, (UInt32)readArray.Length,
															       ref sampsPerChanRead, reserved), logger);
		}

		public void ReadCounterScalarF64(double timeout, out double value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterScalarF64(handle, timeout, ref value, reserved), logger);
		}

		public void ReadCounterScalarU32(double timeout, out UInt32 value)
		{
			value = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCounterScalarU32(handle, timeout, ref value, reserved), logger);
		}

		public void ReadCtrFreq(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out Int32 sampsPerChanRead)
		{
			// Both arrays are sized from the caller's array, so its length is the capacity passed
			// to the driver. A null array throws at this read before any native call is made.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			// The current Freq and DutyCycle values are copied in so that any element the driver
			// does not overwrite keeps what the caller had, rather than coming back as zero.
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].Freq;
				context2[i] = value[i].DutyCycle;
			}

			sampsPerChanRead = 0;
			var reserved = IntPtr.Zero;
			// The return code is held back here, not thrown at once, so that the copy-back below
			// still runs when the read fails.
			var ret = Native.DAQmxReadCtrFreq(handle, numSampsPerChan, timeout, interleaved,
			                                  context1, context2, (UInt32)len,
			                                  ref sampsPerChanRead, reserved);
			// This copy-back runs before the error check so a partial read still reaches the
			// caller's array. Moving the throw above this loop would lose those samples.
			for(int i = 0; i < len; i++)
			{
				value[i].Freq = context1[i];
				value[i].DutyCycle = context2[i];
			}
			// The error is raised only after the caller's array has been updated.
			DaqException.ThrowOnError(ret, logger);
		}

		public void ReadCtrTime(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrTime[] value, out Int32 sampsPerChanRead)
		{
			// This follows the same pattern as ReadCtrFreq, with HighTime and LowTime in two
			// parallel double arrays of the caller's length.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].HighTime;
				context2[i] = value[i].LowTime;
			}

			sampsPerChanRead = 0;
			var reserved = IntPtr.Zero;
			// The result is kept in ret so the copy-back runs whether or not the call succeeds.
			var ret = Native.DAQmxReadCtrTime(handle, numSampsPerChan, timeout, interleaved, context1, context2, (UInt32)len, 
				ref sampsPerChanRead, reserved);
			// Copying back before the throw keeps any samples read before a failure.
			for (int i = 0; i < len; i++)
			{
				value[i].HighTime = context1[i];
				value[i].LowTime = context2[i];
			}

			DaqException.ThrowOnError(ret, logger);
		}

		public void ReadCtrTicks(Int32 numSampsPerChan, double timeout, FillMode interleaved, CtrTick[] value, out Int32 sampsPerChanRead)
		{
			// Ticks are carried through double buffers here. Each element goes out and comes back
			// as a double, so the field types on CtrTick must accept that conversion.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].HighTick;
				context2[i] = value[i].LowTick;
			}

			sampsPerChanRead = 0;
			var reserved = IntPtr.Zero;
			// The return code is held so the arrays are copied back before any exception is
			// raised.
			var ret = Native.DAQmxReadCtrTicks(handle, numSampsPerChan, timeout, interleaved, context1, context2, (UInt32)len,
				ref sampsPerChanRead, reserved);
			// Results are copied back element by element. With an empty array, both loops do
			// nothing and only the return code matters.
			for (int i = 0; i < len; i++)
			{
				value[i].HighTick = context1[i];
				value[i].LowTick = context2[i];
			}

			DaqException.ThrowOnError(ret, logger);
		}

		public void ReadCtrFreqScalar(double timeout, CtrFreq value)
		{
			IntPtr reserved = IntPtr.Zero;
			// The two fields of value are passed by reference so the driver can write into them
			// directly.
			DaqException.ThrowOnError(Native.DAQmxReadCtrFreqScalar(handle, timeout, ref value.Freq, ref value.DutyCycle, reserved), logger);
		}

		public void ReadCtrTimeScalar(double timeout, CtrTime value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCtrTimeScalar(handle, timeout, ref value.HighTime, ref value.LowTime, reserved), logger);
		}

		/// <summary>
		/// Both tick counts are zeroed because out parameters must be assigned before a ref pass.
		/// </summary>
		public void ReadCtrTicksScalar(double timeout, out UInt32 highTicks, out UInt32 lowTicks)
		{
			highTicks = 0;
			lowTicks = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxReadCtrTicksScalar(handle, timeout, ref highTicks, ref lowTicks, reserved), logger);
		}

		#endregion

		#region Instrument_Miscellaneous

		/// <summary>To read raw samples, you should allocate an array as big as
		/// (number of bytes per sample) x (number of samples requested), and then
		/// cast that to the format required for the method you're calling (16-bit
		/// integer for DAQmxReadBinaryI16, unsigned char for DAQmxReadDigitalLines,
		/// and so on). Use DAQmxGetReadChannelsToRead to determine exactly what
		/// channels you'll be reading from, and therefore how many bytes you need
		/// per sample.
		/// 
		/// Use DAQmxGetReadAttribute to query the NumOverWrittenSamps property if
		/// you may encounter problems with data being overwritten.
		/// </summary>
		public void ReadRaw(Int32 numSampsPerChan, double timeout, object[] readArray, out Int32 sampsRead, out Int32 numBytesPerSamp)
		{
			// Both outputs are zeroed before the ref call.
			sampsRead = 0;
			numBytesPerSamp = 0;
			IntPtr reserved = IntPtr.Zero;
			// Capacity is the element count of readArray, not a byte count.
			DaqException.ThrowOnError(Native.DAQmxReadRaw(handle, numSampsPerChan, timeout, readArray, (UInt32)readArray.Length, ref sampsRead, ref numBytesPerSamp, reserved), logger);
		}

		/// <summary>
		/// Retrieves the physical channels in the task for which you can read 
		/// samples. This channel order is the order in which data is returned when
		/// reading unscaled 16-bit integers using 
		/// DAQmxReadBinaryI16.
		/// </summary>
		public void GetNthTaskReadChannel(UInt32 index, out String buffer)
		{
			// Starting at zero makes the first call a size query. The driver reports the length it
			// needs instead of filling a buffer.
			var bufferSize = 0;
			var bufferBuilder = default(Utf8.Builder);
			var retval = default(int);
			var bufferSuccessfullyRetrieved = default(bool);

			// Each pass allocates a fresh builder of the current size, so the returned string
			// comes from the last call made.
			do
			{
				bufferBuilder = new Utf8.Builder(bufferSize);
				retval = Native.DAQmxGetNthTaskReadChannel(handle, index, bufferBuilder.Bytes, (uint)bufferSize);
				
				// Buffer is smaller than message or default needs to be updated
				if ((retval == -200234 || retval == 200026))
				{
					// For either of these codes the size drops back to zero, so the next pass asks
					// for the length again rather than reusing a stale one.
					bufferSize = 0;
					continue;
				}
				
				// A positive result from a zero-size call is read as the required length. The next
				// pass allocates that many bytes and fetches the name.
				if (retval > 0 && bufferSize == 0)
				{
					// For example, a reply of 12 makes the second pass allocate 12 bytes and pass
					// 12 as the size.
					bufferSize = retval;
					continue;
				}
				
				// Any other result ends the loop, whether success or an error. The error is raised
				// after the string is built.
				bufferSuccessfullyRetrieved = true;
				break;
			} while (!bufferSuccessfullyRetrieved);

			// The string is built before the error check, so buffer is assigned even when the call
			// fails.
			buffer = bufferBuilder.ToString();

			// Errors are thrown only after the out parameter has been set.
			DaqException.ThrowOnError(retval, logger);
		}

		public void ResetReadAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetReadAttribute(handle, attribute), logger);
		}

		#endregion

		#region Instrument_DataLogging

		public void ConfigureLogging(String filePath, LoggingMode loggingMode, String groupName, LoggingOperation operation)
		{
			// The path and the group name are converted independently and passed in the order the
			// native call expects.
			byte[] filePath_buffer = Utf8.ConvertString(filePath);
			byte[] groupName_buffer = Utf8.ConvertString(groupName);
			DaqException.ThrowOnError(Native.DAQmxConfigureLogging(handle, filePath_buffer, loggingMode, groupName_buffer, operation), logger);
		}

		public void StartNewFile(String filePath)
		{
			byte[] filePath_buffer = Utf8.ConvertString(filePath);
			DaqException.ThrowOnError(Native.DAQmxStartNewFile(handle, filePath_buffer), logger);
		}

		#endregion

		#region Instrument_AnalogOutput

		public void WriteAnalogF64(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   double[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			// No length is passed for writeArray. The driver relies on numSampsPerChan and the
			// layout to know how much data to read.
			DaqException.ThrowOnError(
									   Native.DAQmxWriteAnalogF64(handle, numSampsPerChan, autoStart, timeout, dataLayout,
								   writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void WriteAnalogScalarF64(Int32 autoStart, double timeout, double value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteAnalogScalarF64(handle, autoStart, timeout, value, reserved), logger);
		}
		
		public void WriteBinaryI16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   Int16[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteBinaryI16(handle, numSampsPerChan, autoStart, timeout, dataLayout,
								   writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void WriteBinaryU16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   UInt16[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteBinaryU16(handle, numSampsPerChan, autoStart, timeout, dataLayout,
								   writeArray, ref sampsPerChanWritten, reserved), logger);
		}
		
		public void WriteBinaryI32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   Int32[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteBinaryI32(handle, numSampsPerChan, autoStart, timeout, dataLayout,
								   writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void WriteBinaryU32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   UInt32[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteBinaryU32(handle, numSampsPerChan, autoStart, timeout, dataLayout,
								   writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		#endregion
		
		#region Instrument_DigitalIO

		public void WriteDigitalU8(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								   byte[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteDigitalU8(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																  writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void WriteDigitalU16(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
									UInt16[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteDigitalU16(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																   writeArray, ref sampsPerChanWritten, reserved), logger);
		}
		
		public void WriteDigitalU32(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
									UInt32[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteDigitalU32(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																   writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void WriteDigitalScalarU32(Int32 autoStart, double timeout, UInt32 value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteDigitalScalarU32(handle, autoStart, timeout, value, reserved), logger);
		}

		public void WriteDigitalLines(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
									  byte[] writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteDigitalLines(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																	 writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		#endregion

		#region Instrument_CounterOutput

		public void WriteCtrFreq(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, CtrFreq[] value,
								 out Int32 numSampsPerChanWritten)
		{
			// The caller's array length fixes how many entries are copied. The driver takes
			// numSampsPerChan and no array length here, so numSampsPerChan must not exceed the
			// data supplied.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].Freq;
				context2[i] = value[i].DutyCycle;
			}

			// The out count starts at zero so it has a value when the native call reports nothing
			// written.
			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteCtrFreq(handle, numSampsPerChan, autoStart, timeout, dataLayout, context1,
																context2, ref numSampsPerChanWritten, reserved), logger);
		}
		
		public void WriteCtrFreqScalar(Int32 autoStart, double timeout, CtrFreq value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrFreqScalar(handle, autoStart, timeout, value.Freq, value.DutyCycle, reserved), logger);
		}

		public void WriteCtrTime(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout, 
								 CtrTime[] value, out Int32 numSampsPerChanWritten)
		{
			// HighTime and LowTime are split into parallel arrays in the same order as the
			// caller's elements.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].HighTime;
				context2[i] = value[i].LowTime;
			}

			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteCtrTime(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																context1, context2, ref numSampsPerChanWritten, reserved), logger);
		}

		public void WriteCtrTimeScalar(Int32 autoStart, double timeout, CtrTime value)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTimeScalar(handle, autoStart, timeout, value.HighTime, value.LowTime, reserved), logger);
		}

		public void WriteCtrTicks(Int32 numSampsPerChan, Int32 autoStart, double timeout, FillMode dataLayout,
								 CtrTick[] value, out Int32 numSampsPerChanWritten)
		{
			// HighTick and LowTick values are copied into double buffers before the write.
			int len = value.Length;
			double[] context1 = new double[len];
			double[] context2 = new double[len];
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].HighTick;
				context2[i] = value[i].LowTick;
			}

			numSampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(
									   Native.DAQmxWriteCtrTicks(handle, numSampsPerChan, autoStart, timeout, dataLayout,
																 context1, context2, ref numSampsPerChanWritten, reserved), logger);
		}

		public void WriteCtrTicksScalar(Int32 autoStart, double timeout, UInt32 highTicks, UInt32 lowTicks)
		{
			IntPtr reserved = IntPtr.Zero;
			DaqException.ThrowOnError(Native.DAQmxWriteCtrTicksScalar(handle, autoStart, timeout, highTicks, lowTicks, reserved), logger);
		}

		#endregion

		#region Instrument_Miscellaneous

		/// <summary>
		/// Writes raw samples to the task you specify.
		/// Allocate an array as big as the number of bytes per sample times the
		/// number of samples you want to write, then cast that to the type you
		/// expect for the function you're calling - unsigned char for
		/// DAQmxWriteDigitalLines, 16-bit integer for DAQmxWriteBinaryI16, and so
		/// on.
		/// </summary>
		/// <param name="writeArray">Allocate an array as big as the number of bytes per sample times the
		/// number of samples you want to write, then cast that to the type you
		/// expect for the function you're calling - unsigned char for
		/// DAQmxWriteDigitalLines, 16-bit integer for DAQmxWriteBinaryI16, and so
		/// on.</param>
		/// <param name="numSamps">Specifies the number of samples to write per channel.</param>
		/// <param name="autoStart">Specifies if the task should automatically start if it is not already running.</param>
		/// <param name="timeout">Specifies the amount of time in seconds to wait for the function to write all the samples before timing out. For
		///  output tasks, the function starts the task and writes samples until it writes all samples or the time runs out. For input tasks
		///  and channels, the function checks for available data until it reads all samples to read or the time runs out. For tasks and
		///  channels that contain both input and output channels, the function starts the task and then writes and reads samples until all
		///  samples write or read. If the function successfully writes or reads all requested samples, the function returns without error.
		///  If the function does not write or read all requested sample by the timeout, the function returns a timeout error. A value of
		///  zero indicates to try once to write the requested samples. If this attempt does not succeed, the function returns an error.
		/// <para>Setting timeout to DAQmx_Val_WaitInfinitely (-1) causes the function to wait until all the requested samples are written or read.</para></param>
		/// <param name="sampsPerChanWritten">Indicates the number of samples this function successfully wrote.</param>
		public void WriteRaw(Int32 numSamps, Int32 autoStart, double timeout, object writeArray, out Int32 sampsPerChanWritten)
		{
			sampsPerChanWritten = 0;
			IntPtr reserved = IntPtr.Zero;
			// WriteArray is passed as a plain object, with no length or element type checked here.
			DaqException.ThrowOnError(Native.DAQmxWriteRaw(handle, numSamps, autoStart, timeout, writeArray, ref sampsPerChanWritten, reserved), logger);
		}

		public void ResetWriteAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteAttribute(handle, attribute), logger);
		}

		#endregion
		
		#region Instrument_Routing

		public void ExportSignal(ExportSignal signalID, String outputTerminal)
		{
			byte[] outputTerminal_buffer = Utf8.ConvertString(outputTerminal);
			DaqException.ThrowOnError(Native.DAQmxExportSignal(handle, signalID, outputTerminal_buffer), logger);
		}

		public void ResetExportedSignalAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetExportedSignalAttribute(handle, attribute), logger);
		}
		
		#endregion

		#region Instrument_Buffer

		public void CfgInputBuffer(UInt32 numSampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgInputBuffer(handle, numSampsPerChan), logger);
		}

		public void CfgOutputBuffer(UInt32 numSampsPerChan)
		{
			DaqException.ThrowOnError(Native.DAQmxCfgOutputBuffer(handle, numSampsPerChan), logger);
		}

		public void GetBufferAttribute(Int32 attribute, out Object value)
		{
			value = null;
			// Value starts as null and is filled by reference by the native call.
			DaqException.ThrowOnError(Native.DAQmxGetBufferAttribute(handle, attribute, ref value), logger);
		}
		
		public void ResetBufferAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufferAttribute(handle, attribute), logger);
		}

		#endregion

		#region Switch_Signal

		#endregion

		#region Instrument_Switch

		public static void SwitchCreateScanList(String scanList, out UIntPtr taskHandle, ILogger logger)
		{
			byte[] scanList_buffer = Utf8.ConvertString(scanList);
			// A zero handle is passed in for the driver to fill. It is meaningful only if no
			// exception follows.
			taskHandle = new UIntPtr();
			DaqException.ThrowOnError(Native.DAQmxSwitchCreateScanList(scanList_buffer, ref taskHandle), logger);
		}

		public void GetSwitchScanAttribute(Int32 attribute, out Object value)
		{
			value = null;
			// The attribute value comes back through the ref argument. It is null until the call
			// sets it.
			DaqException.ThrowOnError(Native.DAQmxGetSwitchScanAttribute(handle, attribute, ref value), logger);
		}
		
		public void ResetSwitchScanAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetSwitchScanAttribute(handle, attribute), logger);
		}

		#endregion

		#region Trigger

		/* DAQmx Disable Adv Trig */
		public void DisableAdvTrig()
		{
			DaqException.ThrowOnError(Native.DAQmxDisableAdvTrig(handle), logger);
		}

		public void CfgDigEdgeAdvTrig(String triggerSource, Edge1 triggerEdge)
		{
			byte[] triggerSource_buffer = Utf8.ConvertString(triggerSource);
			DaqException.ThrowOnError(Native.DAQmxCfgDigEdgeAdvTrig(handle, triggerSource_buffer, triggerEdge), logger);
		}

		/// <summary>
		/// Parameter triggerID	
		///     DAQmx_Val_AdvanceTrigger
		///     When you use a DO, CI, or CO task, the device waits for a trigger to
		///     either advance the task to the next state in a start trigger sequence, or
		///     to advance to the next sample or the acquisition of samples.
		///     DAQmx_Val_ArmStartTrigger
		///     Starts a task when you are using arm start and handshake triggers.
		///     After you use DO and CO tasks and issue this trigger, the device generates
		///     the source for the handshake trigger on its trigger bus.
		///     This trigger restarts AI, AO, DI, DO, CI, or CO pause-trigger-synchronized
		///     tasks.
		///     DAQmx_Val_BreakPointTrigger
		///     Starts an AI, AO, DI, DO, CI, or CO break-point-trigger-synchronized task
		///     and causes the task to wait for the remaining break point sample for each
		///     channel.
		///     DAQmx_Val_PauseTrigger
		///     Pauses the task in an AI, AO, DI, DO, CI, or CO task.
		/// </summary>
		public void SendSoftwareTrigger(SoftwareTrigger triggerID)
		{
			DaqException.ThrowOnError(Native.DAQmxSendSoftwareTrigger(handle, triggerID), logger);
		}
		#endregion

		#region WDT Task

		public static void CreateWatchdogTimerTaskEx(String deviceName, String taskName, out UIntPtr taskHandle, double timeout, ILogger logger)
		{
			byte[] deviceName_buffer = Utf8.ConvertString(deviceName);
			byte[] taskName_buffer = Utf8.ConvertString(taskName);
			// The handle starts at zero and is set by the native call. It is valid only when no
			// exception is thrown.
			taskHandle = new UIntPtr();
			DaqException.ThrowOnError(Native.DAQmxCreateWatchdogTimerTaskEx(deviceName_buffer, taskName_buffer, ref taskHandle, timeout), logger);
		}

		public void ControlWatchdogTask(WDTTaskAction action)
		{
			DaqException.ThrowOnError(Native.DAQmxControlWatchdogTask(handle, action), logger);
		}

		public void CfgWatchdogAOExpirStates(String channelNames, AOExpirState[] value)
		{
			byte[] channelNames_buffer = Utf8.ConvertString(channelNames);
			// Value is read at this line, so a null array throws before any native call.
			int len = value.Length;
			double[] context1 = new double[len];
			int[] context2 = new int[len];
			// ExpirState and OutputType are split into parallel arrays so the native call gets one
			// array of each kind, index-matched.
			for (int i = 0; i < len; i++)
			{
				context1[i] = value[i].ExpirState;
				context2[i] = value[i].OutputType;
			}

			// The result is held so the caller's array is refreshed before any exception is
			// thrown.
			var ret = Native.DAQmxCfgWatchdogAOExpirStates(handle, channelNames_buffer, context1, 
				context2, (UInt32)len);
			// Values are written back from the buffers after the call, and this happens even on
			// failure.
			for (int i = 0; i < len; i++)
			{
				value[i].ExpirState = context1[i];
				value[i].OutputType = context2[i];
			}

			// Errors are raised only after the copy-back.
			DaqException.ThrowOnError(ret, logger);
		}

		public void CfgWatchdogCOExpirStates(String channelNames, int[] expirStateArray)
		{
			byte[] channelNames_buffer = Utf8.ConvertString(channelNames);
			// The array length is passed as the count, so the driver sees exactly as many states
			// as the caller supplied. A null array throws here.
			DaqException.ThrowOnError(Native.DAQmxCfgWatchdogCOExpirStates(handle, channelNames_buffer, expirStateArray, (UInt32)expirStateArray.Length), logger);
		}

		public void CfgWatchdogDOExpirStates(String channelNames, int[] expirStateArray)
		{
			byte[] channelNames_buffer = Utf8.ConvertString(channelNames);
			// The count comes from the array length, as with the counter output states.
			DaqException.ThrowOnError(Native.DAQmxCfgWatchdogDOExpirStates(handle, channelNames_buffer, expirStateArray, (UInt32)expirStateArray.Length), logger);
		}

		/* DAQmx Reset Watchdog Attribute */
		public void ResetWatchdogAttribute(String lines, int attribute)
		{
			byte[] lines_buffer = Utf8.ConvertString(lines);
			DaqException.ThrowOnError(Native.DAQmxResetWatchdogAttribute(handle, lines_buffer, attribute), logger);
		}

		#endregion

		#region Instrument_SelfCalibration

		// Device Self Calibration

		public void PerformBridgeOffsetNullingCal(String channel)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCal(handle, channel_buffer), logger);
		}
		

		public void PerformBridgeOffsetNullingCalEx(String channel, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeOffsetNullingCalEx(handle, channel_buffer, skipUnsupportedChannels), logger);
		}
		
		public void PerformThrmcplLeadOffsetNullingCal(String channel, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformThrmcplLeadOffsetNullingCal(handle, channel_buffer, skipUnsupportedChannels), logger);
		}
		
		public void PerformStrainShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCal(handle, channel_buffer, shuntResistorValue, shuntResistorLocation, skipUnsupportedChannels), logger);
		}
		
		public void PerformStrainShuntCalEx(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformStrainShuntCalEx(handle, channel_buffer, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, skipUnsupportedChannels), logger);
		}

		public void PerformBridgeShuntCal(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCal(handle, channel_buffer, shuntResistorValue, shuntResistorLocation, bridgeResistance, skipUnsupportedChannels), logger);
		}

		public void PerformBridgeShuntCalEx(String channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, ShuntResistorSelect shuntResistorSelect, BridgeShuntCalSource shuntResistorSource, double bridgeResistance, Int32 skipUnsupportedChannels)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxPerformBridgeShuntCalEx(handle, channel_buffer, shuntResistorValue, shuntResistorLocation, shuntResistorSelect, shuntResistorSource, bridgeResistance, skipUnsupportedChannels), logger);
		}

		#endregion

		#region Timing_Rates

		/// <summary>
		/// Waits for the next sample or onboard reference clock tick to occur.
		/// You can use this function in a loop to synchronize software with
		/// hardware.
		/// 
		///  For input tasks: Call this function immediately after you start the
		///  task. If this function returns success, you can use information from
		///  digital input ports or digital input channels to update your software
		///  with a digital output port or digital output channel. If this function
		///  returns DAQmxErrorRateTooFastForDigitalPortSynchronization 
		///  (-200685), reduce the sample or reference clock rate or upgrade your
		///  hardware. If this function returns success a second time, you can then
		///  use information from analog input channels to update your software
		///  with an analog output channel.
		/// 
		///  For output tasks: Call this function immediately after you start the
		///  task. If this function returns success, you can use information from
		///  analog input channels to update your software with an analog output
		///  channel. If this function returns
		///  DAQmxErrorRateTooFastForDigitalPortSynchronization, reduce the sample
		///  or reference clock rate or upgrade your hardware. If this function
		///  returns success a second time, you can then use information from
		///  digital input ports or digital input channels to update your software
		///  with a digital output port or digital output channel.
		/// 
		///  This feature is useful when you need to determine how long to wait to
		///  avoid stale readings from analog input channels and avoid overwriting
		///  samples on analog output channels.
		/// </summary>
		/// <param name="timeout">
		/// Specifies the amount of time in seconds to wait for the next
		/// sample or onboard reference clock tick. Specifying -1 causes the
		/// threshold test to wait indefinitely, while any other value is an actual
		/// time. If you do not need to minimize jitter, setting the timeout to
		/// DAQmx_Val_WaitInfinitely allows the task to timeout due to external
		/// factors. If you need to synchronize with sources such as pattern or
		/// pause triggers, you need to include the time it takes to clear these
		/// triggers in the timeout.
		/// </param>
		/// <param name="isLate">
		/// If this function returns successfully and this parameter is
		/// nonzero, you are late checking for the sample or reference clock tick. 
		/// <para>You need to restart the task and see if this error repeats itself.</para>
		/// </param>
		public void WaitForNextSampleClock(double timeout, out Int32 isLate)
		{
			// Zeroed first. A nonzero value after success means the sample clock check was late.
			isLate = 0;
			
			DaqException.ThrowOnError(Native.DAQmxWaitForNextSampleClock(handle, timeout, ref isLate), logger);
		}
		
		public void ResetRealTimeAttribute(Int32 attribute)
		{
			DaqException.ThrowOnError(Native.DAQmxResetRealTimeAttribute(handle, attribute), logger);
		}

		#endregion

		#region Task_Save

		/// <summary>
		/// Saves the channels and timing parameters you specify as a task and optionally may save other configuration
		/// information associated with the devices of the channels saved in the task.
		/// The characteristics of virtual channels are included in the task if you selected
		/// the DAQmx_Save_Task_Save_Chanfrom the options parameter.Any global channels used in the task
		/// are saved in the task and are no longer treated as global channels when you load the task.
		/// </summary>
		/// <param name="author">Specifies the author of the task. If this value is NULL or empty, DAQmx does not save an
		/// author for the task.</param>
		/// <param name="options">Specifies whether channel characteristics, device characteristics, or both are saved. You can save
		/// characteristics by selecting the available values in a comma-separated list.</param>
		/// <param name="saveAs">Specifies the name of the task to save.</param>
		public void SaveTask(String saveAs, String author, UInt32 options)
		{
			byte[] saveAs_buffer = Utf8.ConvertString(saveAs);
			byte[] author_buffer = Utf8.ConvertString(author);
			// An empty or null author means no author is saved, as the summary states.
			DaqException.ThrowOnError(Native.DAQmxSaveTask(handle, saveAs_buffer, author_buffer, options), logger);
		}

		/// <summary>
		/// Saves the channel you specify as a global channel. Global channels you create on devices with onboard
		/// memory only exist on the devices until you save the global channels to a file. 
		/// The DAQmx Save Global Channel function provides a programmatic alternative to the interactive process.
		/// The channel characteristics of virtual channels are included in the global
		/// channel file.
		/// </summary>
		/// <param name="author">Specifies the author of the global channel. If this value is NULL or empty, DAQmx does not
		/// save an author for the global channel.</param>
		/// <param name="channelName">Specifies the name of the channel to save as a global channel.</param>
		/// <param name="options">Specifies whether channel characteristics, device characteristics, or both are saved. You can save
		/// characteristics by selecting the available values in a comma-separated list.</param>
		/// <param name="saveAs">Specifies the file path for the saved global channel. A file path in the form of
		/// pathname\filename.extension, where pathname is an absolute path on the target.This parameter
		/// is ignored for real-time controllers. If this value is empty, this parameter uses the default file name
		/// global_channel_name.chn, where global_channel_name is the name of the global channel being
		/// saved.</param>
		public void SaveGlobalChan(String channelName, String saveAs, String author, UInt32 options)
		{
			byte[] channelName_buffer = Utf8.ConvertString(channelName);
			byte[] saveAs_buffer = Utf8.ConvertString(saveAs);
			byte[] author_buffer = Utf8.ConvertString(author);
			// Three separate UTF-8 buffers are made, one for each string, in the order of the
			// native parameters.
			DaqException.ThrowOnError(Native.DAQmxSaveGlobalChan(handle, channelName_buffer, saveAs_buffer, author_buffer, options), logger);
		}

		#endregion

		#region Scaling

		#endregion

		#region Channel_Property

		#endregion

		#region Attribute_Scaling

		#endregion

		#region Attribute_Task

		#endregion

		#region Attribute_Channel

		#endregion

		#region Attribute_Switch

		#endregion

		#region Attribute_Physical_Channel

		#endregion

		#region Attribute_Timing

		#endregion

		#region Attribute_Trigger

		#endregion

		#region Attribute_ReadWrite

		#endregion

		#region Attribute_Exported_Signal

		#endregion

		#region Attribute_DataTransfer

		#endregion

		#region Attribute_Logging

		#endregion

		#region Attribute_Handshaking

		#endregion

		#region Attribute_CalInfo

		#endregion

		#region Attribute_Buffer
		
		#region InputBufSize

		public void GetBufInputBufSize(out UInt32 data)
		{
			data = 0;
			// Zeroed first so data has a defined value going into the ref call.
			DaqException.ThrowOnError(Native.DAQmxGetBufInputBufSize(handle, ref data), logger);
		}

		public void SetBufInputBufSize(UInt32 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufInputBufSize(handle, data), logger);
		}

		public void ResetBufInputBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufInputBufSize(handle), logger);
		}

		#endregion
		#region InputOnbrdBufSize

		public void GetBufInputOnbrdBufSize(out UInt32 data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufInputOnbrdBufSize(handle, ref data), logger);
		}

		#endregion
		#region OutputBufSize

		public void GetBufOutputBufSize(out UInt32 data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufOutputBufSize(handle, ref data), logger);
		}

		public void SetBufOutputBufSize(UInt32 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufOutputBufSize(handle, data), logger);
		}

		public void ResetBufOutputBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufOutputBufSize(handle), logger);
		}
		#endregion
		#region OutputOnbrdBufSize

		public void GetBufOutputOnbrdBufSize(out UInt32 data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetBufOutputOnbrdBufSize(handle, ref data), logger);
		}

		public void SetBufOutputOnbrdBufSize(UInt32 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetBufOutputOnbrdBufSize(handle, data), logger);
		}
		
		public void ResetBufOutputOnbrdBufSize()
		{
			DaqException.ThrowOnError(Native.DAQmxResetBufOutputOnbrdBufSize(handle), logger);
		}

		#endregion

		#endregion

		#region Attribute_Device

		#endregion

		#region Attribute_Calibration

		public void GetAIMax(String channel, out double data)
		{
			byte[] channel_buffer = Utf8.ConvertString(channel);
			// Data is set to zero before the ref call so the parameter is always assigned.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIMax(handle, channel_buffer, ref data), logger);
		}

		#endregion
		#endregion
	}
}
