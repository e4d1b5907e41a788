/*
 * Exposes a task's timing, synchronization-pulse and start-trigger properties as get, set and
 * reset methods over a native library, and sends every native status code to
 * DaqException.ThrowOnError with the class's logger. Scalar and enum getters zero their output
 * before passing it by reference, while the DateTime getters receive a CVITime through out and
 * convert it with DaqTypeConversion. String and array getters first call with an empty buffer to
 * learn a size, then allocate that size and call again, and restart the size query when certain
 * codes come back. Setters and resets pass their values straight to the native call. All methods
 * share the handle and logger fields and keep no other state between calls.
 */
using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// The output is seeded with the enum's zero value because a ref argument must be
		/// definitely assigned in C#. The cast compiles for any enum type even if no member has the
		/// value zero, and the native call writes over it.
		/// </summary>
		public void GetSyncPulseTimeTimescale(out Timescale2 data)
		{
			data = (Timescale2)0;
			// ThrowOnError sees the status only after the native call has returned, so whatever
			// the call wrote into data is already in place when the status is checked.
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseTimeTimescale(handle, ref data), logger);
		}

		/// <summary>
		/// This layer does no range or value checking of its own. A rejected value shows up only as
		/// the native status handed to ThrowOnError.
		/// </summary>
		public void SetSyncPulseTimeTimescale(Timescale2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeTimescale(handle, data), logger);
		}

		/// <summary>
		/// Only the handle is passed, and the native call decides the restored value. Nothing is
		/// cached on this side, so a getter called afterwards reads the value fresh from the task.
		/// </summary>
		public void ResetSyncPulseTimeTimescale()
		{
			DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeTimescale(handle), logger);
		}

		/// <summary>
		/// Only a getter exists for this property in this file, unlike the timescale group above,
		/// which has get, set and reset.
		/// </summary>
		public void GetSyncPulseSyncTime(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetSyncPulseSyncTime(handle, ref data), logger);
		}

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
		/// This is also read-only here. The reset delay below has the full get, set and reset trio,
		/// so these two neighbouring properties should not be treated as a pair.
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
		/// Reads the terminal name with a size-then-fill exchange: a call with an empty buffer
		/// learns the length, and a second call fills a builder of that length.
		/// </summary>
		public void GetSyncPulseTerm(out string data)
		{
			// The loop depends on scratchLength starting at zero. With a nonzero start, a positive reply
			// would be read as a finished read instead of a size request.
			int scratchLength = 0;
			int error;
			while (true)
			{
				// A new builder is created on every pass, sized by the current scratchLength. A
				// restart therefore never reuses a buffer that was built for an earlier reply.
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				// The length is cast to uint. scratchLength only ever holds zero or a positive
				// reply, so the cast never sees a negative value.
				error = Native.DAQmxGetSyncPulseTerm(handle, builder.Bytes, (uint)scratchLength);
				// Either of these two codes sends the loop back to the size query with
				// scratchLength reset to zero. The loop has no retry cap, so it keeps going until
				// the native call returns some other code.
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				// A positive return while scratchLength is zero is the byte count to allocate. For example,
				// a reply of 12 makes the next pass build a 12-byte builder and call again with
				// 12.
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				// This is reached on zero, on any negative code other than the one above, and on a
				// positive code once scratchLength is nonzero. The string is built from the builder in all
				// of these cases, including a failing call, before the status is checked.
				data = builder.ToString();
				break;
			}
			// The status is checked after the loop. A nonzero code that ended the loop therefore
			// still reaches ThrowOnError, after data has already been assigned.
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The interval is an unsigned 32-bit value in both directions, and the zero seed only
		/// satisfies the ref requirement.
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
		/// This uses the same zero-seed-then-ref pattern as the interval getter, again with a uint.
		/// Getter, setter and reset below all go through the same handle.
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
		/// The enable flag travels as a plain int in both directions. This layer does not map it to
		/// bool or restrict it to particular values.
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
		/// The native call fills a CVITime through out, so no seed is needed. The conversion runs
		/// before the status check, so data is set from whatever the call left in cviTime, even
		/// when the status reports a failure.
		/// </summary>
		public void GetFirstSampTimestampVal(out DateTime data)
		{
			CVITime cviTime;
			int error = Native.DAQmxGetFirstSampTimestampVal(handle, out cviTime);
			data = DaqTypeConversion.CVITimeToDateTime(cviTime);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// This follows the same order as the timestamp getter above: convert first, then let
		/// ThrowOnError act on the status.
		/// </summary>
		public void GetFirstSampClkWhen(out DateTime data)
		{
			CVITime cviTime;
			int error = Native.DAQmxGetFirstSampClkWhen(handle, out cviTime);
			data = DaqTypeConversion.CVITimeToDateTime(cviTime);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The DateTime is converted to a CVITime entirely before the native call, so the task only
		/// ever receives the converted value.
		/// </summary>
		public void SetFirstSampClkWhen(DateTime data)
		{
			CVITime cviTime = DaqTypeConversion.DateTimeToCVITime(data);
			DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkWhen(handle, cviTime), logger);
		}

		public void ResetFirstSampClkWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkWhen(handle), logger);
		}

		/// <summary>
		/// This timescale is separate from the sync-pulse and timestamp timescales above. Each has
		/// its own native get, set and reset, and changing one does not touch the others on this
		/// side.
		/// </summary>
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
		/// The trigger type is read into a TriggerType10 seeded with the enum's zero value. The
		/// type is chosen by value only, with no check here that the related source or level
		/// properties are set.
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
		/// This uses the same size-then-fill read as GetSyncPulseTerm. For example, a first reply
		/// of 8 leads to an 8-byte builder and a second call with length 8, and a zero status from
		/// that call ends the loop.
		/// </summary>
		public void GetStartTrigTerm(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetStartTrigTerm(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				// A positive reply after a sized call does not loop again. It falls through to the
				// string conversion and is then handed to ThrowOnError.
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void GetDigEdgeStartTrigSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetDigEdgeStartTrigSrc(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Utf8.ConvertString turns the string into a byte array before the call. Unlike the array
		/// setters further down, no length is passed alongside the bytes.
		/// </summary>
		public void SetDigEdgeStartTrigSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigSrc(handle, dataArray), logger);
		}

		public void ResetDigEdgeStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// The edge is read into an Edge1 seeded with zero. This is unrelated to the analog Slope1
		/// properties further down, which use a different enum.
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
		/// The pulse width is a double with no unit conversion or bounds applied on this side.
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

		public void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetDigEdgeStartTrigDigFltrTimebaseSrc(handle, builder.Bytes, (uint)scratchLength);
				// These restart codes are repeated in each string getter in this file. A change to
				// the retry rule has to be made in every copy to keep the getters consistent.
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Like the other string setters, this sends only the converted byte array, so an empty
		/// string reaches the native call as whatever ConvertString produces for it.
		/// </summary>
		public void SetDigEdgeStartTrigDigFltrTimebaseSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrTimebaseSrc(handle, dataArray), logger);
		}

		public void ResetDigEdgeStartTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrTimebaseSrc(handle), logger);
		}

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
		/// This is a string property read with the same two-pass loop. The source and the pattern
		/// below are separate properties with separate native calls.
		/// </summary>
		public void GetDigPatternStartTrigSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetDigPatternStartTrigSrc(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void SetDigPatternStartTrigSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigSrc(handle, dataArray), logger);
		}

		public void ResetDigPatternStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigSrc(handle), logger);
		}

		public void GetDigPatternStartTrigPattern(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetDigPatternStartTrigPattern(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The pattern string is converted and sent as-is. Its format is not checked here, so any
		/// problem with it comes back only as a native status.
		/// </summary>
		public void SetDigPatternStartTrigPattern(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigPattern(handle, dataArray), logger);
		}

		public void ResetDigPatternStartTrigPattern()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigPattern(handle), logger);
		}

		/// <summary>
		/// The condition is an enum value seeded with zero for the ref call. It is independent of
		/// the pattern and source set above.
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

		public void GetAnlgEdgeStartTrigSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetAnlgEdgeStartTrigSrc(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void SetAnlgEdgeStartTrigSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigSrc(handle, dataArray), logger);
		}

		public void ResetAnlgEdgeStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// The single-edge slope uses Slope1, the same enum the multi-edge slope array uses below.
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
		/// The level is a plain double. No relation to the hysteresis value below is enforced on
		/// this side.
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
		/// The coupling is read into a Coupling2 seeded with zero. This is the same enum type used
		/// by the window trigger's coupling and the multi-edge coupling array.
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

		public void ResetAnlgEdgeStartTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigCoupling(handle), logger);
		}

		public void GetAnlgEdgeStartTrigDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrEnable(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrEnable(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrEnable(handle), logger);
		}

		public void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle), logger);
		}

		/// <summary>
		/// This is one more copy of the string-getter loop, identical apart from the native
		/// function it calls.
		/// </summary>
		public void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, dataArray), logger);
		}

		public void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle), logger);
		}

		public void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseRate(handle), logger);
		}

		public void GetAnlgEdgeStartTrigDigSyncEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigSyncEnable(handle, ref data), logger);
		}

		public void SetAnlgEdgeStartTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigSyncEnable(handle, data), logger);
		}

		public void ResetAnlgEdgeStartTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigSyncEnable(handle), logger);
		}

		/// <summary>
		/// The sources come back as a single string, not an array, so this uses the builder loop
		/// rather than the array-sizing loop used by the other multi-edge getters.
		/// </summary>
		public void GetAnlgMultiEdgeStartTrigSrcs(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetAnlgMultiEdgeStartTrigSrcs(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void SetAnlgMultiEdgeStartTrigSrcs(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSrcs(handle, dataArray), logger);
		}

		public void ResetAnlgMultiEdgeStartTrigSrcs()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSrcs(handle), logger);
		}

		/// <summary>
		/// This is the array form of the size-then-fill read: a zero-length array asks for the
		/// element count, and the next pass allocates that many Slope1 values and calls again.
		/// </summary>
		public void GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				// data is reassigned on every pass, so the out array on exit is the one passed to
				// the final call, even when that call returned an error.
				data = new Slope1[scratchLength];
				error = Native.DAQmxGetAnlgMultiEdgeStartTrigSlopes(handle, data, (uint)scratchLength);
				// Only this one code restarts the array getters. The string getters also restart
				// on a second code that is not checked here.
				if (error == -200234)
				{
					scratchLength = 0;
					continue;
				}
				// The loop stops on zero or a negative code, or on any reply once a sized call has
				// been made. For example, a first reply of 3 sets scratchLength to 3, the next
				// pass allocates three elements, and a return of 0 from that call breaks out.
				if (0 >= error || scratchLength != 0)
				{
					break;
				}
				// This is reached only when the reply is positive and scratchLength is still zero,
				// so the reply becomes the element count for the next allocation.
				scratchLength = error;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The count sent is data.Length, so the array's own length is the number of elements the
		/// native call receives. A null array throws NullReferenceException at data.Length before
		/// any native call is made.
		/// </summary>
		public void SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSlopes(handle, data, (uint)data.Length), logger);
		}

		public void ResetAnlgMultiEdgeStartTrigSlopes()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSlopes(handle), logger);
		}

		/// <summary>
		/// This is the same loop as the slopes getter, carrying doubles. An empty result leaves
		/// data as the zero-length array from the first pass.
		/// </summary>
		public void GetAnlgMultiEdgeStartTrigLvls(out double[] data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				data = new double[scratchLength];
				error = Native.DAQmxGetAnlgMultiEdgeStartTrigLvls(handle, data, (uint)scratchLength);
				if (error == -200234)
				{
					scratchLength = 0;
					continue;
				}
				if (0 >= error || scratchLength != 0)
				{
					break;
				}
				scratchLength = error;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The levels are sent with data.Length as the count. This layer does not check that the
		/// count matches the slopes, hysteresis or coupling arrays.
		/// </summary>
		public void SetAnlgMultiEdgeStartTrigLvls(double[] data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigLvls(handle, data, (uint)data.Length), logger);
		}

		public void ResetAnlgMultiEdgeStartTrigLvls()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigLvls(handle), logger);
		}

		public void GetAnlgMultiEdgeStartTrigHysts(out double[] data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				data = new double[scratchLength];
				error = Native.DAQmxGetAnlgMultiEdgeStartTrigHysts(handle, data, (uint)scratchLength);
				if (error == -200234)
				{
					scratchLength = 0;
					continue;
				}
				if (0 >= error || scratchLength != 0)
				{
					break;
				}
				scratchLength = error;
			}
			DaqException.ThrowOnError(error, logger);
		}

		public void SetAnlgMultiEdgeStartTrigHysts(double[] data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigHysts(handle, data, (uint)data.Length), logger);
		}

		public void ResetAnlgMultiEdgeStartTrigHysts()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigHysts(handle), logger);
		}

		/// <summary>
		/// new Coupling2[n] starts every element at the enum's zero value, and that array is what
		/// the native call receives to fill.
		/// </summary>
		public void GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				data = new Coupling2[scratchLength];
				error = Native.DAQmxGetAnlgMultiEdgeStartTrigCouplings(handle, data, (uint)scratchLength);
				if (error == -200234)
				{
					scratchLength = 0;
					continue;
				}
				if (0 >= error || scratchLength != 0)
				{
					break;
				}
				scratchLength = error;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// This is the same length-from-array rule as the other multi-edge setters.
		/// </summary>
		public void SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigCouplings(handle, data, (uint)data.Length), logger);
		}

		public void ResetAnlgMultiEdgeStartTrigCouplings()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigCouplings(handle), logger);
		}

		public void GetAnlgWinStartTrigSrc(out string data)
		{
			int scratchLength = 0;
			int error;
			while (true)
			{
				Utf8.Builder builder = new Utf8.Builder(scratchLength);
				error = Native.DAQmxGetAnlgWinStartTrigSrc(handle, builder.Bytes, (uint)scratchLength);
				if (error == -200234 || error == 200026)
				{
					scratchLength = 0;
					continue;
				}
				if (0 < error && scratchLength == 0)
				{
					scratchLength = error;
					continue;
				}
				data = builder.ToString();
				break;
			}
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// The window source setter converts its string the same way as the edge-trigger setters
		/// above.
		/// </summary>
		public void SetAnlgWinStartTrigSrc(string data)
		{
			byte[] dataArray = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigSrc(handle, dataArray), logger);
		}

		public void ResetAnlgWinStartTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigSrc(handle), logger);
		}

		/// <summary>
		/// The window condition is seeded with zero and read by reference, like the other enum
		/// getters.
		/// </summary>
		public void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data)
		{
			data = (WindowTriggerCondition1)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigWhen(handle, ref data), logger);
		}

		public void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigWhen(handle, data), logger);
		}

		public void ResetAnlgWinStartTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigWhen(handle), logger);
		}

		/// <summary>
		/// Top and bottom are read and written independently. This layer never checks that top is
		/// above bottom.
		/// </summary>
		public void GetAnlgWinStartTrigTop(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigTop(handle, ref data), logger);
		}

		public void SetAnlgWinStartTrigTop(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigTop(handle, data), logger);
		}

		public void ResetAnlgWinStartTrigTop()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigTop(handle), logger);
		}

		public void GetAnlgWinStartTrigBtm(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigBtm(handle, ref data), logger);
		}

		/// <summary>
		/// Setting the bottom sends the double straight through. Any ordering against the top value
		/// is left to the native status.
		/// </summary>
		public void SetAnlgWinStartTrigBtm(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigBtm(handle, data), logger);
		}

		public void ResetAnlgWinStartTrigBtm()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigBtm(handle), logger);
		}

		public void GetAnlgWinStartTrigCoupling(out Coupling2 data)
		{
			data = (Coupling2)0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigCoupling(handle, ref data), logger);
		}

		public void SetAnlgWinStartTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigCoupling(handle, data), logger);
		}

		public void ResetAnlgWinStartTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigCoupling(handle), logger);
		}

		public void GetAnlgWinStartTrigDigFltrEnable(out int data)
		{
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrEnable(handle, ref data), logger);
		}

		public void SetAnlgWinStartTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrEnable(handle, data), logger);
		}

		public void ResetAnlgWinStartTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrEnable(handle), logger);
		}

		/// <summary>
		/// The window trigger has its own digital-filter properties, separate from the analog-edge
		/// filter settings above, even though the methods have the same shape.
		/// </summary>
		public void GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data)
		{
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
		}

		public void SetAnlgWinStartTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrMinPulseWidth(handle, data), logger);
		}

		/// <summary>
		/// This reset takes only the handle, like every reset in this file, and its effect is
		/// reported only through the returned status.
		/// </summary>
		public void ResetAnlgWinStartTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrMinPulseWidth(handle), logger);
		}
	}
}
