/*
 * Exposes timing, synchronization and start-trigger properties of a native DAQmx task as get, set
 * and reset methods. Each method passes the task's handle field, plus any converted arguments, to
 * one Native entry point, then hands the returned status code and the shared logger to
 * DaqException.ThrowOnError. Strings go out as UTF-8 byte arrays from Utf8.ConvertString. String
 * results come back through a loop that first asks the driver for a size and then fills a
 * Utf8.Builder of that size. DateTime values cross the boundary as CVITime through
 * DaqTypeConversion, and methods ending in Ex also take a device-name list that the plain forms
 * lack.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Device names are converted to a UTF-8 byte array and passed alongside the handle; a
		/// reset sends no value, only the handle and the name list.
		/// </summary>
		public void ResetDelayFromSampClkDelayEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// An out parameter is unassigned on entry, and C# will not pass it by ref until it holds a
		/// value, so data is zeroed first; the driver overwrites it on the normal path. The flag
		/// travels as a raw int, not a bool.
		/// </summary>
		public void GetAIConvDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnable(handle, ref data), logger);
		}

		/// <summary>
		/// The int goes to the driver unchanged; no range check or normalisation to 0 or 1 happens
		/// on this side.
		/// </summary>
		public void SetAIConvDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnable(handle, data), logger);
		}

		/// <summary>
		/// Only the handle is sent, and the returned status is the only thing inspected.
		/// </summary>
		public void ResetAIConvDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnable(handle), logger);
		}

		/// <summary>
		/// The name list is converted first and data is then zeroed for the by-ref pass. A single
		/// native call follows, and its status goes to ThrowOnError.
		/// </summary>
		public void GetAIConvDigFltrEnableEx(string deviceNames, out int data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnableEx(handle, deviceNames2, ref data), logger);
		}

		/// <summary>
		/// The converted name list and the raw int are passed together in one call, with nothing
		/// read back.
		/// </summary>
		public void SetAIConvDigFltrEnableEx(string deviceNames, int data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnableEx(handle, deviceNames2, data), logger);
		}

		public void ResetAIConvDigFltrEnableEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnableEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// Double getters follow the same three steps as the int ones: zero, pass by ref, check
		/// status.
		/// </summary>
		public void GetAIConvDigFltrMinPulseWidth(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidth(handle, ref data), logger);
		}

		public void SetAIConvDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidth(handle, data), logger);
		}

		public void ResetAIConvDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidth(handle), logger);
		}

		/// <summary>
		/// The device-scoped double read follows the same order as the int Ex getter: convert
		/// names, zero data, then call.
		/// </summary>
		public void GetAIConvDigFltrMinPulseWidthEx(string deviceNames, out double data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidthEx(handle, deviceNames2, ref data), logger);
		}

		public void SetAIConvDigFltrMinPulseWidthEx(string deviceNames, double data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidthEx(handle, deviceNames2, data), logger);
		}

		public void ResetAIConvDigFltrMinPulseWidthEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidthEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// Reads a string whose length is not known in advance. The driver is first asked for the
		/// length, and the call is then repeated with a buffer of that size.
		/// </summary>
		public void GetAIConvDigFltrTimebaseSrc(out string data)
		{
			// A zero size on the first pass makes the native call a length query with an empty
			// builder.
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			// The loop leaves only through break, and each continue builds a new Utf8.Builder from
			// the current arraySize.
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetAIConvDigFltrTimebaseSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				// Either of these two codes discards the current size and goes back to a
				// zero-length query, so the next pass asks the driver for the length from scratch.
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				// A positive status counts as a byte count only after a zero-length query.
				// Example: the first call returns 18, so arraySize becomes 18, and the next pass
				// calls again with Builder(18) and length 18.
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				// The loop ends here on zero, on negative codes other than -200234, and on any
				// positive code once arraySize is nonzero. In that last case the positive value is
				// not used as a size; it goes to ThrowOnError.
				break;
			}
			// The builder is read before the status is checked, so data is assigned on every
			// normal return. If the very first zero-length call returns 0, data comes from the
			// zero-size builder.
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The value is sent as the UTF-8 bytes from Utf8.ConvertString, and nothing is read back.
		/// </summary>
		public void SetAIConvDigFltrTimebaseSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrc(handle, data2), logger);
		}

		public void ResetAIConvDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrc(handle), logger);
		}

		/// <summary>
		/// This is the same sizing loop with a device-name list added to every native call.
		/// </summary>
		public void GetAIConvDigFltrTimebaseSrcEx(string deviceNames, out string data)
		{
			// The name list is converted once, outside the loop, and the same array is reused on
			// each retry, restarts included.
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetAIConvDigFltrTimebaseSrcEx(handle, deviceNames2, returnArrayAndSize.Bytes, (uint)arraySize);
				// A restart keeps deviceNames2 but drops the size, so the next call again passes a
				// zero length.
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				// The size rule matches the plain getter: a positive reply is taken as a size only
				// while arraySize is still 0.
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The two strings are converted separately, and the device names come before the value in
		/// the native argument list.
		/// </summary>
		public void SetAIConvDigFltrTimebaseSrcEx(string deviceNames, string data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrcEx(handle, deviceNames2, data2), logger);
		}

		public void ResetAIConvDigFltrTimebaseSrcEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrcEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// The timebase rate is read as a double; it is zeroed first so it can go by ref.
		/// </summary>
		public void GetAIConvDigFltrTimebaseRate(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRate(handle, ref data), logger);
		}

		public void SetAIConvDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRate(handle, data), logger);
		}

		public void ResetAIConvDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRate(handle), logger);
		}

		/// <summary>
		/// This reads the rate for the named devices only, with the same zero-then-by-ref step as
		/// the other device-scoped getters.
		/// </summary>
		public void GetAIConvDigFltrTimebaseRateEx(string deviceNames, out double data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRateEx(handle, deviceNames2, ref data), logger);
		}

		public void SetAIConvDigFltrTimebaseRateEx(string deviceNames, double data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRateEx(handle, deviceNames2, data), logger);
		}

		public void ResetAIConvDigFltrTimebaseRateEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRateEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// This is another int-backed flag, passed through without any conversion to bool.
		/// </summary>
		public void GetAIConvDigSyncEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnable(handle, ref data), logger);
		}

		public void SetAIConvDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnable(handle, data), logger);
		}

		public void ResetAIConvDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnable(handle), logger);
		}

		/// <summary>
		/// The device-scoped flag read converts the names before zeroing data, in the same order as
		/// the other Ex getters.
		/// </summary>
		public void GetAIConvDigSyncEnableEx(string deviceNames, out int data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnableEx(handle, deviceNames2, ref data), logger);
		}

		public void SetAIConvDigSyncEnableEx(string deviceNames, int data)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnableEx(handle, deviceNames2, data), logger);
		}

		public void ResetAIConvDigSyncEnableEx(string deviceNames)
		{
			byte[] deviceNames2 = Utf8.ConvertString(deviceNames);
			DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnableEx(handle, deviceNames2), logger);
		}

		/// <summary>
		/// This task-level getter takes no device list, and its double is zeroed so it can be
		/// passed by ref.
		/// </summary>
		public void GetMasterTimebaseRate(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetMasterTimebaseRate(handle, ref data), logger);
		}

		public void SetMasterTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseRate(handle, data), logger);
		}

		public void ResetMasterTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseRate(handle), logger);
		}

		/// <summary>
		/// The master timebase source is fetched with the same two-pass sizing loop.
		/// </summary>
		public void GetMasterTimebaseSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetMasterTimebaseSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				// Either restart code sends the loop back to a zero-length query, as in the other
				// string getters.
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			// The string is taken from the last builder used; if the loop restarted, earlier
			// builders are dropped.
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetMasterTimebaseSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseSrc(handle, data2), logger);
		}

		public void ResetMasterTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseSrc(handle), logger);
		}

		/// <summary>
		/// The reference clock rate is read as a plain double.
		/// </summary>
		public void GetRefClkRate(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetRefClkRate(handle, ref data), logger);
		}

		public void SetRefClkRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefClkRate(handle, data), logger);
		}

		public void ResetRefClkRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefClkRate(handle), logger);
		}

		/// <summary>
		/// The reference clock source uses the same size-then-fetch loop. arraySize is local to
		/// each call, so no size carries over from one read to the next.
		/// </summary>
		public void GetRefClkSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetRefClkSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetRefClkSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetRefClkSrc(handle, data2), logger);
		}

		public void ResetRefClkSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefClkSrc(handle), logger);
		}

		/// <summary>
		/// The enum is cast from 0 only so that it is definitely assigned before the by-ref call;
		/// the driver's value replaces it.
		/// </summary>
		public void GetSyncPulseType(out SyncPulseType data)
		{
			data = (SyncPulseType)0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseType(handle, ref data), logger);
		}

		/// <summary>
		/// The enum value goes to the driver as passed; nothing here checks that it names a defined
		/// member.
		/// </summary>
		public void SetSyncPulseType(SyncPulseType data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseType(handle, data), logger);
		}

		public void ResetSyncPulseType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseType(handle), logger);
		}

		/// <summary>
		/// The sync pulse source is another variable-length string read through the sizing loop.
		/// </summary>
		public void GetSyncPulseSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetSyncPulseSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetSyncPulseSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseSrc(handle, data2), logger);
		}

		public void ResetSyncPulseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseSrc(handle), logger);
		}

		/// <summary>
		/// The native call fills a CVITime through out, so unlike the by-ref getters no value is
		/// set beforehand.
		/// </summary>
		public void GetSyncPulseTimeWhen(out DateTime data)
		{
			CVITime time;
			// The status is kept in a local rather than checked at once, so the conversion below
			// runs before any exception.
			int error = Native.DAQmxGetSyncPulseTimeWhen(handle, out time);
			// The CVITime is converted to DateTime through DaqTypeConversion whatever the status
			// was.
			data = DaqTypeConversion.CVITimeToDateTime(time);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The DateTime is converted to CVITime on the managed side first, so the driver receives
		/// only the CVITime form.
		/// </summary>
		public void SetSyncPulseTimeWhen(DateTime data)
		{
			CVITime cVITime = DaqTypeConversion.DateTimeToCVITime(data);
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeWhen(handle, cVITime), logger);
		}

		public void ResetSyncPulseTimeWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeWhen(handle), logger);
		}

		/// <summary>
		/// Timescale2 is zeroed through a cast for the by-ref pass.
		/// </summary>
		public void GetSyncPulseTimeTimescale(out Timescale2 data)
		{
			data = (Timescale2)0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseTimeTimescale(handle, ref data), logger);
		}

		public void SetSyncPulseTimeTimescale(Timescale2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeTimescale(handle, data), logger);
		}

		public void ResetSyncPulseTimeTimescale()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeTimescale(handle), logger);
		}

		/// <summary>
		/// This value is read-only here, with no Set or Reset method beside it.
		/// </summary>
		public void GetSyncPulseSyncTime(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseSyncTime(handle, ref data), logger);
		}

		/// <summary>
		/// The minimum delay to start is a double and is settable, unlike the sync time read above.
		/// </summary>
		public void GetSyncPulseMinDelayToStart(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseMinDelayToStart(handle, ref data), logger);
		}

		public void SetSyncPulseMinDelayToStart(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseMinDelayToStart(handle, data), logger);
		}

		public void ResetSyncPulseMinDelayToStart()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseMinDelayToStart(handle), logger);
		}

		/// <summary>
		/// The reset time is read-only here, like the sync time, while the reset delay below can
		/// also be set and reset.
		/// </summary>
		public void GetSyncPulseResetTime(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseResetTime(handle, ref data), logger);
		}

		public void GetSyncPulseResetDelay(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseResetDelay(handle, ref data), logger);
		}

		public void SetSyncPulseResetDelay(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseResetDelay(handle, data), logger);
		}

		public void ResetSyncPulseResetDelay()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseResetDelay(handle), logger);
		}

		/// <summary>
		/// The terminal is read-only here and is fetched through the sizing loop; no setter sits
		/// beside it.
		/// </summary>
		public void GetSyncPulseTerm(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetSyncPulseTerm(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The uint is zeroed with 0u to match the by-ref parameter type.
		/// </summary>
		public void GetSyncClkInterval(out uint data)
		{
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetSyncClkInterval(handle, ref data), logger);
		}

		public void SetSyncClkInterval(uint data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncClkInterval(handle, data), logger);
		}

		public void ResetSyncClkInterval()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncClkInterval(handle), logger);
		}

		/// <summary>
		/// The timing engine value uses the same unsigned pattern and is passed through unchecked.
		/// </summary>
		public void GetSampTimingEngine(out uint data)
		{
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetSampTimingEngine(handle, ref data), logger);
		}

		public void SetSampTimingEngine(uint data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSampTimingEngine(handle, data), logger);
		}

		public void ResetSampTimingEngine()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSampTimingEngine(handle), logger);
		}

		/// <summary>
		/// This int flag is read by ref after being zeroed.
		/// </summary>
		public void GetFirstSampTimestampEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetFirstSampTimestampEnable(handle, ref data), logger);
		}

		public void SetFirstSampTimestampEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampTimestampEnable(handle, data), logger);
		}

		public void ResetFirstSampTimestampEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampTimestampEnable(handle), logger);
		}

		/// <summary>
		/// The timestamp timescale is a Timescale2 enum, handled like the sync pulse timescale
		/// above.
		/// </summary>
		public void GetFirstSampTimestampTimescale(out Timescale2 data)
		{
			data = (Timescale2)0;
			DaqException.ThrowOnError(Native.DAQmxGetFirstSampTimestampTimescale(handle, ref data), logger);
		}

		public void SetFirstSampTimestampTimescale(Timescale2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampTimestampTimescale(handle, data), logger);
		}

		public void ResetFirstSampTimestampTimescale()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampTimestampTimescale(handle), logger);
		}

		/// <summary>
		/// The timestamp value is read-only here. Like the other time getters, it converts to
		/// DateTime before the status is checked.
		/// </summary>
		public void GetFirstSampTimestampVal(out DateTime data)
		{
			CVITime time;
			int error = Native.DAQmxGetFirstSampTimestampVal(handle, out time);
			data = DaqTypeConversion.CVITimeToDateTime(time);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The first-sample-clock time is read through an out CVITime and then converted to
		/// DateTime.
		/// </summary>
		public void GetFirstSampClkWhen(out DateTime data)
		{
			CVITime time;
			int error = Native.DAQmxGetFirstSampClkWhen(handle, out time);
			data = DaqTypeConversion.CVITimeToDateTime(time);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The value is converted to CVITime before the native call, so the driver never sees a
		/// DateTime.
		/// </summary>
		public void SetFirstSampClkWhen(DateTime data)
		{
			CVITime cVITime = DaqTypeConversion.DateTimeToCVITime(data);
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkWhen(handle, cVITime), logger);
		}

		public void ResetFirstSampClkWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkWhen(handle), logger);
		}

		public void GetFirstSampClkTimescale(out Timescale2 data)
		{
			data = (Timescale2)0;
			DaqException.ThrowOnError(Native.DAQmxGetFirstSampClkTimescale(handle, ref data), logger);
		}

		public void SetFirstSampClkTimescale(Timescale2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkTimescale(handle, data), logger);
		}

		public void ResetFirstSampClkTimescale()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkTimescale(handle), logger);
		}

		/// <summary>
		/// The offset is a double with no unit conversion in this method.
		/// </summary>
		public void GetFirstSampClkOffset(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetFirstSampClkOffset(handle, ref data), logger);
		}

		public void SetFirstSampClkOffset(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkOffset(handle, data), logger);
		}

		public void ResetFirstSampClkOffset()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkOffset(handle), logger);
		}

		/// <summary>
		/// TriggerType10 is read by ref after a zero cast.
		/// </summary>
		public void GetStartTrigType(out TriggerType10 data)
		{
			data = (TriggerType10)0;
			DaqException.ThrowOnError(Native.DAQmxGetStartTrigType(handle, ref data), logger);
		}

		public void SetStartTrigType(TriggerType10 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetStartTrigType(handle, data), logger);
		}

		public void ResetStartTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetStartTrigType(handle), logger);
		}

		/// <summary>
		/// The start trigger terminal is read-only here and is read through the sizing loop.
		/// </summary>
		public void GetStartTrigTerm(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetStartTrigTerm(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The digital edge start trigger source also comes back through the size-then-fetch loop.
		/// </summary>
		public void GetDigEdgeStartTrigSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetDigEdgeStartTrigSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The source string goes to the driver as converted UTF-8 bytes.
		/// </summary>
		public void SetDigEdgeStartTrigSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigSrc(handle, data2), logger);
		}

		public void ResetDigEdgeStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// Edge1 is zeroed through a cast before the by-ref call.
		/// </summary>
		public void GetDigEdgeStartTrigEdge(out Edge1 data)
		{
			data = (Edge1)0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigEdge(handle, ref data), logger);
		}

		public void SetDigEdgeStartTrigEdge(Edge1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigEdge(handle, data), logger);
		}

		public void ResetDigEdgeStartTrigEdge()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigEdge(handle), logger);
		}

		/// <summary>
		/// The filter enable flag stays an int in both directions.
		/// </summary>
		public void GetDigEdgeStartTrigDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrEnable(handle, ref data), logger);
		}

		public void SetDigEdgeStartTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrEnable(handle, data), logger);
		}

		public void ResetDigEdgeStartTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrEnable(handle), logger);
		}

		/// <summary>
		/// The minimum pulse width is stored as a double, and this method does no unit conversion.
		/// </summary>
		public void GetDigEdgeStartTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
		}

		public void SetDigEdgeStartTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrMinPulseWidth(handle, data), logger);
		}

		public void ResetDigEdgeStartTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrMinPulseWidth(handle), logger);
		}

		/// <summary>
		/// The filter timebase source is another string read through the sizing loop.
		/// </summary>
		public void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetDigEdgeStartTrigDigFltrTimebaseSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetDigEdgeStartTrigDigFltrTimebaseSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrTimebaseSrc(handle, data2), logger);
		}

		public void ResetDigEdgeStartTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrTimebaseSrc(handle), logger);
		}

		/// <summary>
		/// The filter timebase rate is read as a double after zeroing.
		/// </summary>
		public void GetDigEdgeStartTrigDigFltrTimebaseRate(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrTimebaseRate(handle, ref data), logger);
		}

		public void SetDigEdgeStartTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrTimebaseRate(handle, data), logger);
		}

		public void ResetDigEdgeStartTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrTimebaseRate(handle), logger);
		}

		/// <summary>
		/// The sync enable flag follows the int getter pattern.
		/// </summary>
		public void GetDigEdgeStartTrigDigSyncEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigSyncEnable(handle, ref data), logger);
		}

		public void SetDigEdgeStartTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigSyncEnable(handle, data), logger);
		}

		public void ResetDigEdgeStartTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigSyncEnable(handle), logger);
		}

		/// <summary>
		/// The pattern trigger source is fetched with the sizing loop.
		/// </summary>
		public void GetDigPatternStartTrigSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetDigPatternStartTrigSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetDigPatternStartTrigSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigSrc(handle, data2), logger);
		}

		public void ResetDigPatternStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// The pattern is a string, so it also goes through the sizing loop rather than a fixed
		/// buffer.
		/// </summary>
		public void GetDigPatternStartTrigPattern(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetDigPatternStartTrigPattern(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The pattern is sent as UTF-8 bytes, and its characters are not checked here.
		/// </summary>
		public void SetDigPatternStartTrigPattern(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigPattern(handle, data2), logger);
		}

		public void ResetDigPatternStartTrigPattern()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigPattern(handle), logger);
		}

		/// <summary>
		/// DigitalPatternCondition1 is cast from 0 so it can be passed by ref.
		/// </summary>
		public void GetDigPatternStartTrigWhen(out DigitalPatternCondition1 data)
		{
			data = (DigitalPatternCondition1)0;
			DaqException.ThrowOnError(Native.DAQmxGetDigPatternStartTrigWhen(handle, ref data), logger);
		}

		public void SetDigPatternStartTrigWhen(DigitalPatternCondition1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigWhen(handle, data), logger);
		}

		public void ResetDigPatternStartTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigWhen(handle), logger);
		}

		/// <summary>
		/// The analog edge trigger source is a string read through the sizing loop.
		/// </summary>
		public void GetAnlgEdgeStartTrigSrc(out string data)
		{
			int arraySize = 0;
			Utf8.Builder returnArrayAndSize;
			int error;
			while (true)
			{
				returnArrayAndSize = new Utf8.Builder(arraySize);
				error = Native.DAQmxGetAnlgEdgeStartTrigSrc(handle, returnArrayAndSize.Bytes, (uint)arraySize);
				if (error == -200234 || error == 200026)
				{
					arraySize = 0;
					continue;
				}
				if (error > 0 && arraySize == 0)
				{
					arraySize = error;
					continue;
				}
				break;
			}
			data = returnArrayAndSize.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public void SetAnlgEdgeStartTrigSrc(string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigSrc(handle, data2), logger);
		}

		public void ResetAnlgEdgeStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// Slope1 is zeroed through a cast before the by-ref call.
		/// </summary>
		public void GetAnlgEdgeStartTrigSlope(out Slope1 data)
		{
			data = (Slope1)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigSlope(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigSlope(Slope1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigSlope(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigSlope()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigSlope(handle), logger);
		}

		/// <summary>
		/// The level passes straight through as a double, in both the getter and the setter.
		/// </summary>
		public void GetAnlgEdgeStartTrigLvl(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigLvl(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigLvl(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigLvl(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigLvl()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigLvl(handle), logger);
		}

		/// <summary>
		/// The hysteresis is a double and is read by ref after zeroing.
		/// </summary>
		public void GetAnlgEdgeStartTrigHyst(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigHyst(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigHyst(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigHyst(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigHyst()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigHyst(handle), logger);
		}

		/// <summary>
		/// Coupling2 is read by ref after a zero cast.
		/// </summary>
		public void GetAnlgEdgeStartTrigCoupling(out Coupling2 data)
		{
			data = (Coupling2)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigCoupling(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigCoupling(handle, data), logger);
		}

		/// <summary>
		/// Like the other resets above, this passes only the handle and hands the status to
		/// ThrowOnError.
		/// </summary>
		public void ResetAnlgEdgeStartTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigCoupling(handle), logger);
		}
	}
}
