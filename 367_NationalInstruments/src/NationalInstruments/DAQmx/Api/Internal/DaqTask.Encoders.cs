/*
 * Wraps get, set and reset calls for counter-input channel properties of a DAQmx task: encoder
 * Z-input and B-input settings, pulse-width measurement, timestamps, GPS sync and velocity-encoder
 * settings. Every method converts the channel name to a UTF-8 byte array with Utf8.ConvertString,
 * calls the matching Native function with the task's handle field, and passes the returned status
 * to DaqException.ThrowOnError along with the logger field. Scalar and enum getters pre-initialise
 * a ref argument for the native call to fill in. String getters instead run a retry loop that
 * first asks for a buffer size, then allocates a Utf8.Builder of that size and reads the text. No
 * method keeps state of its own beyond handle and logger.
 */
using System;
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal partial class DaqTask : IDaqTask, IDisposable
	{
		/// <summary>
		/// Clears the B-input digital sync setting back to its default. Only the handle and the
		/// converted channel name are passed, and the status goes to ThrowOnError without any other
		/// processing.
		/// </summary>
		public virtual void ResetCIEncoderBInputDigSyncEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigSyncEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads a string property using a size-query loop. The first pass sends a zero-length
		/// buffer; a positive result from that pass becomes the buffer size for a second pass that
		/// reads the text. Either of the two status codes tested inside the loop resets the size to
		/// zero and starts over. Any other outcome ends the loop. The text is taken from the last
		/// builder and the final status is then checked.
		/// </summary>
		public virtual void GetCIEncoderZInputTerm(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			// Starting at zero makes the first native call an empty-buffer call. The code reads a
			// positive result from it as the number of bytes to allocate.
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				// A new builder is created on every pass, so the byte array handed to Native
				// always matches the length passed next to it in the same call.
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIEncoderZInputTerm(handle, channel2, builder.Bytes, (uint)num);
				// For either of these two codes the size is set back to zero and the loop repeats
				// from the zero-length query. It keeps doing so for as long as one of them is
				// returned.
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				// A positive result is read as a size only after a zero-length pass. For example,
				// a result of 12 here makes the next pass build a 12-byte builder and pass 12u as
				// its length. A positive result after a sized pass does not resize again; it falls
				// through to the break.
				if (0 < result && num == 0)
				{
					num = result;
					continue;
				}
				// Reached on zero, on any negative status other than the first tested code, or on
				// a positive status after a sized pass. That status is what ThrowOnError receives
				// below.
				break;
			}
			// data is assigned before the status is checked. The out parameter therefore holds the
			// builder's text from the final pass even when ThrowOnError is about to act on the
			// status.
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Writes the Z-input terminal. Both the value and the channel name are converted to UTF-8
		/// byte arrays and passed without a length, unlike the getter's sized buffer.
		/// </summary>
		public virtual void SetCIEncoderZInputTerm(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTerm(handle, channel2, data2), logger);
		}

		/// <summary>
		/// Reset sends no value, only the task handle and the converted channel name.
		/// </summary>
		public virtual void ResetCIEncoderZInputTerm(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTerm(handle, channel2), logger);
		}

		/// <summary>
		/// The out value is set to default first because it is passed to Native by ref, and C#
		/// requires a ref argument to be definitely assigned. The native call is then expected to
		/// overwrite it with the channel's current InputTermCfg2.
		/// </summary>
		public virtual void GetCIEncoderZInputTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(InputTermCfg2);
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputTermCfg(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The InputTermCfg2 value is passed by value straight to Native; no range check is done
		/// here, so an unsupported value surfaces only through the returned status.
		/// </summary>
		public virtual void SetCIEncoderZInputTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTermCfg(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputTermCfg(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTermCfg(handle, channel2), logger);
		}

		/// <summary>
		/// Same ref pattern as the terminal-config getter. default(LogicLvlBehavior) is only a
		/// placeholder so the ref argument is assigned before the call.
		/// </summary>
		public virtual void GetCIEncoderZInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(LogicLvlBehavior);
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputLogicLvlBehavior(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The LogicLvlBehavior value is forwarded as-is to the native setter.
		/// </summary>
		public virtual void SetCIEncoderZInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputLogicLvlBehavior(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputLogicLvlBehavior(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputLogicLvlBehavior(handle, channel2), logger);
		}

		/// <summary>
		/// The filter-enable flag is read as an int rather than a bool. It starts at 0 so the ref
		/// argument is assigned; a failing status leaves whatever the native side left in it before
		/// ThrowOnError runs.
		/// </summary>
		public virtual void GetCIEncoderZInputDigFltrEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrEnable(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// Any int is forwarded unchanged. The wrapper does not map it to a boolean, so validation
		/// of values other than the usual on and off is left to Native.
		/// </summary>
		public virtual void SetCIEncoderZInputDigFltrEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputDigFltrEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrEnable(handle, channel2), logger);
		}

		/// <summary>
		/// The minimum pulse width is a double, pre-set to 0.0 for the ref call. The native side
		/// defines the units; this wrapper does no conversion.
		/// </summary>
		public virtual void GetCIEncoderZInputDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrMinPulseWidth(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The double is passed through untouched; negative or zero widths are not rejected here.
		/// </summary>
		public virtual void SetCIEncoderZInputDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrMinPulseWidth(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputDigFltrMinPulseWidth(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrMinPulseWidth(handle, channel2), logger);
		}

		/// <summary>
		/// Uses the same loop as GetCIEncoderZInputTerm: a zero-length query, a resize to the
		/// positive result, a restart on either of the two tested codes, then text extraction
		/// before the status check.
		/// </summary>
		public virtual void GetCIEncoderZInputDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIEncoderZInputDigFltrTimebaseSrc(handle, channel2, builder.Bytes, (uint)num);
				// Returning either code discards the size found so far. The next pass is again a
				// zero-length query, not a retry at the old size.
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				// For example, if the zero-length pass returns 20, the next pass allocates 20
				// bytes. If that pass then returns 0, the loop ends with the text read.
				if (0 < result && num == 0)
				{
					num = result;
					continue;
				}
				break;
			}
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// The timebase source is sent as a UTF-8 byte array built from data. The channel is
		/// converted after it, but the two conversions do not depend on each other.
		/// </summary>
		public virtual void SetCIEncoderZInputDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseSrc(handle, channel2, data2), logger);
		}

		public virtual void ResetCIEncoderZInputDigFltrTimebaseSrc(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseSrc(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the filter timebase rate into a double that starts at 0.0 so the ref argument is
		/// assigned.
		/// </summary>
		public virtual void GetCIEncoderZInputDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrTimebaseRate(handle, channel2, ref data), logger);
		}

		public virtual void SetCIEncoderZInputDigFltrTimebaseRate(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseRate(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputDigFltrTimebaseRate(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseRate(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the Z-input digital sync flag as an int, using the same zero-initialised ref
		/// argument as the filter-enable getter.
		/// </summary>
		public virtual void GetCIEncoderZInputDigSyncEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigSyncEnable(handle, channel2, ref data), logger);
		}

		public virtual void SetCIEncoderZInputDigSyncEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigSyncEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZInputDigSyncEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigSyncEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads whether Z indexing is enabled. The int is initialised to 0 before being passed by
		/// ref.
		/// </summary>
		public virtual void GetCIEncoderZIndexEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexEnable(handle, channel2, ref data), logger);
		}

		public virtual void SetCIEncoderZIndexEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZIndexEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the Z index value as a double. The same channel string must be supplied on every
		/// call, since nothing is cached between calls.
		/// </summary>
		public virtual void GetCIEncoderZIndexVal(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexVal(handle, channel2, ref data), logger);
		}

		public virtual void SetCIEncoderZIndexVal(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexVal(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZIndexVal(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexVal(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the index phase into an EncoderZIndexPhase1 that is default-initialised so it can
		/// be passed by ref.
		/// </summary>
		public virtual void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(EncoderZIndexPhase1);
			DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexPhase(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The phase enum is forwarded directly. Combining it with the index value and enable flag
		/// is left to the native driver.
		/// </summary>
		public virtual void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexPhase(handle, channel2, data), logger);
		}

		public virtual void ResetCIEncoderZIndexPhase(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexPhase(handle, channel2), logger);
		}

		/// <summary>
		/// Reads pulse-width units as TimeUnits3, a different enum from the TimeUnits used by the
		/// timestamp methods further down.
		/// </summary>
		public virtual void GetCIPulseWidthUnits(string channel, out TimeUnits3 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(TimeUnits3);
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthUnits(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthUnits(string channel, TimeUnits3 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthUnits(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthUnits(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthUnits(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width input terminal with the same two-pass size loop used for the other
		/// string properties.
		/// </summary>
		public virtual void GetCIPulseWidthTerm(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIPulseWidthTerm(handle, channel2, builder.Bytes, (uint)num);
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				// Only the zero-length pass turns a positive status into a size; for example, a
				// result of 8 gives an 8-byte builder on the next pass. A later positive status
				// ends the loop and is handed to ThrowOnError.
				if (0 < result && num == 0)
				{
					num = result;
					continue;
				}
				break;
			}
			// The text is extracted before the status check, so the out value is always assigned
			// on the normal return path.
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Writes the pulse-width terminal name from data, converted to UTF-8 bytes; no length
		/// argument is needed.
		/// </summary>
		public virtual void SetCIPulseWidthTerm(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTerm(handle, channel2, data2), logger);
		}

		public virtual void ResetCIPulseWidthTerm(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTerm(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width terminal configuration using the same InputTermCfg2 type as the
		/// encoder Z-input terminal configuration.
		/// </summary>
		public virtual void GetCIPulseWidthTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(InputTermCfg2);
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthTermCfg(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTermCfg(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthTermCfg(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTermCfg(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width input's logic-level behaviour into a default-initialised ref
		/// argument.
		/// </summary>
		public virtual void GetCIPulseWidthLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(LogicLvlBehavior);
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthLogicLvlBehavior(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthLogicLvlBehavior(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthLogicLvlBehavior(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthLogicLvlBehavior(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width filter enable flag as an int starting at 0.
		/// </summary>
		public virtual void GetCIPulseWidthDigFltrEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrEnable(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthDigFltrEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthDigFltrEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width filter's minimum pulse width as a double, pre-set to 0.0.
		/// </summary>
		public virtual void GetCIPulseWidthDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrMinPulseWidth(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrMinPulseWidth(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthDigFltrMinPulseWidth(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrMinPulseWidth(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width filter timebase source with the size-query loop: the buffer is
		/// sized from the first positive status, and the loop restarts from zero on either of the
		/// two tested codes.
		/// </summary>
		public virtual void GetCIPulseWidthDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIPulseWidthDigFltrTimebaseSrc(handle, channel2, builder.Bytes, (uint)num);
				// The restart codes are checked before the sizing rule, so even on a zero-length
				// pass they reset the loop rather than being taken as a size.
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				if (0 < result && num == 0)
				{
					num = result;
					continue;
				}
				break;
			}
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Writes the pulse-width filter timebase source as a UTF-8 byte array.
		/// </summary>
		public virtual void SetCIPulseWidthDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseSrc(handle, channel2, data2), logger);
		}

		public virtual void ResetCIPulseWidthDigFltrTimebaseSrc(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseSrc(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width filter timebase rate as a double, pre-set to 0.0.
		/// </summary>
		public virtual void GetCIPulseWidthDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrTimebaseRate(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthDigFltrTimebaseRate(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseRate(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthDigFltrTimebaseRate(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseRate(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the pulse-width digital sync flag as an int starting at 0.
		/// </summary>
		public virtual void GetCIPulseWidthDigSyncEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigSyncEnable(handle, channel2, ref data), logger);
		}

		public virtual void SetCIPulseWidthDigSyncEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigSyncEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthDigSyncEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigSyncEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the starting edge into an Edge1 that is default-initialised for the ref call.
		/// </summary>
		public virtual void GetCIPulseWidthStartingEdge(string channel, out Edge1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(Edge1);
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthStartingEdge(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The Edge1 value is passed by value; the wrapper adds no checks.
		/// </summary>
		public virtual void SetCIPulseWidthStartingEdge(string channel, Edge1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthStartingEdge(handle, channel2, data), logger);
		}

		public virtual void ResetCIPulseWidthStartingEdge(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthStartingEdge(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the timestamp units as TimeUnits, which is not the TimeUnits3 type used for pulse
		/// width.
		/// </summary>
		public virtual void GetCITimestampUnits(string channel, out TimeUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(TimeUnits);
			DaqException.ThrowOnError(Native.DAQmxGetCITimestampUnits(handle, channel2, ref data), logger);
		}

		public virtual void SetCITimestampUnits(string channel, TimeUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITimestampUnits(handle, channel2, data), logger);
		}

		public virtual void ResetCITimestampUnits(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITimestampUnits(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the initial seconds as a uint initialised to 0u. The unsigned type means negative
		/// values cannot be expressed at this layer.
		/// </summary>
		public virtual void GetCITimestampInitialSeconds(string channel, out uint data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetCITimestampInitialSeconds(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The uint is passed through unchanged, so the full 0 to uint.MaxValue range reaches
		/// Native without clamping.
		/// </summary>
		public virtual void SetCITimestampInitialSeconds(string channel, uint data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITimestampInitialSeconds(handle, channel2, data), logger);
		}

		public virtual void ResetCITimestampInitialSeconds(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITimestampInitialSeconds(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the GPS sync method into a default GpsSignalType1 passed by ref.
		/// </summary>
		public virtual void GetCIGPSSyncMethod(string channel, out GpsSignalType1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(GpsSignalType1);
			DaqException.ThrowOnError(Native.DAQmxGetCIGPSSyncMethod(handle, channel2, ref data), logger);
		}

		public virtual void SetCIGPSSyncMethod(string channel, GpsSignalType1 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncMethod(handle, channel2, data), logger);
		}

		public virtual void ResetCIGPSSyncMethod(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncMethod(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the GPS sync source with the same size-query loop: an empty-buffer pass, a sized
		/// pass, and a reset to zero on either of the two tested codes.
		/// </summary>
		public virtual void GetCIGPSSyncSrc(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIGPSSyncSrc(handle, channel2, builder.Bytes, (uint)num);
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				if (0 < result && num == 0)
				{
					// The positive status from the empty-buffer pass is used directly as both the
					// builder size and the uint length on the next pass.
					num = result;
					continue;
				}
				break;
			}
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Writes the GPS sync source as a UTF-8 byte array converted from data.
		/// </summary>
		public virtual void SetCIGPSSyncSrc(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncSrc(handle, channel2, data2), logger);
		}

		public virtual void ResetCIGPSSyncSrc(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncSrc(handle, channel2), logger);
		}

		/// <summary>
		/// Reads angular velocity units into a default AngularVelocityUnits passed by ref.
		/// </summary>
		public virtual void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(AngularVelocityUnits);
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderUnits(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderUnits(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityAngEncoderUnits(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderUnits(handle, channel2), logger);
		}

		/// <summary>
		/// Reads pulses per revolution as a uint starting at 0u. The wrapper does no scaling or
		/// validation.
		/// </summary>
		public virtual void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderPulsesPerRev(handle, channel2, ref data), logger);
		}

		/// <summary>
		/// The uint is forwarded unchanged, including zero.
		/// </summary>
		public virtual void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderPulsesPerRev(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityAngEncoderPulsesPerRev(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderPulsesPerRev(handle, channel2), logger);
		}

		/// <summary>
		/// Reads linear velocity units into a default VelocityUnits. This is a separate type from
		/// the angular units used just above.
		/// </summary>
		public virtual void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(VelocityUnits);
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderUnits(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderUnits(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityLinEncoderUnits(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderUnits(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the distance per pulse as a double, pre-set to 0.0 for the ref call.
		/// </summary>
		public virtual void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderDistPerPulse(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityLinEncoderDistPerPulse(string channel, double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderDistPerPulse(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityLinEncoderDistPerPulse(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderDistPerPulse(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the velocity encoder decoding type into a default EncoderType2 passed by ref.
		/// </summary>
		public virtual void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(EncoderType2);
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderDecodingType(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderDecodingType(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityEncoderDecodingType(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderDecodingType(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the velocity encoder A-input terminal with the size-query loop shared by the other
		/// string getters.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputTerm(string channel, out string data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			int result;
			int num = 0;
			Utf8.Builder builder;
			while (true)
			{
				builder = new Utf8.Builder(num);
				result = Native.DAQmxGetCIVelocityEncoderAInputTerm(handle, channel2, builder.Bytes, (uint)num);
				if (result == -200234 || result == 200026)
				{
					num = 0;
					continue;
				}
				// For example, a result of 16 on the empty-buffer pass gives a 16-byte builder on
				// the next call. If that call returns a positive value again, the loop breaks
				// instead of resizing.
				if (0 < result && num == 0)
				{
					num = result;
					continue;
				}
				break;
			}
			data = builder.ToString();
			DaqException.ThrowOnError(result, logger);
		}

		/// <summary>
		/// Writes the A-input terminal name from data as UTF-8 bytes.
		/// </summary>
		public virtual void SetCIVelocityEncoderAInputTerm(string channel, string data)
		{
			byte[] data2 = Utf8.ConvertString(data);
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTerm(handle, channel2, data2), logger);
		}

		public virtual void ResetCIVelocityEncoderAInputTerm(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTerm(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the A-input terminal configuration using the same InputTermCfg2 type as the
		/// Z-input and pulse-width terminal configurations.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(InputTermCfg2);
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputTermCfg(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTermCfg(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityEncoderAInputTermCfg(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTermCfg(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the A-input logic-level behaviour into a default-initialised LogicLvlBehavior.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = default(LogicLvlBehavior);
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputLogicLvlBehavior(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputLogicLvlBehavior(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputLogicLvlBehavior(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the A-input filter enable flag as an int initialised to 0.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputDigFltrEnable(string channel, out int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrEnable(handle, channel2, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderAInputDigFltrEnable(string channel, int data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrEnable(handle, channel2, data), logger);
		}

		public virtual void ResetCIVelocityEncoderAInputDigFltrEnable(string channel)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrEnable(handle, channel2), logger);
		}

		/// <summary>
		/// Reads the A-input filter's minimum pulse width as a double starting at 0.0. The status
		/// is checked only after the native call has had the chance to write into it.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] channel2 = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channel2, ref data), logger);
		}
	}
}
