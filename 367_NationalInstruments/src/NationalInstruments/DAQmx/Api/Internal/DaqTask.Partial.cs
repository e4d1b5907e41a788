/*
 * Per-channel get, set and reset wrappers forward each call to a matching Native function on the
 * task's handle. Every method converts the channel name, and any string value, with
 * Utf8.ConvertString, and hands the native status code to DaqException.ThrowOnError together with
 * the shared logger field. Non-string setters pass the value straight through, and resetters send
 * only the channel. Scalar and enum getters zero their out parameter and let the native call write
 * it by reference. String getters instead run a query-then-fill loop: a zero-length call yields a
 * size, a second call fills a buffer of that size, and two specific return codes restart the
 * query.
 */
using System;

#pragma warning disable CS1591

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal partial class DaqTask : IDaqTask, IDisposable
	{
		/// <summary>
		/// Both the channel and the terminal string become byte arrays before the call. The native
		/// status code is the only result, and it goes straight to DaqException.ThrowOnError with
		/// the task's logger.
		/// </summary>
		public virtual void SetCISemiPeriodTerm(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodTerm(handle, channelNativeData, dataNativeData), logger);
		}

		/// <summary>
		/// A reset carries no value: only the handle and the channel bytes reach the native call,
		/// so the value the channel ends up with is decided on the native side.
		/// </summary>
		public virtual void ResetCISemiPeriodTerm(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodTerm(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// An out parameter must be definitely assigned before it can be passed by ref, so it
			// starts at 0. If no error is raised and the native call leaves it unwritten, the
			// caller receives the enum value 0.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodTermCfg(handle, channelNativeData, ref data), logger);
		}

		/// <summary>
		/// No range check happens here. An integer cast to InputTermCfg2 outside its named members
		/// still goes to the native call, and any rejection comes back only as the status code.
		/// </summary>
		public virtual void SetCISemiPeriodTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodTermCfg(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodTermCfg(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodTermCfg(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// Zeroed for the same definite-assignment reason as the other by-ref getters before
			// the native call can write it.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodLogicLvlBehavior(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCISemiPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodLogicLvlBehavior(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodLogicLvlBehavior(string channel)
		{
			// As in every reset here, the channel is still converted even though no value is sent,
			// so channel strings go through the same conversion as in the setters.
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodLogicLvlBehavior(handle, channelNativeData), logger);
		}

		/// <summary>
		/// The enable flag is read as a raw int rather than a bool. The caller gets whatever
		/// integer the native call writes, or 0 if it writes nothing and no error is raised.
		/// </summary>
		public virtual void GetCISemiPeriodDigFltrEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrEnable(handle, channelNativeData, ref data), logger);
		}

		/// <summary>
		/// Any int is forwarded, not just 0 or 1, because the flag is not normalized here.
		/// </summary>
		public virtual void SetCISemiPeriodDigFltrEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodDigFltrEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The double getter follows the same pattern: the value starts at 0.0 and is
			// overwritten by reference.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrMinPulseWidth(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCISemiPeriodDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The width is forwarded as given, including zero, negative or NaN values, so any
			// check on it happens outside this method.
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrMinPulseWidth(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodDigFltrMinPulseWidth(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrMinPulseWidth(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodDigFltrTimebaseSrc(string channel, out string data)
		{
			// sizeforfill is the buffer length offered to the native call. On the first pass it is
			// 0, and the code treats a positive return from that zero-size call as the length to
			// allocate.
			int sizeforfill = 0;
			// arraysize holds the raw native return. After a zero-size call, a positive value is
			// used as a length; otherwise the value is the status that is finally passed to
			// ThrowOnError.
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// Declared outside the loop so that the builder from the last pass is the one read
			// after the loop ends.
			Utf8.Builder dataBuilder;
			do
			{
				// A fresh builder is made on every pass, sized to sizeforfill. A retry after the
				// reset below therefore starts again from a zero-length buffer.
				dataBuilder = new Utf8.Builder(sizeforfill);
				// The length is cast to uint. sizeforfill is never negative at this point, because
				// it only ever holds 0 or a positive arraysize.
				arraysize = Native.DAQmxGetCISemiPeriodDigFltrTimebaseSrc(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// These two codes are treated apart from all other returns: instead of ending the
				// loop, they send it back to a zero-size query.
				if (arraysize != -200234 && arraysize != 200026)
				{
					// Stops the loop when the return is zero or negative, or when a real buffer
					// was already offered. Trace: the first pass with size 0 returns 12, so
					// sizeforfill becomes 12; the second pass fills a 12-byte builder and returns
					// 0, and the loop breaks because sizeforfill is no longer 0. A negative first
					// return breaks at once with the zero-size builder.
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					// Only reached on a zero-size pass that returned a positive value, which
					// becomes the buffer size for the next pass.
					sizeforfill = arraysize;
				}
				else
				{
					// Resetting to 0 makes the next pass repeat the size query. The loop leaves
					// only through the break above, so it keeps querying for as long as either
					// code is returned.
					sizeforfill = 0;
				}
			} while (true);

			// The text is read before the status is checked, so data is assigned on every normal
			// return. After an early break it comes from the zero-size builder.
			data = dataBuilder.ToString();
			// Whatever the last call returned is handed over unchanged: the fill call's result,
			// including a positive count, or the first call's non-positive result.
			DaqException.ThrowOnError(arraysize, logger);
		}

		/// <summary>
		/// Writes the same setting that the loop above reads back. Channel and value are converted
		/// to byte arrays independently of each other.
		/// </summary>
		public virtual void SetCISemiPeriodDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrTimebaseSrc(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCISemiPeriodDigFltrTimebaseSrc(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// Reset sends only the channel bytes; no timebase string is converted or passed.
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrTimebaseSrc(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The rate comes back as a double through the same zero-then-by-ref pattern used by
			// the other scalar getters.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigFltrTimebaseRate(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCISemiPeriodDigFltrTimebaseRate(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The rate is forwarded unchecked, so zero or negative values reach the native call as
			// they are.
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigFltrTimebaseRate(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodDigFltrTimebaseRate(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigFltrTimebaseRate(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodDigSyncEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// This is another int flag. The raw integer written by the native call is returned,
			// not a bool.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodDigSyncEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCISemiPeriodDigSyncEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// As with the other enable setters, any int is forwarded without normalizing it to 0
			// or 1.
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodDigSyncEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodDigSyncEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodDigSyncEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCISemiPeriodStartingEdge(string channel, out Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The Edge1 out value starts at 0 so it can be passed by ref. That zero stays if the
			// native call does not write it and no error is raised.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodStartingEdge(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCISemiPeriodStartingEdge(string channel, Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The Edge1 value goes through as is, with no check that it names a defined member.
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodStartingEdge(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCISemiPeriodStartingEdge(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodStartingEdge(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqUnits(string channel, out FrequencyUnits2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// Same zero-then-by-ref pattern, here for FrequencyUnits2.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqUnits(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqUnits(string channel, FrequencyUnits2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The unit enum is forwarded unchecked. A rejected value shows up only through the
			// returned status code.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqUnits(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqUnits(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqUnits(handle, channelNativeData), logger);
		}

		/// <summary>
		/// This getter uses the same query-then-fill loop as GetCISemiPeriodDigFltrTimebaseSrc;
		/// only the native function differs. A change to the retry codes or the break rule has to
		/// be made in every copy of this loop in the file.
		/// </summary>
		public virtual void GetCIPulseFreqTerm(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				// The buffer is rebuilt each pass. On the first pass, and after a retry reset, it
				// has zero length.
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseFreqTerm(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// Either of these codes clears sizeforfill, so the next pass is a zero-size query
				// again rather than a fill.
				if (arraysize != -200234 && arraysize != 200026)
				{
					// A non-positive return ends the loop at once. After a non-zero buffer was
					// offered, any other return also ends it.
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// data is assigned before the status check, so the out parameter is set whenever the
			// method returns normally.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		public virtual void SetCIPulseFreqTerm(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			// The terminal name is converted on its own, separately from the channel, before the
			// single native call.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqTerm(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCIPulseFreqTerm(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqTerm(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The out value is zeroed so it can be passed by ref to the native call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqTermCfg(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqTermCfg(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqTermCfg(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqTermCfg(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// LogicLvlBehavior starts at 0 for the same by-ref reason.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqLogicLvlBehavior(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqLogicLvlBehavior(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqLogicLvlBehavior(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqLogicLvlBehavior(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqDigFltrEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The flag comes back as a raw int written by reference.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqDigFltrEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqDigFltrEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The double starts at 0.0 and is overwritten only if the native call writes it.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrMinPulseWidth(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrMinPulseWidth(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqDigFltrMinPulseWidth(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrMinPulseWidth(handle, channelNativeData), logger);
		}

		/// <summary>
		/// This is the same size-query loop again, for the frequency channel's filter timebase
		/// source string.
		/// </summary>
		public virtual void GetCIPulseFreqDigFltrTimebaseSrc(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseFreqDigFltrTimebaseSrc(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// A first pass with size 0 that returns, for example, 20 sets sizeforfill to 20.
				// The second pass then fills 20 bytes and breaks whatever it returns, unless it
				// returns one of these two codes.
				if (arraysize != -200234 && arraysize != 200026)
				{
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// After an immediate break on a non-positive first return, this reads the zero-length
			// builder, and the non-positive value goes on to ThrowOnError.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		public virtual void SetCIPulseFreqDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			// The string value is converted separately and passed alongside the channel bytes.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrTimebaseSrc(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCIPulseFreqDigFltrTimebaseSrc(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrTimebaseSrc(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The rate is read through the zero-then-by-ref pattern.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigFltrTimebaseRate(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqDigFltrTimebaseRate(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigFltrTimebaseRate(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqDigFltrTimebaseRate(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigFltrTimebaseRate(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqDigSyncEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The raw int flag is returned without conversion to bool.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqDigSyncEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqDigSyncEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqDigSyncEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqDigSyncEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqDigSyncEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseFreqStartEdge(string channel, out Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// Edge1 starts at 0 so it can be passed by ref.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseFreqStartEdge(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseFreqStartEdge(string channel, Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseFreqStartEdge(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseFreqStartEdge(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseFreqStartEdge(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeUnits(string channel, out TimeUnits2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// Same pattern, here for TimeUnits2; the caller sees 0 if nothing is written and no
			// error is raised.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeUnits(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeUnits(string channel, TimeUnits2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The TimeUnits2 value is forwarded without a range check.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeUnits(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeUnits(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeUnits(handle, channelNativeData), logger);
		}

		/// <summary>
		/// The query-then-fill loop again, for the time channel's terminal string.
		/// </summary>
		public virtual void GetCIPulseTimeTerm(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseTimeTerm(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// Both codes restart from a zero-size query, even if they come back from the fill
				// pass.
				if (arraysize != -200234 && arraysize != 200026)
				{
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// Read before the status check, as in the other string getters.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		public virtual void SetCIPulseTimeTerm(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			// The terminal string and the channel become byte arrays before the call.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeTerm(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCIPulseTimeTerm(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeTerm(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeTermCfg(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The enum is forwarded unchecked.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeTermCfg(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeTermCfg(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeTermCfg(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeLogicLvlBehavior(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeLogicLvlBehavior(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeLogicLvlBehavior(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeLogicLvlBehavior(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeDigFltrEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// Int flag, zeroed first for the by-ref call.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeDigFltrEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeDigFltrEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrMinPulseWidth(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The width is forwarded as given, without validation here.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrMinPulseWidth(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeDigFltrMinPulseWidth(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrMinPulseWidth(handle, channelNativeData), logger);
		}

		/// <summary>
		/// The size-query loop again, for the time channel's filter timebase source.
		/// </summary>
		public virtual void GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseTimeDigFltrTimebaseSrc(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// Any other non-positive return on the first pass ends the loop with the zero-size
				// builder.
				if (arraysize != -200234 && arraysize != 200026)
				{
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// The status is checked only after the text has been read.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		public virtual void SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrTimebaseSrc(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCIPulseTimeDigFltrTimebaseSrc(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrTimebaseSrc(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The rate is read by reference after zeroing.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigFltrTimebaseRate(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeDigFltrTimebaseRate(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigFltrTimebaseRate(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeDigFltrTimebaseRate(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigFltrTimebaseRate(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeDigSyncEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeDigSyncEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeDigSyncEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// Any int is forwarded as the enable flag.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeDigSyncEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeDigSyncEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeDigSyncEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTimeStartEdge(string channel, out Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// Edge1 is zeroed for the by-ref call.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTimeStartEdge(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTimeStartEdge(string channel, Edge1 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTimeStartEdge(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTimeStartEdge(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTimeStartEdge(handle, channelNativeData), logger);
		}

		/// <summary>
		/// The query-then-fill loop again, for the ticks channel's terminal string.
		/// </summary>
		public virtual void GetCIPulseTicksTerm(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseTicksTerm(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// These two codes reset sizeforfill to 0, so the loop queries the size again.
				if (arraysize != -200234 && arraysize != 200026)
				{
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					// A positive return from the zero-size pass becomes the next buffer length.
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// data comes from the builder of the final pass.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		public virtual void SetCIPulseTicksTerm(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			// Both strings are converted before the single native call.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksTerm(handle, channelNativeData, dataNativeData), logger);
		}

		public virtual void ResetCIPulseTicksTerm(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksTerm(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTicksTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksTermCfg(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTicksTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			// The InputTermCfg2 value is forwarded as is.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksTermCfg(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTicksTermCfg(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksTermCfg(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTicksLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksLogicLvlBehavior(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTicksLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksLogicLvlBehavior(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTicksLogicLvlBehavior(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksLogicLvlBehavior(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTicksDigFltrEnable(string channel, out int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The enable flag is read as a raw int.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrEnable(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTicksDigFltrEnable(string channel, int data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrEnable(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTicksDigFltrEnable(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrEnable(handle, channelNativeData), logger);
		}

		public virtual void GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			data = 0;
			// The double is zeroed, then written by reference.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrMinPulseWidth(handle, channelNativeData, ref data), logger);
		}

		public virtual void SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrMinPulseWidth(handle, channelNativeData, data), logger);
		}

		public virtual void ResetCIPulseTicksDigFltrMinPulseWidth(string channel)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrMinPulseWidth(handle, channelNativeData), logger);
		}

		/// <summary>
		/// The last copy of the size-query loop, for the ticks channel's filter timebase source.
		/// </summary>
		public virtual void GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data)
		{
			int sizeforfill = 0;
			int arraysize;
			byte[] channelNativeData = Utf8.ConvertString(channel);
			Utf8.Builder dataBuilder;
			do
			{
				dataBuilder = new Utf8.Builder(sizeforfill);
				arraysize = Native.DAQmxGetCIPulseTicksDigFltrTimebaseSrc(handle, channelNativeData, dataBuilder.Bytes, (uint)sizeforfill);
				// Either code restarts the loop with a zero-size query.
				if (arraysize != -200234 && arraysize != 200026)
				{
					if (arraysize <= 0 || sizeforfill != 0)
					{
						break;
					}
					sizeforfill = arraysize;
				}
				else
				{
					sizeforfill = 0;
				}
			} while (true);

			// Set before the status check, like the other string getters.
			data = dataBuilder.ToString();
			DaqException.ThrowOnError(arraysize, logger);
		}

		/// <summary>
		/// Counterpart of the getter above. The channel and the timebase string are each converted,
		/// and the single status code goes to ThrowOnError with the logger.
		/// </summary>
		public virtual void SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] channelNativeData = Utf8.ConvertString(channel);
			byte[] dataNativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrTimebaseSrc(handle, channelNativeData, dataNativeData), logger);
		}
	}
}
