/*
 * Wraps native DAQmx functions for a task's watchdog expiration settings, write-stream properties,
 * write fault-channel lists, saving and creating tasks as strings, waveform reads, and attribute
 * default and range queries. Every instance method acts on the task's handle and sends the native
 * status to DaqException.ThrowOnError with the task's logger. Scalar getters zero an out value,
 * pass it by ref and then check the status. Setters and resetters pass the value, or nothing, and
 * do the same check. String arguments become UTF-8 byte arrays through Utf8.ConvertString. Most
 * string results use a two-pass loop: a zero-size call yields the needed length, and a second call
 * fills a Utf8.Builder of that length.
 */
using System;

using TaskHandle_t = System.UIntPtr;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Reads the expiration trigger source text using the two-pass buffer loop; the other
		/// string getters in this class use the same steps.
		/// </summary>
		public void GetDigEdgeWatchdogExpirTrigSrc(out string data)
		{
			// Starting at zero makes the first native call a size query that passes an empty
			// buffer.
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				// A new builder is made on every pass, so the one left after the loop is the one
				// the final native call wrote into.
				buffer = new Utf8.Builder(size);
				// The unchecked cast to uint never sees a negative number, because size is only
				// ever 0 or a positive result taken from a size query.
				result = Native.DAQmxGetDigEdgeWatchdogExpirTrigSrc(handle, buffer.Bytes, unchecked((uint)size));

				// Either of these two status codes sets size back to zero, so the next pass starts
				// over with a fresh size query instead of reusing the old length.
				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			// The text is read before the status check, so the caller's variable is written even
			// when ThrowOnError throws.
			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Converts the source name to UTF-8 bytes and passes them with the handle. A failing
		/// status becomes an exception.
		/// </summary>
		public void SetDigEdgeWatchdogExpirTrigSrc(string data)
		{
			byte[] converted = Utf8.ConvertString(data);

			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeWatchdogExpirTrigSrc(handle, converted), logger);
		}

		/// <summary>
		/// Only the handle is passed, so the native side decides what value the trigger source
		/// returns to.
		/// </summary>
		public void ResetDigEdgeWatchdogExpirTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeWatchdogExpirTrigSrc(handle), logger);
		}

		/// <summary>
		/// data is zeroed first because C# requires a ref argument to be definitely assigned. The
		/// native call then overwrites it through the reference.
		/// </summary>
		public void GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data)
		{
			data = default(Edge1);

			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeWatchdogExpirTrigEdge(handle, ref data), logger);
		}

		/// <summary>
		/// Passes the Edge1 value to native code as it is, with no range check on this side.
		/// </summary>
		public void SetDigEdgeWatchdogExpirTrigEdge(Edge1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeWatchdogExpirTrigEdge(handle, data), logger);
		}

		/// <summary>
		/// Returns the expiration trigger edge to its native default. Only the handle is passed.
		/// </summary>
		public void ResetDigEdgeWatchdogExpirTrigEdge()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeWatchdogExpirTrigEdge(handle), logger);
		}

		/// <summary>
		/// The lines string picks which digital lines the state applies to and is converted to
		/// UTF-8 on each call. The DO, AO and CO watchdog accessors below all select channels the
		/// same way.
		/// </summary>
		public void GetWatchdogDOExpirState(string lines, out DigitalLineState data)
		{
			byte[] converted = Utf8.ConvertString(lines);
			data = default(DigitalLineState);

			DaqException.ThrowOnError(Native.DAQmxGetWatchdogDOExpirState(handle, converted, ref data), logger);
		}

		/// <summary>
		/// Writes one DigitalLineState for all lines named in the string. Converting the string is
		/// the only work done before the native call.
		/// </summary>
		public void SetWatchdogDOExpirState(string lines, DigitalLineState data)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxSetWatchdogDOExpirState(handle, converted, data), logger);
		}

		/// <summary>
		/// Resets the DO expiration state only for the named lines and passes no value.
		/// </summary>
		public void ResetWatchdogDOExpirState(string lines)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxResetWatchdogDOExpirState(handle, converted), logger);
		}

		/// <summary>
		/// Reads a WatchdogAOExpirState value for the given lines, zeroing it first so it can be
		/// passed by ref.
		/// </summary>
		public void GetWatchdogAOOutputType(string lines, out WatchdogAOExpirState data)
		{
			byte[] converted = Utf8.ConvertString(lines);
			data = default(WatchdogAOExpirState);

			DaqException.ThrowOnError(Native.DAQmxGetWatchdogAOOutputType(handle, converted, ref data), logger);
		}

		/// <summary>
		/// Sends the WatchdogAOExpirState value unchanged, together with the converted line names.
		/// </summary>
		public void SetWatchdogAOOutputType(string lines, WatchdogAOExpirState data)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxSetWatchdogAOOutputType(handle, converted, data), logger);
		}

		/// <summary>
		/// Resets the AO output type for the named lines. The status check is the same as for the
		/// other resetters.
		/// </summary>
		public void ResetWatchdogAOOutputType(string lines)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxResetWatchdogAOOutputType(handle, converted), logger);
		}

		/// <summary>
		/// This AO expiration state is a double, unlike the enum-typed watchdog accessors around
		/// it. It starts at 0.0 so it can go by ref.
		/// </summary>
		public void GetWatchdogAOExpirState(string lines, out double data)
		{
			byte[] converted = Utf8.ConvertString(lines);
			data = default(double);

			DaqException.ThrowOnError(Native.DAQmxGetWatchdogAOExpirState(handle, converted, ref data), logger);
		}

		/// <summary>
		/// Passes the double straight through. Any check on its range happens in native code, not
		/// here.
		/// </summary>
		public void SetWatchdogAOExpirState(string lines, double data)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxSetWatchdogAOExpirState(handle, converted, data), logger);
		}

		/// <summary>
		/// Resets the AO expiration state for the named lines only.
		/// </summary>
		public void ResetWatchdogAOExpirState(string lines)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxResetWatchdogAOExpirState(handle, converted), logger);
		}

		/// <summary>
		/// Reads the counter-output expiration state for the named lines using the same convert,
		/// zero, then ref pattern.
		/// </summary>
		public void GetWatchdogCOExpirState(string lines, out WatchdogCOExpirState data)
		{
			byte[] converted = Utf8.ConvertString(lines);
			data = default(WatchdogCOExpirState);

			DaqException.ThrowOnError(Native.DAQmxGetWatchdogCOExpirState(handle, converted, ref data), logger);
		}

		/// <summary>
		/// Writes the WatchdogCOExpirState value for the named lines.
		/// </summary>
		public void SetWatchdogCOExpirState(string lines, WatchdogCOExpirState data)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxSetWatchdogCOExpirState(handle, converted, data), logger);
		}

		/// <summary>
		/// Resets the counter-output expiration state for the named lines.
		/// </summary>
		public void ResetWatchdogCOExpirState(string lines)
		{
			byte[] converted = Utf8.ConvertString(lines);

			DaqException.ThrowOnError(Native.DAQmxResetWatchdogCOExpirState(handle, converted), logger);
		}

		/// <summary>
		/// Returns the raw int that the native function writes, with no conversion to bool. Zero
		/// stays in data if the call writes nothing.
		/// </summary>
		public void GetWatchdogHasExpired(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWatchdogHasExpired(handle, ref data), logger);
		}

		/// <summary>
		/// Reads the WriteRelativeTo setting as an enum value written in place through ref.
		/// </summary>
		public void GetWriteRelativeTo(out WriteRelativeTo data)
		{
			data = default(WriteRelativeTo);

			DaqException.ThrowOnError(Native.DAQmxGetWriteRelativeTo(handle, ref data), logger);
		}

		/// <summary>
		/// Passes the enum value to the native setter without checking it.
		/// </summary>
		public void SetWriteRelativeTo(WriteRelativeTo data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetWriteRelativeTo(handle, data), logger);
		}

		/// <summary>
		/// Resets the WriteRelativeTo setting to the native default.
		/// </summary>
		public void ResetWriteRelativeTo()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteRelativeTo(handle), logger);
		}

		/// <summary>
		/// The write offset is a signed int, so negative values can come back from native code
		/// unchanged.
		/// </summary>
		public void GetWriteOffset(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteOffset(handle, ref data), logger);
		}

		/// <summary>
		/// Passes the signed offset as it is. No check is made on this side of the call.
		/// </summary>
		public void SetWriteOffset(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetWriteOffset(handle, data), logger);
		}

		public void ResetWriteOffset()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteOffset(handle), logger);
		}

		/// <summary>
		/// Reads the regeneration mode using the zero, then ref pattern shared by the scalar
		/// getters.
		/// </summary>
		public void GetWriteRegenMode(out RegenerationMode1 data)
		{
			data = default(RegenerationMode1);

			DaqException.ThrowOnError(Native.DAQmxGetWriteRegenMode(handle, ref data), logger);
		}

		/// <summary>
		/// Sets the regeneration mode. Native code rejects a value it does not accept by returning
		/// an error status, which ThrowOnError turns into an exception.
		/// </summary>
		public void SetWriteRegenMode(RegenerationMode1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetWriteRegenMode(handle, data), logger);
		}

		public void ResetWriteRegenMode()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteRegenMode(handle), logger);
		}

		/// <summary>
		/// The current write position is read as a ulong, so it is never negative and is not
		/// narrowed here.
		/// </summary>
		public void GetWriteCurrWritePos(out ulong data)
		{
			data = default(ulong);

			DaqException.ThrowOnError(Native.DAQmxGetWriteCurrWritePos(handle, ref data), logger);
		}

		/// <summary>
		/// The flag comes back as an int written by native code. The matching channel names come
		/// from GetWriteOvercurrentChans.
		/// </summary>
		public void GetWriteOvercurrentChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteOvercurrentChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Fetches the overcurrent channel list through the two-pass loop. The text is taken from
		/// the final builder before the status check.
		/// </summary>
		public void GetWriteOvercurrentChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				// Each pass sends the current size, which is zero on a size query and the reported
				// length on the fill pass.
				result = Native.DAQmxGetWriteOvercurrentChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the overtemperature flag as the raw int from native code.
		/// </summary>
		public void GetWriteOvertemperatureChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteOvertemperatureChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the overtemperature channel names. Either of the two restart codes sends the loop
		/// back to a zero-size query.
		/// </summary>
		public void GetWriteOvertemperatureChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteOvertemperatureChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the external overvoltage flag through the usual scalar getter pattern.
		/// </summary>
		public void GetWriteExternalOvervoltageChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteExternalOvervoltageChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the external overvoltage channel names using the same size-then-fill loop as the
		/// other string getters.
		/// </summary>
		public void GetWriteExternalOvervoltageChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteExternalOvervoltageChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the overloaded-channel flag as an int.
		/// </summary>
		public void GetWriteOverloadedChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteOverloadedChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the overloaded channel names. A positive size from the query sets the length of the
		/// next buffer.
		/// </summary>
		public void GetWriteOverloadedChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteOverloadedChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the open current loop flag as an int.
		/// </summary>
		public void GetWriteOpenCurrentLoopChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteOpenCurrentLoopChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the open current loop channel names through the two-pass loop.
		/// </summary>
		public void GetWriteOpenCurrentLoopChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteOpenCurrentLoopChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the write-side power supply fault flag.
		/// </summary>
		public void GetWritePowerSupplyFaultChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWritePowerSupplyFaultChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the write-side power supply fault channel names. A status that is neither a size
		/// nor a restart code ends the loop and is then checked.
		/// </summary>
		public void GetWritePowerSupplyFaultChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWritePowerSupplyFaultChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the sync unlocked flag as an int.
		/// </summary>
		public void GetWriteSyncUnlockedChansExist(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteSyncUnlockedChansExist(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the sync unlocked channel names through the same loop as the other channel list
		/// getters.
		/// </summary>
		public void GetWriteSyncUnlockedChans(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteSyncUnlockedChans(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Does not use the buffer loop here. It passes PowerSupplyFaultChansExist and
		/// PowerSupplyFaultChans to ReadFaultChansInternal, which sets data, and then checks only
		/// the status that call returns.
		/// </summary>
		public void GetReadPowerSupplyFaultChans(out string data)
		{
			DaqException.ThrowOnError(ReadFaultChansInternal(PowerSupplyFaultChansExist, PowerSupplyFaultChans, out data), logger);
		}

		/// <summary>
		/// Uses the same ReadFaultChansInternal delegation as the power supply variant, with the
		/// input limits members.
		/// </summary>
		public void GetReadInputLimitsFaultChans(out string data)
		{
			DaqException.ThrowOnError(ReadFaultChansInternal(InputLimitsChansExist, InputLimitsFaultChans, out data), logger);
		}

		/// <summary>
		/// Free space in the write buffer is read as a uint written in place through ref.
		/// </summary>
		public void GetWriteSpaceAvail(out uint data)
		{
			data = default(uint);

			DaqException.ThrowOnError(Native.DAQmxGetWriteSpaceAvail(handle, ref data), logger);
		}

		/// <summary>
		/// The total count of generated samples per channel is a ulong. It starts at zero before
		/// the native call fills it.
		/// </summary>
		public void GetWriteTotalSampPerChanGenerated(out ulong data)
		{
			data = default(ulong);

			DaqException.ThrowOnError(Native.DAQmxGetWriteTotalSampPerChanGenerated(handle, ref data), logger);
		}

		/// <summary>
		/// Reads the accessory change flag as an int. The matching device names come from
		/// GetWriteDevsWithInsertedOrRemovedAccessories.
		/// </summary>
		public void GetWriteAccessoryInsertionOrRemovalDetected(out int data)
		{
			data = default(int);

			DaqException.ThrowOnError(Native.DAQmxGetWriteAccessoryInsertionOrRemovalDetected(handle, ref data), logger);
		}

		/// <summary>
		/// Gets the names of devices whose accessories changed, using the two-pass loop. The result
		/// is device names rather than channel names.
		/// </summary>
		public void GetWriteDevsWithInsertedOrRemovedAccessories(out string data)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxGetWriteDevsWithInsertedOrRemovedAccessories(handle, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			data = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the raw data width as a uint, zeroed before the native call.
		/// </summary>
		public void GetWriteRawDataWidth(out uint data)
		{
			data = default(uint);

			DaqException.ThrowOnError(Native.DAQmxGetWriteRawDataWidth(handle, ref data), logger);
		}

		/// <summary>
		/// Reads the number of channels in the write stream as a uint.
		/// </summary>
		public void GetWriteNumChans(out uint data)
		{
			data = default(uint);

			DaqException.ThrowOnError(Native.DAQmxGetWriteNumChans(handle, ref data), logger);
		}

		/// <summary>
		/// Reads the wait mode enum value written by native code.
		/// </summary>
		public void GetWriteWaitMode(out WaitMode2 data)
		{
			data = default(WaitMode2);

			DaqException.ThrowOnError(Native.DAQmxGetWriteWaitMode(handle, ref data), logger);
		}

		/// <summary>
		/// Sets the wait mode enum value.
		/// </summary>
		public void SetWriteWaitMode(WaitMode2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetWriteWaitMode(handle, data), logger);
		}

		/// <summary>
		/// Resets the wait mode to the native default.
		/// </summary>
		public void ResetWriteWaitMode()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteWaitMode(handle), logger);
		}

		/// <summary>
		/// The sleep time is a double. It starts at 0.0 so it can be passed by ref.
		/// </summary>
		public void GetWriteSleepTime(out double data)
		{
			data = default(double);

			DaqException.ThrowOnError(Native.DAQmxGetWriteSleepTime(handle, ref data), logger);
		}

		/// <summary>
		/// Passes the sleep time through unchanged. Native code decides whether the value is valid.
		/// </summary>
		public void SetWriteSleepTime(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetWriteSleepTime(handle, data), logger);
		}

		/// <summary>
		/// Resets the sleep time to the native default.
		/// </summary>
		public void ResetWriteSleepTime()
		{
			DaqException.ThrowOnError(Native.DAQmxResetWriteSleepTime(handle), logger);
		}

		/// <summary>
		/// Reads how many bytes each channel uses for digital line data.
		/// </summary>
		public void GetWriteDigitalLinesBytesPerChan(out uint data)
		{
			data = default(uint);

			DaqException.ThrowOnError(Native.DAQmxGetWriteDigitalLinesBytesPerChan(handle, ref data), logger);
		}

		/// <summary>
		/// This method is static and has no instance handle or logger, so the caller supplies the
		/// logger used for the error check and receives the new handle through taskHandle.
		/// </summary>
		public static void InternalCreateTaskFromString(string newTaskName, TaskStringFormat fileFormat, string taskString, out System.UIntPtr taskHandle, ILogger logger)
		{
			byte[] newTaskNameConverted = Utf8.ConvertString(newTaskName);
			byte[] taskStringConverted = Utf8.ConvertString(taskString);
			// The handle is set to the zero pointer so it can be passed by ref. The native call
			// fills in the created task's handle.
			taskHandle = default(TaskHandle_t);

			DaqException.ThrowOnError(Native.DAQmxInternalCreateTaskFromString(newTaskNameConverted, fileFormat, taskStringConverted, ref taskHandle), logger);
		}

		/// <summary>
		/// saveAs is converted once, before the loop, and the same bytes are reused on every pass
		/// while only the output buffer changes.
		/// </summary>
		public void InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString)
		{
			byte[] saveAsConverted = Utf8.ConvertString(saveAs);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				// fileFormat and saveAsConverted are the same on both passes, so the size query
				// and the fill call describe the same output.
				result = Native.DAQmxInternalSaveTaskToString(handle, saveAsConverted, fileFormat, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			taskString = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads analog samples into readArray and updates the t0 and dt timing fields of each
		/// timing entry. sampsPerChanRead reports how many samples per channel were read.
		/// </summary>
		public void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead)
		{
			// A null timing array throws NullReferenceException here, before any native call.
			int length = timing.Length;
			long[] t0s = new long[length];
			long[] dts = new long[length];

			// The timing fields are split into parallel t0s and dts arrays because the native
			// function takes plain long arrays, one element per timing entry.
			for (int i = 0; i < length; i++)
			{
				t0s[i] = timing[i].t0;
				dts[i] = timing[i].dt;
			}

			// sampsPerChanRead must be assigned before it can be passed by ref. It starts at zero.
			sampsPerChanRead = 0;
			IntPtr reserved = IntPtr.Zero;
			// length is sent as the count of timing entries and readArray.Length as the sample
			// buffer's capacity in doubles. Both are cast unchecked to uint, and reserved is
			// always the zero pointer.
			int result = Native.DAQmxInternalReadAnalogWaveform(
				handle,
				numSampsPerChan,
				timeout,
				fillMode,
				t0s,
				dts,
				unchecked((uint)length),
				readArray,
				unchecked((uint)readArray.Length),
				ref sampsPerChanRead,
				reserved);

			// The copy back runs before the status check, so timing holds whatever the native call
			// left in t0s and dts even when an exception follows. Example: with two entries,
			// timing[0] takes t0s[0] and dts[0], and timing[1] takes index 1.
			for (int i = 0; i < length; i++)
			{
				timing[i].t0 = t0s[i];
				timing[i].dt = dts[i];
			}

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Converts the channel names to UTF-8 and passes them so native code can disable those
		/// channels. The usual status check follows.
		/// </summary>
		public void InternalDisableChannel(string channelNames)
		{
			byte[] channelNamesConverted = Utf8.ConvertString(channelNames);

			DaqException.ThrowOnError(Native.DAQmxInternalDisableChannel(handle, channelNamesConverted), logger);
		}

		/// <summary>
		/// Reads an attribute's int default for the given channels. The attribute is chosen by the
		/// numeric attributeID, which is passed through unchanged.
		/// </summary>
		public void InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			defaultValue = default(int);

			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultI32(handle, activeChannelsConverted, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the uint default for the channel attribute named by attributeID.
		/// </summary>
		public void InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			defaultValue = default(uint);

			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultU32(handle, activeChannelsConverted, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the ulong default for the channel attribute, zeroing it first so it can be passed
		/// by ref.
		/// </summary>
		public void InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			defaultValue = default(ulong);

			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultU64(handle, activeChannelsConverted, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the double default for the channel attribute.
		/// </summary>
		public void InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			defaultValue = default(double);

			DaqException.ThrowOnError(Native.DAQmxInternalGetChanAttributeDefaultF64(handle, activeChannelsConverted, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads a string default for the channel attribute. activeChannels is converted once, and
		/// attributeID is resent on both passes of the buffer loop.
		/// </summary>
		public void InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeDefaultString(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			defaultValue = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the int default of the trigger attribute named by attributeID. No channel string
		/// is needed for trigger attributes.
		/// </summary>
		public void InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue)
		{
			defaultValue = default(int);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultI32(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the uint default of the trigger attribute.
		/// </summary>
		public void InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue)
		{
			defaultValue = default(uint);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultU32(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the ulong default of the trigger attribute.
		/// </summary>
		public void InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue)
		{
			defaultValue = default(ulong);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultU64(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the double default of the trigger attribute.
		/// </summary>
		public void InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue)
		{
			defaultValue = default(double);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTrigAttributeDefaultF64(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads a string default of the trigger attribute through the two-pass loop.
		/// </summary>
		public void InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeDefaultString(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			defaultValue = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Reads the int default of the timing attribute named by attributeID.
		/// </summary>
		public void InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue)
		{
			defaultValue = default(int);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultI32(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the uint default of the timing attribute.
		/// </summary>
		public void InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue)
		{
			defaultValue = default(uint);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultU32(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the ulong default of the timing attribute.
		/// </summary>
		public void InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue)
		{
			defaultValue = default(ulong);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultU64(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads the double default of the timing attribute.
		/// </summary>
		public void InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue)
		{
			defaultValue = default(double);

			DaqException.ThrowOnError(Native.DAQmxInternalGetTimingAttributeDefaultF64(handle, attributeID, ref defaultValue), logger);
		}

		/// <summary>
		/// Reads a string default of the timing attribute using the same size-then-fill loop.
		/// </summary>
		public void InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeDefaultString(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			defaultValue = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Even for an int attribute, the range comes back as text through the two-pass loop, and
		/// nothing here parses it.
		/// </summary>
		public void InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeRangeI32(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the uint channel attribute range as text, produced by the same loop.
		/// </summary>
		public void InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeRangeU32(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the ulong channel attribute range as text.
		/// </summary>
		public void InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeRangeU64(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the double channel attribute range as text.
		/// </summary>
		public void InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeRangeF64(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the range of a string-typed channel attribute, again as text from the buffer
		/// loop.
		/// </summary>
		public void InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range)
		{
			byte[] activeChannelsConverted = Utf8.ConvertString(activeChannels);
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetChanAttributeRangeString(handle, activeChannelsConverted, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the int trigger attribute range as text. It needs no channel string, only
		/// attributeID.
		/// </summary>
		public void InternalGetTrigAttributeRangeI32(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeRangeI32(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the uint trigger attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeU32(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeRangeU32(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the ulong trigger attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeU64(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeRangeU64(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the double trigger attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeF64(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeRangeF64(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the string trigger attribute range as text.
		/// </summary>
		public void InternalGetTrigAttributeRangeString(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTrigAttributeRangeString(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the int timing attribute range as text from the two-pass loop.
		/// </summary>
		public void InternalGetTimingAttributeRangeI32(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeRangeI32(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the uint timing attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeU32(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeRangeU32(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the ulong timing attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeU64(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeRangeU64(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the double timing attribute range as text.
		/// </summary>
		public void InternalGetTimingAttributeRangeF64(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeRangeF64(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Returns the string timing attribute range. As in every loop here, the text is taken
		/// before ThrowOnError checks the final status.
		/// </summary>
		public void InternalGetTimingAttributeRangeString(int attributeID, out string range)
		{
			int size = 0;
			Utf8.Builder buffer;
			int result;

			do
			{
				buffer = new Utf8.Builder(size);
				result = Native.DAQmxInternalGetTimingAttributeRangeString(handle, attributeID, buffer.Bytes, unchecked((uint)size));

				if (result == -200234 || result == 200026)
				{
					size = 0;
				}
				else if (0 < result && size == 0)
				{
					size = result;
				}
				else
				{
					break;
				}
			}
			while (true);

			range = buffer.ToString();

			DaqException.ThrowOnError(result, logger);
		}
	}
}
