/*
 * Wraps native DAQmx calls for one task: write wait and sleep settings, creating a task from a
 * saved string and saving it back, waveform reads that carry per-channel timing, disabling
 * channels, and lookups of default values and allowed ranges for channel, trigger and timing
 * attributes. Each instance method passes the task's handle field to a Native function, and every
 * method hands the returned status code, with a logger, to DaqException.ThrowOnError. Strings go
 * out as UTF-8 byte arrays from Utf8.ConvertString. String results come back through a loop that
 * first asks the native call for a buffer size and then fills a Utf8.Builder of that size.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	using InternalTaskHandle = System.UIntPtr;

	// ########################################################################
	// DaqTask class
	// ########################################################################
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		#region Write Methods
		/// <summary>
		/// Takes no value and returns none; the only outcome is the status code from the native
		/// reset call, which goes straight to ThrowOnError.
		/// </summary>
		public void ResetWriteWaitMode()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteWaitMode(this.handle), this.logger);
		}
		public void GetWriteSleepTime(out double data)
		{
			// An out parameter must be definitely assigned before it can be passed by ref, so it
			// is set to 0.0 first; the native call then writes the real sleep time into it.
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetWriteSleepTime(this.handle, ref data), this.logger);
		}
		public void SetWriteSleepTime(double data)
		{
			// The value is passed by value to the native setter unchanged; any range check is left
			// to the native side, whose status ThrowOnError receives.
			DaqException.ThrowOnError(Native.DAQmxSetWriteSleepTime(this.handle, data), this.logger);
		}
		public void ResetWriteSleepTime()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteSleepTime(this.handle), this.logger);
		}
		public void GetWriteDigitalLinesBytesPerChan(out uint data)
		{
			// Same pattern as the other numeric getters: zero the out value so it can be passed by
			// ref, then let the native call fill it.
			data = default(uint);
			DaqException.ThrowOnError(Native.DAQmxGetWriteDigitalLinesBytesPerChan(this.handle, ref data), this.logger);
		}
		#endregion

		// Help to create a new task from a string version of that task's contents.
		// \param newTaskName	Desired name of the task that will be created.
		// \param fileFormat	The definition of the format of input taskString: XML string or TDMS file-path.
		// \param taskString	The buffer that holds a string version of a task's contents, including the name.
		// \param taskHandle	A newly created representation of the task that can be used in other methods.
		// \param logger		The logger to write the DAQmx call entries to.
		public static void InternalCreateTaskFromString(string newTaskName, TaskStringFormat fileFormat, string taskString, out InternalTaskHandle taskHandle, ILogger logger)
		{
			// The native entry point takes byte arrays, so both the new name and the task text are
			// converted to UTF-8 before the call.
			byte[] newTaskNameLocal = Utf8.ConvertString(newTaskName);
			byte[] taskStringLocal = Utf8.ConvertString(taskString);
			// Starts as a zero handle, the same value as NullHandle; the native call replaces it
			// with the handle of the created task.
			taskHandle = default(InternalTaskHandle);
			// The method is static and has no instance, so it uses the logger passed in rather
			// than this.logger.
			DaqException.ThrowOnError(Native.DAQmxInternalCreateTaskFromString(newTaskNameLocal, fileFormat, taskStringLocal, ref taskHandle), logger);
		}

		// Save the task's configuration to a string (which can be re-created as a task later).
		// \param saveAs		Set the task name of the string task stream.
		// \param fileFormat	The definition of the format of input taskString: XML string or TDMS file-path.
		// \param taskString	Stores a string version of the task's contents, current as of this call.
		//						This string can be passed to InternalCreateTaskFromString to create another equal DAQ task.
		public void InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString)
		{
			byte[] saveAsLocal = Utf8.ConvertString(saveAs);
			// Starting at 0 makes the first native call a size query: a zero-length builder is
			// passed with a length of 0, and a positive return is read as the number of bytes
			// needed.
			int requiredBufferSize = 0;
			Utf8.Builder taskStringLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				// A new builder is made on each pass so that its byte buffer always has exactly
				// requiredBufferSize bytes, matching the length passed to the native call.
				taskStringLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalSaveTaskToString(this.handle, saveAsLocal, fileFormat, taskStringLocal.Bytes, (uint) requiredBufferSize);
				// For either of these two specific return codes, the loop drops any size it has
				// learned and starts again from a size query, as if on the first pass.
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				// Leaves the loop on a zero or negative status, or after any call made with a real
				// buffer. Example: the first call with size 0 returns 42, so requiredBufferSize
				// becomes 42; the second call fills a 42-byte builder and returns 0, and the loop
				// ends. If the first call already returns 0 or a negative code, the loop ends at
				// once with an empty builder.
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				// Reached only on a size-query pass with a positive return, which sets the buffer
				// length for the next pass.
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			// The builder is turned into a string before the status check, so taskString is
			// assigned on every path out of the loop.
			taskString = taskStringLocal.ToString();
			// Checks the status from the last native call. If a filled-buffer pass still returned
			// a positive number, the loop stopped anyway and that number is what reaches
			// ThrowOnError.
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		// Helps read analog waveforms in a multi-sample multi-channel manner, similar to 
		// DAQmxReadAnalogF64 but with the ability to match a CPU timestamp to one or more
		// sample positions. Results are 64-bit floats.
		public void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead)
		{
			// One Waveform entry per timing slot; a null timing array fails here with a
			// NullReferenceException before any native call.
			int arraySize = timing.Length;

			// The native call takes start times and intervals as two separate 64-bit arrays, so t0
			// and dt are split out of the Waveform entries into parallel arrays of the same
			// length.
			Int64[] t0 = new Int64[arraySize];
			Int64[] dt = new Int64[arraySize];
			for (int i = 0; i < arraySize; i++) {
				t0[i] = timing[i].t0;
				dt[i] = timing[i].dt;
			}

			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			// Passes arraySize as the timing count and readArray.Length as the capacity of the
			// sample buffer, so the caller must size readArray for numSampsPerChan samples across
			// all channels; sampsPerChanRead is zeroed first because it is passed by ref.
			int returnValue = Native.DAQmxInternalReadAnalogWaveform(this.handle, numSampsPerChan, timeout, fillMode, t0, dt, (uint)arraySize, readArray, (uint)readArray.Length, ref sampsPerChanRead, reserved);
			
			// Copies the possibly updated t0 and dt values back into the caller's Waveform
			// entries. This runs before the status check, so timing holds whatever the native call
			// left in the arrays whatever status it returned.
			for (int i = 0; i < arraySize; i++) {
				timing[i].t0 = t0[i];
				timing[i].dt = dt[i];
			}

			// The status is checked only after timing has been written back.
			DaqException.ThrowOnError(returnValue, this.logger);
		}

		#region Channel Methods
		public void InternalDisableChannel(string channelNames)
		{
			// The channel list is sent as one UTF-8 string, so a single call can name several
			// channels in whatever form the native layer accepts.
			byte[] channelNamesLocal = Utf8.ConvertString(channelNames);
			DaqException.ThrowOnError(Native.DAQmxInternalDisableChannel(this.handle, channelNamesLocal), this.logger);
		}
		#endregion

		public void InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue)
		{
			// The channel-attribute default getters all follow this shape: convert the channel
			// string to UTF-8, zero the out value, then read the default for attributeID on those
			// channels.
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			defaultValue = default(int);
			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultI32(this.handle, activeChannelsLocal, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			defaultValue = default(uint);
			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultU32(this.handle, activeChannelsLocal, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			// A 64-bit unsigned default uses the same ref pattern as the 32-bit getters; only the
			// native entry point and the out type differ.
			defaultValue = default(ulong);
			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultU64(this.handle, activeChannelsLocal, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			defaultValue = default(double);
			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultF64(this.handle, activeChannelsLocal, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue)
		{
			// String defaults need a buffer, so this getter uses the size-query loop instead of a
			// ref value.
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder defaultValueLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				defaultValueLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeDefaultString(this.handle, activeChannelsLocal, attributeID, defaultValueLocal.Bytes, (uint) requiredBufferSize);
				// Same restart rule as in InternalSaveTaskToString: these two codes reset the size
				// to 0 and query again.
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				// A positive return after a call with a real buffer does not trigger a further
				// resize; the loop still stops, and the value reaches ThrowOnError.
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			// Empty when the loop stopped on its first pass with a zero or negative status.
			defaultValue = defaultValueLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// The trigger-attribute getters take no channel string; only the task handle and
		/// attributeID select the attribute.
		/// </summary>
		public void InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue)
		{
			defaultValue = default(int);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultI32(this.handle, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue)
		{
			defaultValue = default(uint);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultU32(this.handle, attributeID, ref defaultValue), this.logger);
		}

		/// <summary>
		/// Zero the out value so it can be passed by ref, as in the other numeric getters.
		/// </summary>
		public void InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue)
		{
			defaultValue = default(ulong);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultU64(this.handle, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue)
		{
			defaultValue = default(double);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultF64(this.handle, attributeID, ref defaultValue), this.logger);
		}

		/// <summary>
		/// Trigger-attribute string default, read with the same size-query loop as the channel
		/// string default, minus the channel argument.
		/// </summary>
		public void InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue)
		{
			int requiredBufferSize = 0;
			Utf8.Builder defaultValueLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				defaultValueLocal = new Utf8.Builder(requiredBufferSize);
				// The length is cast to uint because the native call takes an unsigned size;
				// requiredBufferSize is never negative here, since it is only set from 0 or a
				// positive return.
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeDefaultString(this.handle, attributeID, defaultValueLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			defaultValue = defaultValueLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// The timing-attribute getters mirror the trigger ones: handle plus attributeID, with a
		/// zeroed out value filled by ref.
		/// </summary>
		public void InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue)
		{
			defaultValue = default(int);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultI32(this.handle, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue)
		{
			defaultValue = default(uint);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultU32(this.handle, attributeID, ref defaultValue), this.logger);
		}

		public void InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue)
		{
			defaultValue = default(ulong);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultU64(this.handle, attributeID, ref defaultValue), this.logger);
		}

		/// <summary>
		/// Reads a double default; the zero set here is replaced by the native call's write.
		/// </summary>
		public void InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue)
		{
			defaultValue = default(double);
			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultF64(this.handle, attributeID, ref defaultValue), this.logger);
		}

		/// <summary>
		/// Timing-attribute string default, read with the size-query loop.
		/// </summary>
		public void InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue)
		{
			int requiredBufferSize = 0;
			Utf8.Builder defaultValueLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				defaultValueLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeDefaultString(this.handle, attributeID, defaultValueLocal.Bytes, (uint) requiredBufferSize);
				// Restart case: discard any size and query again from 0.
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			// Converted before the status check, so defaultValue is assigned even when
			// ThrowOnError then reports a failure.
			defaultValue = defaultValueLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Every range getter returns its range as a string, even for numeric attributes such as
		/// I32, so each one uses the buffer-size loop rather than a ref numeric value.
		/// </summary>
		public void InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				// The channel string stays the same across retries; only the builder and its
				// length change between passes.
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeRangeI32(this.handle, activeChannelsLocal, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				// The size from the query pass becomes the builder length for the second pass.
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 32-bit range for a channel attribute, returned as text through the same
		/// two-pass loop.
		/// </summary>
		public void InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeRangeU32(this.handle, activeChannelsLocal, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 64-bit range for a channel attribute, still returned as text.
		/// </summary>
		public void InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeRangeU64(this.handle, activeChannelsLocal, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					// Ends after the second pass whatever it returns; a zero or negative status on
					// the first pass also ends the loop.
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Double-valued attribute range for channels, returned as text.
		/// </summary>
		public void InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeRangeF64(this.handle, activeChannelsLocal, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Range for a string-valued channel attribute, fetched the same way as the numeric ranges.
		/// </summary>
		public void InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsLocal = Utf8.ConvertString(activeChannels);
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetChanAttributeRangeString(this.handle, activeChannelsLocal, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				// Restart rule shared with all string getters in this class.
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Trigger-attribute ranges need no channel string; attributeID alone selects the attribute
		/// on this task's handle.
		/// </summary>
		public void InternalGetTrigAttributeRangeI32(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeRangeI32(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			// Empty text when the loop stopped on a zero or negative first-pass status.
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 32-bit trigger-attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeU32(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeRangeU32(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 64-bit trigger-attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeU64(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeRangeU64(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Double-valued trigger-attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeF64(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeRangeF64(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					// Example: a size query returning 16 leads to one more call with a 16-byte
					// builder, after which the loop stops.
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Range for a string-valued trigger attribute.
		/// </summary>
		public void InternalGetTrigAttributeRangeString(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTrigAttributeRangeString(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Timing-attribute ranges follow the same handle-plus-attributeID shape as the trigger
		/// ones.
		/// </summary>
		public void InternalGetTimingAttributeRangeI32(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeRangeI32(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			// The final status is checked only after range has been assigned.
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 32-bit timing-attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeU32(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeRangeU32(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Unsigned 64-bit timing-attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeU64(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeRangeU64(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Double-valued timing-attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeF64(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeRangeF64(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// Range for a string-valued timing attribute.
		/// </summary>
		public void InternalGetTimingAttributeRangeString(int attributeID, out string range)
		{
			int requiredBufferSize = 0;
			Utf8.Builder rangeLocal;
			int errorOrRequiredBufferSize;
			while (true)
			{
				rangeLocal = new Utf8.Builder(requiredBufferSize);
				errorOrRequiredBufferSize = Native.DAQmxInternalGetTimingAttributeRangeString(this.handle, attributeID, rangeLocal.Bytes, (uint) requiredBufferSize);
				// These two codes send the loop back to a size query from 0.
				if (errorOrRequiredBufferSize == -200234 || errorOrRequiredBufferSize == 200026) {
					requiredBufferSize = 0;
					continue;
				}
				if (errorOrRequiredBufferSize <= 0 || requiredBufferSize != 0) {
					break;
				}
				requiredBufferSize = errorOrRequiredBufferSize;
			}
			range = rangeLocal.ToString();
			DaqException.ThrowOnError(errorOrRequiredBufferSize, this.logger);
		}

		/// <summary>
		/// A zero-valued handle, equal to the default that InternalCreateTaskFromString sets before
		/// the native call; static readonly, so there is one shared instance for the class.
		/// </summary>
		public static readonly InternalTaskHandle NullHandle = new InternalTaskHandle((uint)0);
	};
}
