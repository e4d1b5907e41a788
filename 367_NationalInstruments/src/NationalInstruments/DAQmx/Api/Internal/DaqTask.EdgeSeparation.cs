/*
 * Exposes counter-input velocity-encoder, two-edge-separation and semi-period channel properties
 * of a DAQmx task as get, set and reset methods, each forwarding to one Native function. Every
 * method first encodes the channel name into a UTF-8 byte array with Utf8.ConvertString and passes
 * it together with the task's handle field. Numeric and enum getters receive their value through a
 * ref argument, while string getters run a sizing loop around Utf8.Builder. Every method hands the
 * native status code and the logger field to DaqException.ThrowOnError, which decides from that
 * code whether the call ends in an exception. No state is kept between calls beyond those shared
 * fields, so the methods can be called in any order.
 */
using NationalInstruments.DAQmx.Api;
using NationalInstruments.DAQmx.Api.Internal;
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// This class wraps the native DAQmx Task.
	/// </summary>
	internal partial class DaqTask : IDaqTask, IDisposable
	{
		#region Generated Methods

		#region CIVelocity
		/// <summary>
		/// Declared virtual like every method here, so a derived class can override a single
		/// property accessor without touching the native call. Only the channel name needs
		/// converting; the double goes to the native setter by value.
		/// </summary>
		public virtual void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, double data)
		{
			// The byte array is built fresh on each call and is not cached, so a channel string
			// passed in always reaches the native layer in its current form.
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// The setter returns nothing, so the native status is not stored but goes straight to
			// ThrowOnError together with the logger.
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, nativeChannel, data), logger);
		}

		/// <summary>
		/// Reset methods pass no value at all, only the handle and the encoded channel, so their
		/// behaviour rests entirely on the native function.
		/// </summary>
		public virtual void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Reads a string of unknown length in two passes: a zero-size query, then a read into a
		/// Builder of the size that query returned. For example, if the first call returns 40, the
		/// second pass creates a Builder of size 40 and passes 40 as the length; a zero or negative
		/// result on that pass ends the loop.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
		{
			// Declared outside the loop because the status of the final pass must survive the loop
			// to be handed to ThrowOnError.
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// Starting at zero makes the first native call a size query; the code treats a
			// positive result of a zero-size call as the required size.
			int bufferSize = 0;
			// Reassigned on every pass, so after the loop it holds the Builder used by the final
			// native call and no earlier one.
			Utf8.Builder buffer;
			while (true)
			{
				// A new Builder is created on each pass rather than resizing the previous one; on
				// the first pass, and after a reset, its size is zero.
				buffer = new Utf8.Builder(bufferSize);

				// The cast to uint matches the native signature; bufferSize is never negative
				// here, because it is either 0 or a positive value taken from the previous call.
				error = Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// These two specific codes set the size back to zero, so the next pass repeats the
				// size query instead of reading. The loop ends only on a code that is neither of
				// them and is not a positive answer to a zero-size query, so a positive result on
				// a sized pass also breaks out.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// The text is taken from the buffer before the status is checked, so data is assigned
			// from the final pass even when ThrowOnError goes on to throw.
			data = buffer.ToString();
			// Only the code from the last pass is checked; codes from earlier passes are
			// overwritten in error and never reach ThrowOnError.
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Both the channel name and the value are strings here, so each is converted to its own
		/// UTF-8 byte array before the native call.
		/// </summary>
		public virtual void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// The value goes through the same Utf8.ConvertString as the channel name, so both
			// arguments reach the native setter in one encoding.
			byte[] nativeData = Utf8.ConvertString(data);
			// Both byte arrays are handed over in the same call; neither is reused once the method
			// returns.
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, nativeChannel, nativeData), logger);
		}

		/// <summary>
		/// Takes no value; only the handle and the encoded channel are passed to the native reset
		/// function.
		/// </summary>
		public virtual void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Numeric getters need no sizing loop: the native function writes one double through the
		/// ref argument.
		/// </summary>
		public virtual void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// C# requires a ref argument to be definitely assigned, so zero is set first; it is
			// also what data holds if the native function writes nothing.
			data = 0;
			// The native call and the status check happen in one expression, so data has already
			// been written through the ref when ThrowOnError runs.
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, nativeChannel, ref data), logger);
		}

		/// <summary>
		/// Mirrors the getter above: the double is passed by value, and only the channel name is
		/// converted.
		/// </summary>
		public virtual void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, nativeChannel, data), logger);
		}

		/// <summary>
		/// Reset counterpart of the rate getter and setter; no value is passed.
		/// </summary>
		public virtual void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Same two-pass sizing loop as the other string getters in this file, applied to the B
		/// input terminal name.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputTerm(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				// Size zero on the first pass, and after either restart code; otherwise the
				// positive size reported by the previous pass.
				buffer = new Utf8.Builder(bufferSize);

				error = Native.DAQmxGetCIVelocityEncoderBInputTerm(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Either of these two codes sends the loop back to a zero-size query; any other
				// non-positive code, or a positive code on a sized pass, breaks out.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// Read from the Builder of the last pass, before the status is checked.
			data = buffer.ToString();
			// A failure on the final pass is only raised here, after data has already been set
			// from the buffer.
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Converts the terminal name with the same helper as the channel so that both reach the
		/// native setter as UTF-8 byte arrays.
		/// </summary>
		public virtual void SetCIVelocityEncoderBInputTerm(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTerm(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputTerm(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTerm(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Enum getters follow the numeric pattern: a placeholder value, then a single native call
		/// through ref.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// The literal 0 converts implicitly to any enum type in C#, so no cast to
			// InputTermCfg2 is needed for the placeholder.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputTermCfg(handle, nativeChannel, ref data), logger);
		}

		/// <summary>
		/// The enum value is passed through unchanged; no range check happens in this wrapper, so
		/// any invalid value is left to the native setter and ThrowOnError.
		/// </summary>
		public virtual void SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTermCfg(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputTermCfg(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTermCfg(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Same placeholder-and-ref pattern, typed as LogicLvlBehavior.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			// Zero as an enum placeholder even if no named LogicLvlBehavior member has that value;
			// it is overwritten by whatever the native function writes.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputLogicLvlBehavior(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputLogicLvlBehavior(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputLogicLvlBehavior(handle, nativeChannel), logger);
		}

		/// <summary>
		/// The enable flag is exchanged as an int, not a bool; the wrapper passes it through
		/// unchanged in both directions.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputDigFltrEnable(string channel, out int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrEnable(handle, nativeChannel, ref data), logger);
		}

		/// <summary>
		/// Any int is forwarded as given; this code does not map values to 0 or 1.
		/// </summary>
		public virtual void SetCIVelocityEncoderBInputDigFltrEnable(string channel, int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrEnable(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputDigFltrEnable(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrEnable(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Pulse width is read as a double through ref, with zero as the required placeholder.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, nativeChannel), logger);
		}

		/// <summary>
		/// String getter for the B input timebase source, using the same sizing loop as the A input
		/// version.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				// The size passed here always matches the size the Builder on this pass was
				// created with.
				error = Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Restart codes send the next pass back to a zero-size query; a positive size from
				// the query leads to one sized read.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// Taken from the final pass's buffer, whatever its status.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Both strings are converted before the call, in the same order as the other string
		/// setters.
		/// </summary>
		public virtual void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Rate getter for the B input, with zero set first because the argument is passed by ref.
		/// </summary>
		public virtual void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Measurement time is read as a double through ref, with the same zero placeholder as the
		/// other numeric getters.
		/// </summary>
		public virtual void GetCIVelocityMeasTime(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityMeasTime(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCIVelocityMeasTime(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityMeasTime(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityMeasTime(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityMeasTime(handle, nativeChannel), logger);
		}

		/// <summary>
		/// The divisor is a uint, so neither the placeholder nor any value written back can be
		/// negative.
		/// </summary>
		public virtual void GetCIVelocityDiv(string channel, out uint data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityDiv(handle, nativeChannel, ref data), logger);
		}

		/// <summary>
		/// The uint is forwarded as given; zero is not rejected here and is left to the native
		/// setter.
		/// </summary>
		public virtual void SetCIVelocityDiv(string channel, uint data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityDiv(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCIVelocityDiv(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityDiv(handle, nativeChannel), logger);
		}
		#endregion
		#region CITwoEdgeSep
		/// <summary>
		/// Units are returned as TimeUnits3, again starting from the enum's zero value for the ref
		/// pass.
		/// </summary>
		public virtual void GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepUnits(handle, nativeChannel, ref data), logger);
		}

		/// <summary>
		/// The enum is forwarded without validation; any out-of-range value is left to the native
		/// setter and ThrowOnError.
		/// </summary>
		public virtual void SetCITwoEdgeSepUnits(string channel, TimeUnits3 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepUnits(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepUnits(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepUnits(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Reads the first terminal name with the two-pass loop: a zero-size query, then one read
		/// into a Builder of the reported size.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstTerm(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				// The same Builder and length pair is used on every pass, so the native function
				// is never told a length larger than the buffer it receives.
				error = Native.DAQmxGetCITwoEdgeSepFirstTerm(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Restart codes return the loop to a zero-size query; anything else besides a
				// positive query answer ends it.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// Assigned before the status check, so the out parameter always holds the last pass's
			// text.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public virtual void SetCITwoEdgeSepFirstTerm(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTerm(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstTerm(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTerm(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Terminal configuration for the first edge, read as an InputTermCfg2 through ref with a
		/// zero placeholder.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstTermCfg(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTermCfg(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstTermCfg(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTermCfg(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Logic level behavior for the first edge uses the same pattern as the velocity B input
		/// version.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstLogicLvlBehavior(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstLogicLvlBehavior(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstLogicLvlBehavior(handle, nativeChannel), logger);
		}

		/// <summary>
		/// The flag travels as an int through ref; zero is only a placeholder required by the ref
		/// pass.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstDigFltrEnable(string channel, out int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrEnable(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstDigFltrEnable(string channel, int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrEnable(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstDigFltrEnable(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrEnable(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Timebase source for the first edge's filter, read with the sizing loop shared by every
		/// string getter here.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				error = Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Either restart code forces a fresh size query; a zero or negative code, or any
				// result on a sized pass, leaves the loop.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// The text from the final buffer is kept even when the status that follows leads to an
			// exception.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public virtual void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Sync enable is another int flag, read through ref after a zero placeholder.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigSyncEnable(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigSyncEnable(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstDigSyncEnable(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigSyncEnable(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Edge selection is returned as Edge1; the zero placeholder is valid as an enum literal
		/// regardless of the members defined.
		/// </summary>
		public virtual void GetCITwoEdgeSepFirstEdge(string channel, out Edge1 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstEdge(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepFirstEdge(string channel, Edge1 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstEdge(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepFirstEdge(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstEdge(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Second terminal name, read with the same two-pass sizing loop as the first.
		/// </summary>
		public virtual void GetCITwoEdgeSepSecondTerm(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				// On the first pass this is a zero-length query; only a positive answer to it
				// triggers a sized read.
				error = Native.DAQmxGetCITwoEdgeSepSecondTerm(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Restarting resets bufferSize to zero so the next Builder is a zero-size query
				// again.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// Assigned from the last Builder before the status check runs.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public virtual void SetCITwoEdgeSepSecondTerm(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondTerm(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondTerm(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondTerm(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Terminal configuration for the second edge, mirroring the first-edge getter.
		/// </summary>
		public virtual void GetCITwoEdgeSepSecondTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondTermCfg(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondTermCfg(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondTermCfg(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondTermCfg(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondLogicLvlBehavior(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondLogicLvlBehavior(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondLogicLvlBehavior(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Second-edge filter enable, exchanged as an int in both directions.
		/// </summary>
		public virtual void GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrEnable(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrEnable(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondDigFltrEnable(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrEnable(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Second-edge timebase source, using the sizing loop shared by the other string getters in
		/// this file.
		/// </summary>
		public virtual void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				error = Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// As in the other loops, these two codes restart sizing and any other outcome
				// beyond a positive query answer breaks out.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// Text from the final pass, set before ThrowOnError sees the status.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		public virtual void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			byte[] nativeData = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, nativeChannel, nativeData), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, nativeChannel), logger);
		}

		public virtual void GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigSyncEnable(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigSyncEnable(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondDigSyncEnable(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigSyncEnable(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Edge selection for the second edge, returned as Edge1 through ref.
		/// </summary>
		public virtual void GetCITwoEdgeSepSecondEdge(string channel, out Edge1 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondEdge(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCITwoEdgeSepSecondEdge(string channel, Edge1 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondEdge(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCITwoEdgeSepSecondEdge(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondEdge(handle, nativeChannel), logger);
		}
		#endregion
		#region CISemiPeriod
		/// <summary>
		/// Semi-period units use the same TimeUnits3 type and ref pattern as the two-edge
		/// separation units.
		/// </summary>
		public virtual void GetCISemiPeriodUnits(string channel, out TimeUnits3 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCISemiPeriodUnits(handle, nativeChannel, ref data), logger);
		}

		public virtual void SetCISemiPeriodUnits(string channel, TimeUnits3 data)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCISemiPeriodUnits(handle, nativeChannel, data), logger);
		}

		public virtual void ResetCISemiPeriodUnits(string channel)
		{
			byte[] nativeChannel = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCISemiPeriodUnits(handle, nativeChannel), logger);
		}

		/// <summary>
		/// Semi-period terminal name, read with the same two-pass loop: size query first, then a
		/// read into a Builder of that size.
		/// </summary>
		public virtual void GetCISemiPeriodTerm(string channel, out string data)
		{
			int error;
			byte[] nativeChannel = Utf8.ConvertString(channel);
			int bufferSize = 0;
			Utf8.Builder buffer;
			while (true)
			{
				buffer = new Utf8.Builder(bufferSize);

				// The length argument is cast from bufferSize, which holds either zero or the
				// positive size reported by the previous pass.
				error = Native.DAQmxGetCISemiPeriodTerm(handle, nativeChannel, buffer.Bytes, (uint)bufferSize);

				// Either restart code sets the size back to zero for another query; other results
				// end the loop as in every string getter here.
				if (error == -200234 || error == 200026)
					bufferSize = 0;
				else if (0 < error && bufferSize == 0)
					bufferSize = error;
				else
					break;
			}
			// The out value comes from the last Builder and is assigned before any exception from
			// the status check.
			data = buffer.ToString();
			DaqException.ThrowOnError(error, logger);
		}
		#endregion
		#endregion
	}
}
