/*
 * Wraps the native DAQmx property calls for the reference, advance, handshake and pause triggers
 * of one task. Every method passes the task's shared handle and sends the returned status code
 * through DaqException.ThrowOnError with the shared logger. Scalar and enum properties use a
 * get/set/reset trio that passes the value straight through; each getter zero-initialises its out
 * value so it can be passed by ref. String and array getters instead run a two-pass loop: a call
 * with an empty buffer returns the needed size as a positive code, and a second call fills a
 * buffer of that size. String setters encode text with Utf8.ConvertString before the native call.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Two-pass string read. bytesNeeded starts at 0, so the first native call only asks for
		/// the size, and its positive return gives the buffer length for the second call. Example:
		/// a first call returning 24 allocates a 24-byte builder, and a second call returning 0
		/// ends the loop with the text filled in.
		/// </summary>
		public void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder digFltrTimebaseSrc;
			for (; ; )
			{
				// A fresh builder is made on every pass so that its Bytes buffer always matches
				// the length passed beside it; with 0 the native side gets an empty buffer and a
				// length of 0.
				digFltrTimebaseSrc = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, digFltrTimebaseSrc.Bytes, (uint)bytesNeeded);
				// Either of these two codes restarts the size query from zero instead of ending
				// the loop, and the loop keeps restarting for as long as one of them comes back.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				// Zero or any negative code ends the loop; a negative code is left for
				// ThrowOnError to raise after the string has been taken from the builder.
				if (0 >= errorCode)
				{
					break;
				}
				// A positive code after a sized call is not used as a new size. The loop stops and
				// that code goes to ThrowOnError, so a positive return only sets the size on a
				// zero-length pass.
				if (bytesNeeded != 0)
				{
					break;
				}
				// The positive return is the number of bytes the native side needs, used as the
				// buffer length on the next pass.
				bytesNeeded = errorCode;
			}
			// The text is read from the builder before the error check, so data is assigned on
			// every path that reaches ThrowOnError, including failing ones.
			data = digFltrTimebaseSrc.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string data)
		{
			// The managed string is encoded by Utf8.ConvertString first; the native call then
			// receives the encoded value, and its status is raised through ThrowOnError.
			var digFltrTimebaseSrc = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, digFltrTimebaseSrc), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
		{
			// Only the handle is passed, because a reset takes no value; its status is checked
			// exactly as in the getter and setter.
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
		}
		public void SetAnlgEdgeRefTrigSrc(string data)
		{
			// Same encode-then-call pattern as SetAnlgEdgeRefTrigDigFltrTimebaseSrc, applied to
			// the source property.
			var source = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSrc(handle, source), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSrc(handle), logger);
		}
		public void GetAnlgEdgeRefTrigSlope(out Slope1 data)
		{
			// The out value is set to default first because it must be definitely assigned before
			// being passed by ref; the native call overwrites it when it succeeds.
			data = default(Slope1);
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigSlope(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigSlope(Slope1 data)
		{
			// The enum value goes to the native call unchanged; no range check is done here, so an
			// out-of-range value is left for the native side to reject through its status code.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSlope(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigSlope()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSlope(handle), logger);
		}
		public void GetAnlgEdgeRefTrigLvl(out double data)
		{
			data = default(double);
			// The level is read as a raw double with no unit conversion or validation in this
			// wrapper.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigLvl(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigLvl(double data)
		{
			// Any rejection of the level comes back only as a native status code, which
			// ThrowOnError turns into an exception.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigLvl(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigLvl()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigLvl(handle), logger);
		}
		public void GetAnlgEdgeRefTrigHyst(out double data)
		{
			data = default(double);
			// Same default-then-ref read as GetAnlgEdgeRefTrigLvl, for the hysteresis value.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigHyst(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigHyst(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigHyst(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigHyst()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigHyst(handle), logger);
		}
		public void GetAnlgEdgeRefTrigCoupling(out Coupling2 data)
		{
			data = default(Coupling2);
			// Same default-then-ref read as the slope getter, with the Coupling2 enum.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigCoupling(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigCoupling(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigCoupling(handle), logger);
		}
		public void GetAnlgEdgeRefTrigDigFltrEnable(out int data)
		{
			data = default(int);
			// The flag is exposed as a raw int; no conversion to bool happens in this wrapper.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrEnable(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigDigFltrEnable(int data)
		{
			// The int is forwarded as given, so any non-zero value reaches the native call
			// unchanged.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrEnable(handle), logger);
		}
		public void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data)
		{
			data = default(double);
			// The pulse width is passed through as a plain double, read by ref like the other
			// scalar getters.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
		}
		public void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data)
		{
			data = default(double);
			// Same scalar read pattern, for the filter timebase rate.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseRate(handle), logger);
		}
		public void GetAnlgEdgeRefTrigDigSyncEnable(out int data)
		{
			data = default(int);
			// Same raw-int flag read as GetAnlgEdgeRefTrigDigFltrEnable.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigSyncEnable(handle, ref data), logger);
		}
		public void SetAnlgEdgeRefTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigSyncEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgEdgeRefTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigSyncEnable(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read as GetAnlgEdgeRefTrigDigFltrTimebaseSrc, applied to
		/// DAQmxGetAnlgMultiEdgeRefTrigSrcs.
		/// </summary>
		public void GetAnlgMultiEdgeRefTrigSrcs(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder triggerSources;
			for (; ; )
			{
				triggerSources = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetAnlgMultiEdgeRefTrigSrcs(handle, triggerSources.Bytes, (uint)bytesNeeded);
				// The same two codes restart the query from a zero-length buffer.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Taken before the error check, as in the other string getters.
			data = triggerSources.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgMultiEdgeRefTrigSrcs(string data)
		{
			// The whole string is encoded once and passed as one value; the wrapper does no
			// splitting.
			var triggerSources = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSrcs(handle, triggerSources), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgMultiEdgeRefTrigSrcs()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSrcs(handle), logger);
		}
		/// <summary>
		/// Two-pass array read. size starts at 0, so the first call passes an empty array and gets
		/// the element count back as a positive code; the second call fills an array of exactly
		/// that many elements. Example: a first return of 3 allocates a three-element Slope1 array,
		/// and a second return of 0 ends the loop.
		/// </summary>
		public void GetAnlgMultiEdgeRefTrigSlopes(out Slope1[] data)
		{
			uint size = 0;
			int errorCode;
			for (; ; )
			{
				// A new array is allocated on every pass so that its length always equals the size
				// argument given with it.
				data = new Slope1[size];
				errorCode = Native.DAQmxGetAnlgMultiEdgeRefTrigSlopes(handle, data, size);
				// Only this one code restarts the loop here; 200026, which the string getters also
				// retry on, is treated like any other positive code.
				if (errorCode == -200234)
				{
					// The assertion fails when this code arrives after a sized call; in both cases
					// size is reset and the query starts again from zero.
					System.Diagnostics.Trace.Assert(size == 0, "This entry point is not properly following the C APIs contract");
					size = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				// A positive code on the sized pass ends the loop and goes to ThrowOnError instead
				// of causing another resize.
				if (size != 0)
				{
					break;
				}
				// The cast to uint keeps the value because this line is only reached with a
				// positive code.
				size = (uint)errorCode;
			}
			// data already holds the array from the last pass, so the out parameter is assigned
			// before any exception is thrown.
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgMultiEdgeRefTrigSlopes(Slope1[] data)
		{
			// data.Length supplies the element count, so a null array throws
			// NullReferenceException before the native call is made.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSlopes(handle, data, (uint)data.Length), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgMultiEdgeRefTrigSlopes()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSlopes(handle), logger);
		}
		/// <summary>
		/// Same two-pass array read as GetAnlgMultiEdgeRefTrigSlopes, with double elements.
		/// </summary>
		public void GetAnlgMultiEdgeRefTrigLvls(out double[] data)
		{
			uint size = 0;
			int errorCode;
			for (; ; )
			{
				data = new double[size];
				errorCode = Native.DAQmxGetAnlgMultiEdgeRefTrigLvls(handle, data, size);
				if (errorCode == -200234)
				{
					// Same single-code restart and assertion as in the slopes getter.
					System.Diagnostics.Trace.Assert(size == 0, "This entry point is not properly following the C APIs contract");
					size = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (size != 0)
				{
					break;
				}
				size = (uint)errorCode;
			}
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgMultiEdgeRefTrigLvls(double[] data)
		{
			// The element count comes from the array itself; a null array fails before reaching
			// the native call.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigLvls(handle, data, (uint)data.Length), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgMultiEdgeRefTrigLvls()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigLvls(handle), logger);
		}
		/// <summary>
		/// Same two-pass array read, again with double elements.
		/// </summary>
		public void GetAnlgMultiEdgeRefTrigHysts(out double[] data)
		{
			uint size = 0;
			int errorCode;
			for (; ; )
			{
				data = new double[size];
				errorCode = Native.DAQmxGetAnlgMultiEdgeRefTrigHysts(handle, data, size);
				if (errorCode == -200234)
				{
					// Reset to zero so the next pass asks only for the element count.
					System.Diagnostics.Trace.Assert(size == 0, "This entry point is not properly following the C APIs contract");
					size = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (size != 0)
				{
					break;
				}
				size = (uint)errorCode;
			}
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgMultiEdgeRefTrigHysts(double[] data)
		{
			// Same length-from-array call as the other array setters.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigHysts(handle, data, (uint)data.Length), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgMultiEdgeRefTrigHysts()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigHysts(handle), logger);
		}
		/// <summary>
		/// Same two-pass array read, with Coupling2 elements.
		/// </summary>
		public void GetAnlgMultiEdgeRefTrigCouplings(out Coupling2[] data)
		{
			uint size = 0;
			int errorCode;
			for (; ; )
			{
				data = new Coupling2[size];
				errorCode = Native.DAQmxGetAnlgMultiEdgeRefTrigCouplings(handle, data, size);
				if (errorCode == -200234)
				{
					// Same assertion and restart as the other array getters.
					System.Diagnostics.Trace.Assert(size == 0, "This entry point is not properly following the C APIs contract");
					size = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (size != 0)
				{
					break;
				}
				size = (uint)errorCode;
			}
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgMultiEdgeRefTrigCouplings(Coupling2[] data)
		{
			// The enum array is passed whole together with its length.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigCouplings(handle, data, (uint)data.Length), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgMultiEdgeRefTrigCouplings()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigCouplings(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read as the edge-trigger source getters, for the window trigger
		/// source.
		/// </summary>
		public void GetAnlgWinRefTrigSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder triggerSource;
			for (; ; )
			{
				triggerSource = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetAnlgWinRefTrigSrc(handle, triggerSource.Bytes, (uint)bytesNeeded);
				// Restarts from a zero-length buffer on either code, as in the other string
				// getters.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Assigned before the error check so that the out parameter is always set.
			data = triggerSource.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgWinRefTrigSrc(string data)
		{
			// Encoded by Utf8.ConvertString and then passed to the native setter.
			var triggerSource = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigSrc(handle, triggerSource), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigSrc(handle), logger);
		}
		public void GetAnlgWinRefTrigWhen(out WindowTriggerCondition1 data)
		{
			data = default(WindowTriggerCondition1);
			// Same default-then-ref enum read, with WindowTriggerCondition1.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigWhen(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigWhen(WindowTriggerCondition1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigWhen(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigWhen(handle), logger);
		}
		public void GetAnlgWinRefTrigTop(out double data)
		{
			data = default(double);
			// Reads the top of the window as a raw double; this wrapper does not compare it with
			// the bottom value.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigTop(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigTop(double data)
		{
			// No ordering between top and bottom is enforced in this wrapper; any conflict shows
			// up only as a native status code.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigTop(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigTop()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigTop(handle), logger);
		}
		public void GetAnlgWinRefTrigBtm(out double data)
		{
			data = default(double);
			// Same scalar read as GetAnlgWinRefTrigTop, for the bottom value.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigBtm(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigBtm(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigBtm(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigBtm()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigBtm(handle), logger);
		}
		public void GetAnlgWinRefTrigCoupling(out Coupling2 data)
		{
			data = default(Coupling2);
			// Same Coupling2 read as the edge-trigger coupling getter.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigCoupling(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigCoupling(Coupling2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigCoupling(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigCoupling()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigCoupling(handle), logger);
		}
		public void GetAnlgWinRefTrigDigFltrEnable(out int data)
		{
			data = default(int);
			// Raw int flag, read by ref without conversion.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrEnable(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrEnable(handle), logger);
		}
		public void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
		{
			data = default(double);
			// Plain double read, same pattern as the edge-trigger pulse width.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigDigFltrMinPulseWidth(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrMinPulseWidth(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigDigFltrMinPulseWidth()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrMinPulseWidth(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read, for the window trigger's filter timebase source.
		/// </summary>
		public void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder digFltrTimebaseSrc;
			for (; ; )
			{
				digFltrTimebaseSrc = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseSrc(handle, digFltrTimebaseSrc.Bytes, (uint)bytesNeeded);
				// Either code restarts the size query.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Assigned before ThrowOnError, as in the other string getters.
			data = digFltrTimebaseSrc.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgWinRefTrigDigFltrTimebaseSrc(string data)
		{
			// Encode-then-call, same as the edge-trigger version.
			var digFltrTimebaseSrc = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseSrc(handle, digFltrTimebaseSrc), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigDigFltrTimebaseSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseSrc(handle), logger);
		}
		public void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
		{
			data = default(double);
			// Same scalar read pattern, for the window trigger's timebase rate.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseRate(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigDigFltrTimebaseRate(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseRate(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigDigFltrTimebaseRate()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseRate(handle), logger);
		}
		public void GetAnlgWinRefTrigDigSyncEnable(out int data)
		{
			data = default(int);
			// Raw int flag read.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigSyncEnable(handle, ref data), logger);
		}
		public void SetAnlgWinRefTrigDigSyncEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigSyncEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgWinRefTrigDigSyncEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigSyncEnable(handle), logger);
		}
		public void GetRefTrigAutoTrigEnable(out int data)
		{
			data = default(int);
			// The enable flag is read into a zeroed int that the native call fills.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTrigEnable(handle, ref data), logger);
		}
		public void SetRefTrigAutoTrigEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigAutoTrigEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigAutoTrigEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigAutoTrigEnable(handle), logger);
		}
		public void GetRefTrigAutoTriggered(out int data)
		{
			data = default(int);
			// Reads a value the task reports; in this class it is read through a getter only.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTriggered(handle, ref data), logger);
		}
		public void GetRefTrigTimestampEnable(out int data)
		{
			data = default(int);
			// Same raw-int flag read as the other enable getters.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampEnable(handle, ref data), logger);
		}
		public void SetRefTrigTimestampEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigTimestampEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampEnable(handle), logger);
		}
		public void GetRefTrigTimestampTimescale(out Timescale2 data)
		{
			data = default(Timescale2);
			// Same default-then-ref enum read, with Timescale2.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampTimescale(handle, ref data), logger);
		}
		public void SetRefTrigTimestampTimescale(Timescale2 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampTimescale(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigTimestampTimescale()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampTimescale(handle), logger);
		}
		public void GetRefTrigTimestampVal(out DateTime data)
		{
			// The native call fills val through an out parameter rather than a ref, so it needs no
			// default first.
			var errorCode = Native.DAQmxGetRefTrigTimestampVal(handle, out var val);
			// DaqTypeConversion.CVITimeToDateTime turns the native value into a DateTime before
			// the status is checked, so the conversion runs even when the call has failed.
			data = DaqTypeConversion.CVITimeToDateTime(val);
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void GetRefTrigDelay(out double data)
		{
			data = default(double);
			// The delay is read as a raw double without any unit handling in this wrapper.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigDelay(handle, ref data), logger);
		}
		public void SetRefTrigDelay(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigDelay(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigDelay()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigDelay(handle), logger);
		}
		public void GetRefTrigRetriggerable(out int data)
		{
			data = default(int);
			// Raw int flag, read by ref.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerable(handle, ref data), logger);
		}
		public void SetRefTrigRetriggerable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigRetriggerable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerable(handle), logger);
		}
		public void GetRefTrigTrigWin(out double data)
		{
			data = default(double);
			// Plain double read for the trigger window.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigTrigWin(handle, ref data), logger);
		}
		public void SetRefTrigTrigWin(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigTrigWin(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigTrigWin()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigTrigWin(handle), logger);
		}
		public void GetRefTrigRetriggerWin(out double data)
		{
			data = default(double);
			// Same scalar read, for the retrigger window.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerWin(handle, ref data), logger);
		}
		public void SetRefTrigRetriggerWin(double data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerWin(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigRetriggerWin()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigRetriggerWin(handle), logger);
		}
		public void GetRefTrigMaxNumTrigsToDetect(out uint data)
		{
			data = default(uint);
			// The count is read as a uint, so it cannot come back negative through this wrapper.
			DaqException.ThrowOnError(Native.DAQmxGetRefTrigMaxNumTrigsToDetect(handle, ref data), logger);
		}
		public void SetRefTrigMaxNumTrigsToDetect(uint data)
		{
			// The uint is forwarded unchanged; a value of zero is passed through like any other.
			DaqException.ThrowOnError(Native.DAQmxSetRefTrigMaxNumTrigsToDetect(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetRefTrigMaxNumTrigsToDetect()
		{
			DaqException.ThrowOnError(Native.DAQmxResetRefTrigMaxNumTrigsToDetect(handle), logger);
		}
		public void GetAdvTrigType(out TriggerType5 data)
		{
			data = default(TriggerType5);
			// Same default-then-ref enum read, with TriggerType5.
			DaqException.ThrowOnError(Native.DAQmxGetAdvTrigType(handle, ref data), logger);
		}
		public void SetAdvTrigType(TriggerType5 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAdvTrigType(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAdvTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAdvTrigType(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read, for the digital-edge advance trigger source.
		/// </summary>
		public void GetDigEdgeAdvTrigSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder digEdgeAdvTrigSrc;
			for (; ; )
			{
				digEdgeAdvTrigSrc = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetDigEdgeAdvTrigSrc(handle, digEdgeAdvTrigSrc.Bytes, (uint)bytesNeeded);
				// Either code restarts the query from a zero-length buffer.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Taken before the error check so that data is always assigned.
			data = digEdgeAdvTrigSrc.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetDigEdgeAdvTrigSrc(string data)
		{
			// Encoded first, then passed to the native setter.
			var digEdgeAdvTrigSrc = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigSrc(handle, digEdgeAdvTrigSrc), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetDigEdgeAdvTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigSrc(handle), logger);
		}
		public void GetDigEdgeAdvTrigEdge(out Edge1 data)
		{
			data = default(Edge1);
			// Same enum read pattern, with Edge1.
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigEdge(handle, ref data), logger);
		}
		public void SetDigEdgeAdvTrigEdge(Edge1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigEdge(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetDigEdgeAdvTrigEdge()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigEdge(handle), logger);
		}
		public void GetDigEdgeAdvTrigDigFltrEnable(out int data)
		{
			data = default(int);
			// Raw int flag read.
			DaqException.ThrowOnError(Native.DAQmxGetDigEdgeAdvTrigDigFltrEnable(handle, ref data), logger);
		}
		public void SetDigEdgeAdvTrigDigFltrEnable(int data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetDigEdgeAdvTrigDigFltrEnable(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetDigEdgeAdvTrigDigFltrEnable()
		{
			DaqException.ThrowOnError(Native.DAQmxResetDigEdgeAdvTrigDigFltrEnable(handle), logger);
		}
		public void GetHshkTrigType(out TriggerType9 data)
		{
			data = default(TriggerType9);
			// Same enum read pattern, with TriggerType9.
			DaqException.ThrowOnError(Native.DAQmxGetHshkTrigType(handle, ref data), logger);
		}
		public void SetHshkTrigType(TriggerType9 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetHshkTrigType(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetHshkTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetHshkTrigType(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read, for the interlocked handshake trigger source.
		/// </summary>
		public void GetInterlockedHshkTrigSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder interlockedHshkTrigSrc;
			for (; ; )
			{
				interlockedHshkTrigSrc = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetInterlockedHshkTrigSrc(handle, interlockedHshkTrigSrc.Bytes, (uint)bytesNeeded);
				// Same restart on either code as the other string getters.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Assigned before ThrowOnError.
			data = interlockedHshkTrigSrc.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetInterlockedHshkTrigSrc(string data)
		{
			// Encode-then-call, as in the other string setters.
			var interlockedHshkTrigSrc = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigSrc(handle, interlockedHshkTrigSrc), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetInterlockedHshkTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigSrc(handle), logger);
		}
		public void GetInterlockedHshkTrigAssertedLvl(out Level1 data)
		{
			data = default(Level1);
			// Same default-then-ref enum read, with Level1.
			DaqException.ThrowOnError(Native.DAQmxGetInterlockedHshkTrigAssertedLvl(handle, ref data), logger);
		}
		public void SetInterlockedHshkTrigAssertedLvl(Level1 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetInterlockedHshkTrigAssertedLvl(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetInterlockedHshkTrigAssertedLvl()
		{
			DaqException.ThrowOnError(Native.DAQmxResetInterlockedHshkTrigAssertedLvl(handle), logger);
		}
		public void GetPauseTrigType(out TriggerType6 data)
		{
			data = default(TriggerType6);
			// Same enum read pattern, with TriggerType6.
			DaqException.ThrowOnError(Native.DAQmxGetPauseTrigType(handle, ref data), logger);
		}
		public void SetPauseTrigType(TriggerType6 data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetPauseTrigType(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetPauseTrigType()
		{
			DaqException.ThrowOnError(Native.DAQmxResetPauseTrigType(handle), logger);
		}
		/// <summary>
		/// Same two-pass string read; in this class the terminal is read through a getter only.
		/// </summary>
		public void GetPauseTrigTerm(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder digitilPauseTrigTerm;
			for (; ; )
			{
				digitilPauseTrigTerm = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetPauseTrigTerm(handle, digitilPauseTrigTerm.Bytes, (uint)bytesNeeded);
				// Either code restarts the size query.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Taken before the error check so that the out parameter is always set.
			data = digitilPauseTrigTerm.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		/// <summary>
		/// Same two-pass string read, for the analog level pause trigger source.
		/// </summary>
		public void GetAnlgLvlPauseTrigSrc(out string data)
		{
			int bytesNeeded = 0;
			int errorCode;
			Utf8.Builder source;
			for (; ; )
			{
				source = new Utf8.Builder(bytesNeeded);
				errorCode = Native.DAQmxGetAnlgLvlPauseTrigSrc(handle, source.Bytes, (uint)bytesNeeded);
				// Restarts from zero on either code.
				if (errorCode == -200234 || errorCode == 200026)
				{
					bytesNeeded = 0;
					continue;
				}
				if (0 >= errorCode)
				{
					break;
				}
				if (bytesNeeded != 0)
				{
					break;
				}
				bytesNeeded = errorCode;
			}
			// Assigned before ThrowOnError, as in every string getter here.
			data = source.ToString();
			DaqException.ThrowOnError(errorCode, logger);
		}
		public void SetAnlgLvlPauseTrigSrc(string data)
		{
			// Encoded by Utf8.ConvertString, then passed to the native setter.
			var source = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigSrc(handle, source), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgLvlPauseTrigSrc()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigSrc(handle), logger);
		}
		public void GetAnlgLvlPauseTrigWhen(out ActiveLevel data)
		{
			data = default(ActiveLevel);
			// Same default-then-ref enum read, with ActiveLevel.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigWhen(handle, ref data), logger);
		}
		public void SetAnlgLvlPauseTrigWhen(ActiveLevel data)
		{
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigWhen(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgLvlPauseTrigWhen()
		{
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigWhen(handle), logger);
		}
		public void GetAnlgLvlPauseTrigLvl(out double data)
		{
			data = default(double);
			// Plain double read for the pause trigger level.
			DaqException.ThrowOnError(Native.DAQmxGetAnlgLvlPauseTrigLvl(handle, ref data), logger);
		}
		public void SetAnlgLvlPauseTrigLvl(double data)
		{
			// The level is forwarded unchanged; validation is left to the native call's status
			// code.
			DaqException.ThrowOnError(Native.DAQmxSetAnlgLvlPauseTrigLvl(handle, data), logger);
		}
		/// <summary>
		/// Resets the entity to its default value or behavior.
		/// </summary>
		public void ResetAnlgLvlPauseTrigLvl()
		{
			// Takes only the handle, like every reset here, and raises any failing status through
			// ThrowOnError.
			DaqException.ThrowOnError(Native.DAQmxResetAnlgLvlPauseTrigLvl(handle), logger);
		}
	}
}
