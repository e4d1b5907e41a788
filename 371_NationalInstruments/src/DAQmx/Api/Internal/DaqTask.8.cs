/*
 * Exposes per-channel analog input and analog output properties of a task as Get, Set and Reset
 * methods, each forwarding to one native call. Every method first converts the channel name with
 * Utf8.ConvertString. It then passes the task's handle and the converted name to the native
 * function and hands the returned status code, together with the shared logger, to
 * DaqException.ThrowOnError. Scalar getters pre-initialize their out value and pass it by ref.
 * Array and string getters instead loop: they first ask the native side for a size using an empty
 * buffer, then call again with a buffer of that size.
 */
using System;
using System.Diagnostics;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Reads a variable-length array in two passes. The first pass sends a zero-length array
		/// with a size of 0, and a positive return is taken as the element count to allocate. For
		/// example, if the first call returns 4, bufferSize becomes 4 and the second call receives
		/// a four-element array to fill. On that second pass, any return other than -200234 ends
		/// the loop and goes to ThrowOnError.
		/// </summary>
		public void GetAIChanCalVerifRefVals(string channel, out double[] data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			// Starting at 0 makes the first native call a pure size query with an empty buffer.
			var bufferSize = 0;
			int error;
			do
			{
				// A new array is allocated on every pass. After the loop, the out parameter
				// therefore holds exactly the array that was handed to the last native call.
				data = new double[bufferSize];
				error = Native.DAQmxGetAIChanCalVerifRefVals(handle, utf8Channel, data, (UInt32)bufferSize);
				// This status restarts the query from size 0. Trace.Assert reports a failure only
				// when the status came back from a sized call (bufferSize not 0). Either way,
				// bufferSize is set to 0 and the size query runs again.
				if (error == -200234)
				{
					Trace.Assert(bufferSize == 0, "This entry point is not properly following the C APIs contract");
					bufferSize = 0;
					continue;
				}
				else if (error > 0 && bufferSize == 0)
				{
					// A positive return is treated as a size only on the query pass. A positive
					// value after a sized call does not match this branch and falls through to
					// break and then to ThrowOnError.
					bufferSize = error;
					continue;
				}
				break;
			} while (true);
			// Only the status from the call that ended the loop is checked here. Codes that caused
			// a retry never reach ThrowOnError.
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Passes the whole array with its Length as the element count, so data must not be null.
		/// Arguments are evaluated left to right, so a null array throws NullReferenceException at
		/// data.Length before the native setter is called.
		/// </summary>
		public void SetAIChanCalVerifRefVals(string channel, double[] data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIChanCalVerifRefVals(handle, utf8Channel, data, (UInt32)data.Length), logger);
		}

		/// <summary>
		/// Takes only the channel and passes no value. Like the getters and setters, it reports
		/// failure only through the native status handed to ThrowOnError.
		/// </summary>
		public void ResetAIChanCalVerifRefVals(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIChanCalVerifRefVals(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Uses the same two-pass size loop as GetAIChanCalVerifRefVals, here around
		/// DAQmxGetAIChanCalVerifAcqVals. The -200234 retry and the positive-count rule are
		/// identical, so a change to the loop's handling of either should be made in each copy,
		/// including GetAIDevScalingCoeff.
		/// </summary>
		public void GetAIChanCalVerifAcqVals(string channel, out double[] data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			var bufferSize = 0;
			int error;
			do
			{
				data = new double[bufferSize];
				error = Native.DAQmxGetAIChanCalVerifAcqVals(handle, utf8Channel, data, (UInt32)bufferSize);
				// As in the first array getter, this status resets bufferSize to 0 and repeats the
				// size query. The assert fires only if the status followed a call made with a
				// nonzero size.
				if (error == -200234)
				{
					Trace.Assert(bufferSize == 0, "This entry point is not properly following the C APIs contract");
					bufferSize = 0;
					continue;
				}
				else if (error > 0 && bufferSize == 0)
				{
					// The count returned by the query pass becomes the array length for the next
					// pass. For example, a return of 3 allocates a three-element array and passes
					// 3 as its size.
					bufferSize = error;
					continue;
				}
				break;
			} while (true);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// As with the other array setter, data.Length is the count sent to the native call, so a
		/// null array throws before anything is sent.
		/// </summary>
		public void SetAIChanCalVerifAcqVals(string channel, double[] data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIChanCalVerifAcqVals(handle, utf8Channel, data, (UInt32)data.Length), logger);
		}

		public void ResetAIChanCalVerifAcqVals(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIChanCalVerifAcqVals(handle, utf8Channel), logger);
		}

		/// <summary>
		/// data is set to default before the call because a ref argument must be definitely
		/// assigned. If the native call writes nothing, the caller receives 0.0.
		/// </summary>
		public void GetAIRngHigh(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIRngHigh(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// This method does no range checking. The value is forwarded unchanged, and the native
		/// status is the only check applied here.
		/// </summary>
		public void SetAIRngHigh(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIRngHigh(handle, utf8Channel, data), logger);
		}

		public void ResetAIRngHigh(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIRngHigh(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The low bound is read through its own native call, separate from GetAIRngHigh. Nothing
		/// in these methods compares the two bounds with each other.
		/// </summary>
		public void GetAIRngLow(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIRngLow(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// Setting the low bound does not consult the high bound here, so the order in which a
		/// caller sets them is not enforced by this code.
		/// </summary>
		public void SetAIRngLow(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIRngLow(handle, utf8Channel, data), logger);
		}

		public void ResetAIRngLow(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIRngLow(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Same scalar pattern as the range getters: default value, native call by ref, then the
		/// status check.
		/// </summary>
		public void GetAIDCOffset(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIDCOffset(handle, utf8Channel, ref data), logger);
		}

		public void SetAIDCOffset(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIDCOffset(handle, utf8Channel, data), logger);
		}

		public void ResetAIDCOffset(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIDCOffset(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The out value is already assigned before ThrowOnError runs, so the compiler's
		/// definite-assignment rule holds even when the status check throws.
		/// </summary>
		public void GetAIGain(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIGain(handle, utf8Channel, ref data), logger);
		}

		public void SetAIGain(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIGain(handle, utf8Channel, data), logger);
		}

		public void ResetAIGain(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIGain(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The enable flag is carried as an Int32 rather than a bool, and whatever integer the
		/// native call writes is returned unchanged.
		/// </summary>
		public void GetAISampAndHoldEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAISampAndHoldEnable(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// Any integer the caller passes reaches the native setter unchanged. No mapping to 0 or 1
		/// happens here.
		/// </summary>
		public void SetAISampAndHoldEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAISampAndHoldEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAISampAndHoldEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAISampAndHoldEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// default(AutoZeroType1) is the enum's zero value, which need not be a named member. It
		/// only serves as the required initial value for the ref argument.
		/// </summary>
		public void GetAIAutoZeroMode(string channel, out AutoZeroType1 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(AutoZeroType1);
			DaqException.ThrowOnError(Native.DAQmxGetAIAutoZeroMode(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The enum value is passed straight through. An undefined numeric value cast to
		/// AutoZeroType1 is not rejected in this method.
		/// </summary>
		public void SetAIAutoZeroMode(string channel, AutoZeroType1 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIAutoZeroMode(handle, utf8Channel, data), logger);
		}

		public void ResetAIAutoZeroMode(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIAutoZeroMode(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Another Int32 flag read with the same default-then-ref pattern as
		/// GetAISampAndHoldEnable.
		/// </summary>
		public void GetAIChopEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIChopEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIChopEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIChopEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIChopEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIChopEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads a double through the scalar pattern. The initial 0.0 is overwritten only by what
		/// the native call writes.
		/// </summary>
		public void GetAIDataXferMaxRate(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMaxRate(handle, utf8Channel, ref data), logger);
		}

		public void SetAIDataXferMaxRate(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMaxRate(handle, utf8Channel, data), logger);
		}

		public void ResetAIDataXferMaxRate(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMaxRate(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The DataTransferMechanism getter starts from that enum's zero value, exactly like the
		/// other enum getters.
		/// </summary>
		public void GetAIDataXferMech(string channel, out DataTransferMechanism data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(DataTransferMechanism);
			DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMech(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The mechanism enum is forwarded as is. Whether the channel accepts it is known only from
		/// the returned status.
		/// </summary>
		public void SetAIDataXferMech(string channel, DataTransferMechanism data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMech(handle, utf8Channel, data), logger);
		}

		public void ResetAIDataXferMech(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMech(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads InputDataTransferCondition using the same default-then-ref pattern.
		/// </summary>
		public void GetAIDataXferReqCond(string channel, out InputDataTransferCondition data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(InputDataTransferCondition);
			DaqException.ThrowOnError(Native.DAQmxGetAIDataXferReqCond(handle, utf8Channel, ref data), logger);
		}

		public void SetAIDataXferReqCond(string channel, InputDataTransferCondition data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIDataXferReqCond(handle, utf8Channel, data), logger);
		}

		public void ResetAIDataXferReqCond(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIDataXferReqCond(handle, utf8Channel), logger);
		}

		/// <summary>
		/// A UInt32 getter. Its default is 0, which is also what the caller sees if the native call
		/// leaves the value untouched.
		/// </summary>
		public void GetAIDataXferCustomThreshold(string channel, out UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(UInt32);
			DaqException.ThrowOnError(Native.DAQmxGetAIDataXferCustomThreshold(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The UInt32 is passed by value, so negative values are impossible at this boundary. Any
		/// upper limit is not checked here.
		/// </summary>
		public void SetAIDataXferCustomThreshold(string channel, UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIDataXferCustomThreshold(handle, utf8Channel, data), logger);
		}

		public void ResetAIDataXferCustomThreshold(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIDataXferCustomThreshold(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Same UInt32 scalar pattern as GetAIDataXferCustomThreshold, forwarding to
		/// DAQmxGetAIUsbXferReqSize.
		/// </summary>
		public void GetAIUsbXferReqSize(string channel, out UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(UInt32);
			DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqSize(handle, utf8Channel, ref data), logger);
		}

		public void SetAIUsbXferReqSize(string channel, UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqSize(handle, utf8Channel, data), logger);
		}

		public void ResetAIUsbXferReqSize(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqSize(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads a UInt32 count with the same pattern. Size and count are separate native
		/// properties and are not checked against each other here.
		/// </summary>
		public void GetAIUsbXferReqCount(string channel, out UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(UInt32);
			DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqCount(handle, utf8Channel, ref data), logger);
		}

		public void SetAIUsbXferReqCount(string channel, UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqCount(handle, utf8Channel, data), logger);
		}

		public void ResetAIUsbXferReqCount(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqCount(handle, utf8Channel), logger);
		}

		/// <summary>
		/// An Int32 flag, read like the other enable getters.
		/// </summary>
		public void GetAIMemMapEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIMemMapEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIMemMapEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIMemMapEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIMemMapEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIMemMapEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads RawDataCompressionType from its zero value through the ref argument.
		/// </summary>
		public void GetAIRawDataCompressionType(string channel, out RawDataCompressionType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(RawDataCompressionType);
			DaqException.ThrowOnError(Native.DAQmxGetAIRawDataCompressionType(handle, utf8Channel, ref data), logger);
		}

		public void SetAIRawDataCompressionType(string channel, RawDataCompressionType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIRawDataCompressionType(handle, utf8Channel, data), logger);
		}

		public void ResetAIRawDataCompressionType(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIRawDataCompressionType(handle, utf8Channel), logger);
		}

		/// <summary>
		/// A UInt32 sample size read with the scalar pattern. No relation to the compression type
		/// is checked in this method.
		/// </summary>
		public void GetAILossyLSBRemovalCompressedSampSize(string channel, out UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(UInt32);
			DaqException.ThrowOnError(Native.DAQmxGetAILossyLSBRemovalCompressedSampSize(handle, utf8Channel, ref data), logger);
		}

		public void SetAILossyLSBRemovalCompressedSampSize(string channel, UInt32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAILossyLSBRemovalCompressedSampSize(handle, utf8Channel, data), logger);
		}

		public void ResetAILossyLSBRemovalCompressedSampSize(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAILossyLSBRemovalCompressedSampSize(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Uses the same size-query loop as the calibration array getters. If the first pass
		/// returns 0, the loop breaks at once: data stays a zero-length array and ThrowOnError
		/// receives status 0.
		/// </summary>
		public void GetAIDevScalingCoeff(string channel, out double[] data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			var bufferSize = 0;
			int error;
			do
			{
				data = new double[bufferSize];
				error = Native.DAQmxGetAIDevScalingCoeff(handle, utf8Channel, data, (UInt32)bufferSize);
				// The -200234 restart and its assert behave exactly as in
				// GetAIChanCalVerifRefVals.
				if (error == -200234)
				{
					Trace.Assert(bufferSize == 0, "This entry point is not properly following the C APIs contract");
					bufferSize = 0;
					continue;
				}
				else if (error > 0 && bufferSize == 0)
				{
					// Example: a query return of 2 sets bufferSize to 2, so the next pass passes a
					// two-element array and the size 2.
					bufferSize = error;
					continue;
				}
				break;
			} while (true);
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Another Int32 enable getter following the default-then-ref pattern.
		/// </summary>
		public void GetAIEnhancedAliasRejectionEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIEnhancedAliasRejectionEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIEnhancedAliasRejectionEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIEnhancedAliasRejectionEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIEnhancedAliasRejectionEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIEnhancedAliasRejectionEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Same Int32 flag pattern, forwarding to DAQmxGetAIOpenChanDetectEnable.
		/// </summary>
		public void GetAIOpenChanDetectEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIOpenChanDetectEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIOpenChanDetectEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIOpenChanDetectEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIOpenChanDetectEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIOpenChanDetectEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The upper and lower fault limits are read and written through separate native calls.
		/// These methods never compare the two limits.
		/// </summary>
		public void GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectUpperLimit(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The upper limit is forwarded unchanged. Nothing here requires it to be above the lower
		/// limit.
		/// </summary>
		public void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectUpperLimit(handle, utf8Channel, data), logger);
		}

		public void ResetAIInputLimitsFaultDetectUpperLimit(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectUpperLimit(handle, utf8Channel), logger);
		}

		public void GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectLowerLimit(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The lower limit is set independently of the upper one, with the native status as the
		/// only check.
		/// </summary>
		public void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectLowerLimit(handle, utf8Channel, data), logger);
		}

		public void ResetAIInputLimitsFaultDetectLowerLimit(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectLowerLimit(handle, utf8Channel), logger);
		}

		/// <summary>
		/// An Int32 enable for the same fault feature whose limits are set above. Its value is
		/// forwarded without interpretation.
		/// </summary>
		public void GetAIInputLimitsFaultDetectEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIInputLimitsFaultDetectEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIInputLimitsFaultDetectEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Same Int32 flag pattern as the other fault-detect enables.
		/// </summary>
		public void GetAIPowerSupplyFaultDetectEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIPowerSupplyFaultDetectEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIPowerSupplyFaultDetectEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIPowerSupplyFaultDetectEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIPowerSupplyFaultDetectEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIPowerSupplyFaultDetectEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads an Int32 flag with the default-then-ref pattern.
		/// </summary>
		public void GetAIOvercurrentDetectEnable(string channel, out Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(Int32);
			DaqException.ThrowOnError(Native.DAQmxGetAIOvercurrentDetectEnable(handle, utf8Channel, ref data), logger);
		}

		public void SetAIOvercurrentDetectEnable(string channel, Int32 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAIOvercurrentDetectEnable(handle, utf8Channel, data), logger);
		}

		public void ResetAIOvercurrentDetectEnable(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAIOvercurrentDetectEnable(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The AO maximum is read by its own native call. Setting it and setting the minimum are
		/// independent operations here, as with the AI range pair.
		/// </summary>
		public void GetAOMax(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOMax(handle, utf8Channel, ref data), logger);
		}

		public void SetAOMax(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOMax(handle, utf8Channel, data), logger);
		}

		public void ResetAOMax(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOMax(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads the AO minimum the same way as the maximum, with no cross-check between the two
		/// values.
		/// </summary>
		public void GetAOMin(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOMin(handle, utf8Channel, ref data), logger);
		}

		public void SetAOMin(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOMin(handle, utf8Channel, data), logger);
		}

		public void ResetAOMin(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOMin(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads a string using the same size-query idea, but into the byte buffer of a
		/// Utf8.Builder instead of an array.
		/// </summary>
		public void GetAOCustomScaleName(string channel, out string data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			var bufferSize = 0;
			Utf8.Builder stringBuilder;
			Int32 error;
			do
			{
				// A fresh builder of bufferSize bytes is created on each pass, and its Bytes
				// buffer is what the native call writes into. On the query pass it has size 0.
				stringBuilder = new Utf8.Builder(bufferSize);
				error = Native.DAQmxGetAOCustomScaleName(handle, utf8Channel, stringBuilder.Bytes, (UInt32)bufferSize);
				// Unlike the array getters, status 200026 also restarts the query, and no
				// Trace.Assert accompanies the -200234 case. Both codes send the loop back to a
				// size-0 query.
				if (error == -200234 || error == 200026)
				{
					bufferSize = 0;
					continue;
				}
				else if (error > 0 && bufferSize == 0)
				{
					// Example: the query pass returns 12, so the next pass builds a 12-byte
					// builder and passes 12 as the capacity.
					bufferSize = error;
					continue;
				}
				break;
			} while (true);
			// The string is built before the status check, so the out parameter is assigned on
			// every path that returns normally.
			data = stringBuilder.ToString();
			DaqException.ThrowOnError(error, logger);
		}

		/// <summary>
		/// Both the channel and the value go through Utf8.ConvertString, so the scale name reaches
		/// the native setter converted the same way as the channel name.
		/// </summary>
		public void SetAOCustomScaleName(string channel, string data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			var utf8Data = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetAOCustomScaleName(handle, utf8Channel, utf8Data), logger);
		}

		public void ResetAOCustomScaleName(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOCustomScaleName(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads the output channel type enum starting from default(AOOutputChannelType).
		/// </summary>
		public void GetAOOutputType(string channel, out AOOutputChannelType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(AOOutputChannelType);
			DaqException.ThrowOnError(Native.DAQmxGetAOOutputType(handle, utf8Channel, ref data), logger);
		}

		public void GetAOVoltageUnits(string channel, out VoltageUnits2 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(VoltageUnits2);
			DaqException.ThrowOnError(Native.DAQmxGetAOVoltageUnits(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The units enum is forwarded unchanged. Whether it suits the channel is known only from
		/// the status.
		/// </summary>
		public void SetAOVoltageUnits(string channel, VoltageUnits2 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOVoltageUnits(handle, utf8Channel, data), logger);
		}

		public void ResetAOVoltageUnits(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOVoltageUnits(handle, utf8Channel), logger);
		}

		/// <summary>
		/// A double read with the scalar pattern. The caller sees 0.0 unless the native call writes
		/// a value.
		/// </summary>
		public void GetAOVoltageCurrentLimit(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOVoltageCurrentLimit(handle, utf8Channel, ref data), logger);
		}

		public void SetAOVoltageCurrentLimit(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOVoltageCurrentLimit(handle, utf8Channel, data), logger);
		}

		public void ResetAOVoltageCurrentLimit(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOVoltageCurrentLimit(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads CurrentUnits1 from its zero value through the ref argument.
		/// </summary>
		public void GetAOCurrentUnits(string channel, out CurrentUnits1 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(CurrentUnits1);
			DaqException.ThrowOnError(Native.DAQmxGetAOCurrentUnits(handle, utf8Channel, ref data), logger);
		}

		public void SetAOCurrentUnits(string channel, CurrentUnits1 data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOCurrentUnits(handle, utf8Channel, data), logger);
		}

		public void ResetAOCurrentUnits(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOCurrentUnits(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads FuncGenType using the default-then-ref pattern.
		/// </summary>
		public void GetAOFuncGenType(string channel, out FuncGenType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(FuncGenType);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenType(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenType(string channel, FuncGenType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenType(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenType(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenType(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Frequency, amplitude, offset and duty cycle are each read and written through their own
		/// native calls. Setting one does not touch the others here.
		/// </summary>
		public void GetAOFuncGenFreq(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFreq(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenFreq(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFreq(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenFreq(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFreq(handle, utf8Channel), logger);
		}

		public void GetAOFuncGenAmplitude(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenAmplitude(handle, utf8Channel, ref data), logger);
		}

		/// <summary>
		/// The amplitude is passed through unchanged. It is not combined with the offset or checked
		/// against the AO limits in this method.
		/// </summary>
		public void SetAOFuncGenAmplitude(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenAmplitude(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenAmplitude(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenAmplitude(handle, utf8Channel), logger);
		}

		public void GetAOFuncGenOffset(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenOffset(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenOffset(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenOffset(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenOffset(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenOffset(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The duty cycle is read as a double using the scalar pattern, with no scaling applied
		/// here.
		/// </summary>
		public void GetAOFuncGenSquareDutyCycle(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenSquareDutyCycle(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenSquareDutyCycle(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenSquareDutyCycle(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenSquareDutyCycle(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenSquareDutyCycle(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads ModulationType starting from its zero value.
		/// </summary>
		public void GetAOFuncGenModulationType(string channel, out ModulationType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(ModulationType);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenModulationType(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenModulationType(string channel, ModulationType data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenModulationType(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenModulationType(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenModulationType(handle, utf8Channel), logger);
		}

		/// <summary>
		/// The deviation is read as a plain double. Nothing here ties it to the modulation type.
		/// </summary>
		public void GetAOFuncGenFMDeviation(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFMDeviation(handle, utf8Channel, ref data), logger);
		}

		public void SetAOFuncGenFMDeviation(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFMDeviation(handle, utf8Channel, data), logger);
		}

		public void ResetAOFuncGenFMDeviation(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFMDeviation(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Output and load impedance are separate native properties, each read and set by its own
		/// method.
		/// </summary>
		public void GetAOOutputImpedance(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOOutputImpedance(handle, utf8Channel, ref data), logger);
		}

		public void SetAOOutputImpedance(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOOutputImpedance(handle, utf8Channel, data), logger);
		}

		public void ResetAOOutputImpedance(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOOutputImpedance(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads the load impedance double with the same default-then-ref pattern.
		/// </summary>
		public void GetAOLoadImpedance(string channel, out double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(double);
			DaqException.ThrowOnError(Native.DAQmxGetAOLoadImpedance(handle, utf8Channel, ref data), logger);
		}

		public void SetAOLoadImpedance(string channel, double data)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxSetAOLoadImpedance(handle, utf8Channel, data), logger);
		}

		public void ResetAOLoadImpedance(string channel)
		{
			var utf8Channel = Utf8.ConvertString(channel);

			DaqException.ThrowOnError(Native.DAQmxResetAOLoadImpedance(handle, utf8Channel), logger);
		}

		/// <summary>
		/// Reads AOIdleOutputBehavior the same way as the other enum getters, starting from
		/// default(AOIdleOutputBehavior) and checking the native status afterward.
		/// </summary>
		public void GetAOIdleOutputBehavior(string channel, out AOIdleOutputBehavior data)
		{
			var utf8Channel = Utf8.ConvertString(channel);
			data = default(AOIdleOutputBehavior);
			DaqException.ThrowOnError(Native.DAQmxGetAOIdleOutputBehavior(handle, utf8Channel, ref data), logger);
		}
	}
}
