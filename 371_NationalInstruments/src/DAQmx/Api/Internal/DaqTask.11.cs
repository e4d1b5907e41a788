/*
 * Reads, writes and resets per-channel attributes of a task through native DAQmx calls, as Get,
 * Set and Reset methods on this part of DaqTask. Every method first turns the channel name into
 * bytes with Utf8.ConvertString, then calls one Native function with the shared handle field, then
 * passes the returned status and the shared logger to DaqException.ThrowOnError. Numeric, flag and
 * enum getters zero a variable that the native call receives by reference. String getters run a
 * sizing loop: they ask with an empty buffer, then retry with the size the status reports. No
 * method here depends on another having been called first.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// The channel bytes and the zeroed data are both prepared before the native call. C#
		/// requires a ref argument to be definitely assigned, and an out parameter to be assigned
		/// before a normal return, so the zero has to be set even though the native call is
		/// expected to overwrite it.
		/// </summary>
		public void GetCIPeriodHyst(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			// If the native call returns without writing to data, the caller receives this 0.0.
			// The status check still follows, so a zero here does not mean the call succeeded.
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodHyst(handle, cstr, ref data), logger);
		}

		/// <summary>
		/// The value is passed through unchanged, with no range or sign check in managed code. A
		/// value the device does not accept can therefore only show up as the native status, which
		/// is handled the same way as in every other method here.
		/// </summary>
		public void SetCIPeriodHyst(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodHyst(handle, cstr, data), logger);
		}

		/// <summary>
		/// Reset calls pass only the handle and the channel bytes. Whatever value the attribute
		/// takes afterwards is decided entirely on the native side; nothing is cached here that
		/// would need clearing.
		/// </summary>
		public void ResetCIPeriodHyst(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodHyst(handle, cstr), logger);
		}

		/// <summary>
		/// This enable attribute is carried as an int, not a bool. Both the getter and the setter
		/// pass the raw int through, so values other than 0 and 1 reach the native call unchanged.
		/// </summary>
		public void GetCIPeriodDigFltrEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrEnable(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodDigFltrEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrEnable(handle, cstr, data), logger);
		}

		public void ResetCIPeriodDigFltrEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrEnable(handle, cstr), logger);
		}

		/// <summary>
		/// Same shape as the other double getters. The result unit and its valid range come only
		/// from the native side, and this wrapper adds no conversion.
		/// </summary>
		public void GetCIPeriodDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrMinPulseWidth(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrMinPulseWidth(handle, cstr, data), logger);
		}

		public void ResetCIPeriodDigFltrMinPulseWidth(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrMinPulseWidth(handle, cstr), logger);
		}

		/// <summary>
		/// Fills a string attribute using a two-step size negotiation. With sizeInBytes at 0, the
		/// first native call gets an empty buffer, and the code treats a positive status as the
		/// byte count it needs. The loop then allocates that size and calls again. Example: first
		/// call returns 12, so sizeInBytes becomes 12; the second call returns 0 and the loop
		/// breaks; data is read from the 12-byte buffer and ThrowOnError receives 0.
		/// </summary>
		public void GetCIPeriodDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			// Starting at 0 makes the first pass a size query rather than a read; the check on the
			// positive status further down depends on this value being 0.
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				// A fresh builder is made on every pass, so after a restart the buffer always
				// matches the current sizeInBytes and never the size from an earlier pass.
				buffer = new Utf8.Builder(sizeInBytes);
				// The size goes to the native call as uint. It comes either from the initial 0 or
				// from a positive status, so the cast never meets a negative value.
				status = Native.DAQmxGetCIPeriodDigFltrTimebaseSrc(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				// These two specific status values are treated as a reason to start again from the
				// zero-size query rather than as a final result. Resetting sizeInBytes to 0 sends
				// the next pass back to asking for the size before any bytes are read.
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				// A positive status counts as a size only when this pass was a size query. If
				// sizeInBytes is already non-zero, a positive status falls through to break and is
				// passed to ThrowOnError as the final status. This keeps the loop from resizing
				// over and over.
				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				// This is reached for status 0, for any negative status other than the restart
				// code, and for a positive status after a sized read. Each of these ends the loop
				// with that status kept for the check below.
				break;
			}
			while (true);
			// data is assigned before the status check, from whatever buffer the last pass used.
			// If the first query already failed, that is the zero-size builder, so the caller's
			// variable holds its contents when no exception interrupts.
			data = buffer.ToString();
			// The check runs only once, after the loop ends. The size and restart statuses handled
			// inside the loop never reach it; only the status from the last pass does.
			DaqException.ThrowOnError(status, logger);
		}

		/// <summary>
		/// String setters convert both the channel name and the new value with the same Utf8
		/// helper. The native call receives two byte arrays and no length, so the byte form
		/// Utf8.ConvertString produces is what determines where each string ends.
		/// </summary>
		public void SetCIPeriodDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseSrc(handle, cstr, cstr2), logger);
		}

		public void ResetCIPeriodDigFltrTimebaseSrc(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseSrc(handle, cstr), logger);
		}

		public void GetCIPeriodDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigFltrTimebaseRate(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodDigFltrTimebaseRate(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigFltrTimebaseRate(handle, cstr, data), logger);
		}

		public void ResetCIPeriodDigFltrTimebaseRate(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigFltrTimebaseRate(handle, cstr), logger);
		}

		public void GetCIPeriodDigSyncEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDigSyncEnable(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodDigSyncEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDigSyncEnable(handle, cstr, data), logger);
		}

		public void ResetCIPeriodDigSyncEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDigSyncEnable(handle, cstr), logger);
		}

		/// <summary>
		/// Enum getters zero the variable with a cast because a ref argument needs a value.
		/// (Edge1)0 is not necessarily a named member of Edge1, so a caller that sees it back has
		/// received whatever the native call left.
		/// </summary>
		public void GetCIPeriodStartingEdge(string channel, out Edge1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (Edge1)0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodStartingEdge(handle, cstr, ref data), logger);
		}

		/// <summary>
		/// The enum value goes to the native call as it is. Managed code does not check whether it
		/// is a defined member, so any value cast into Edge1 reaches the native side.
		/// </summary>
		public void SetCIPeriodStartingEdge(string channel, Edge1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodStartingEdge(handle, cstr, data), logger);
		}

		public void ResetCIPeriodStartingEdge(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodStartingEdge(handle, cstr), logger);
		}

		/// <summary>
		/// Same pattern as the Edge1 getter, but with CounterFrequencyMethod. The native signature
		/// takes the enum by reference, so the managed enum's underlying type must match what the
		/// native call writes.
		/// </summary>
		public void GetCIPeriodMeasMeth(string channel, out CounterFrequencyMethod data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (CounterFrequencyMethod)0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodMeasMeth(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodMeasMeth(string channel, CounterFrequencyMethod data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodMeasMeth(handle, cstr, data), logger);
		}

		public void ResetCIPeriodMeasMeth(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodMeasMeth(handle, cstr), logger);
		}

		public void GetCIPeriodEnableAveraging(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodEnableAveraging(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodEnableAveraging(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodEnableAveraging(handle, cstr, data), logger);
		}

		public void ResetCIPeriodEnableAveraging(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodEnableAveraging(handle, cstr), logger);
		}

		/// <summary>
		/// A double getter like the others. The 0.0 set first is only a definite-assignment
		/// placeholder, and this method has no other default for the attribute.
		/// </summary>
		public void GetCIPeriodMeasTime(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodMeasTime(handle, cstr, ref data), logger);
		}

		public void SetCIPeriodMeasTime(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodMeasTime(handle, cstr, data), logger);
		}

		public void ResetCIPeriodMeasTime(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodMeasTime(handle, cstr), logger);
		}

		/// <summary>
		/// Unsigned getters start from 0u. The native call writes a uint, so values above
		/// int.MaxValue come through intact and are not reinterpreted as negative.
		/// </summary>
		public void GetCIPeriodDiv(string channel, out uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetCIPeriodDiv(handle, cstr, ref data), logger);
		}

		/// <summary>
		/// Because the parameter is uint, a negative count cannot be passed here. Zero, however, is
		/// passed through unchanged.
		/// </summary>
		public void SetCIPeriodDiv(string channel, uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPeriodDiv(handle, cstr, data), logger);
		}

		public void ResetCIPeriodDiv(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPeriodDiv(handle, cstr), logger);
		}

		/// <summary>
		/// Uses the same sizing loop as the other string getters. Trace of a second-pass positive
		/// status: the query returns 20, so sizeInBytes becomes 20; the retry returns 5. Since
		/// sizeInBytes is now non-zero, the loop breaks and data comes from the 20-byte buffer. The
		/// 5 is then given to ThrowOnError rather than used as a new size.
		/// </summary>
		public void GetCICountEdgesTerm(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				buffer = new Utf8.Builder(sizeInBytes);
				status = Native.DAQmxGetCICountEdgesTerm(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				break;
			}
			while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(status, logger);
		}

		/// <summary>
		/// The terminal name goes to the native call as bytes with no validation here. An empty or
		/// unknown name is reported only through the status.
		/// </summary>
		public void SetCICountEdgesTerm(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesTerm(handle, cstr, cstr2), logger);
		}

		public void ResetCICountEdgesTerm(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesTerm(handle, cstr), logger);
		}

		/// <summary>
		/// Terminal configuration uses InputTermCfg2 and follows the enum pattern: a cast zero
		/// first, then the native call overwrites it by reference.
		/// </summary>
		public void GetCICountEdgesTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (InputTermCfg2)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesTermCfg(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesTermCfg(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesTermCfg(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesTermCfg(handle, cstr), logger);
		}

		/// <summary>
		/// LogicLvlBehavior getters and setters appear for two attributes in this code. Both use
		/// the same zero-then-ref pattern, so they are changed the same way.
		/// </summary>
		public void GetCICountEdgesLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesLogicLvlBehavior(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesLogicLvlBehavior(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesLogicLvlBehavior(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesLogicLvlBehavior(handle, cstr), logger);
		}

		/// <summary>
		/// A voltage threshold read as a double. The managed side does no unit scaling, so the
		/// number returned is the number the native call wrote.
		/// </summary>
		public void GetCICountEdgesThreshVoltage(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesThreshVoltage(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesThreshVoltage(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesThreshVoltage(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesThreshVoltage(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesThreshVoltage(handle, cstr), logger);
		}

		public void GetCICountEdgesHyst(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesHyst(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesHyst(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesHyst(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesHyst(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesHyst(handle, cstr), logger);
		}

		/// <summary>
		/// An int enable flag, like the period version above. Getter, setter and reset share the
		/// channel conversion and status handling, and differ only in which native entry point they
		/// call.
		/// </summary>
		public void GetCICountEdgesDigFltrEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrEnable(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesDigFltrEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrEnable(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesDigFltrEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrEnable(handle, cstr), logger);
		}

		public void GetCICountEdgesDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrMinPulseWidth(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrMinPulseWidth(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesDigFltrMinPulseWidth(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrMinPulseWidth(handle, cstr), logger);
		}

		/// <summary>
		/// Same loop as the other string getters. Trace of an early failure: the first call, with
		/// size 0, returns a negative status that is not the restart code. Neither branch matches,
		/// so the loop breaks at once, data is read from the empty builder, and that negative
		/// status goes to ThrowOnError.
		/// </summary>
		public void GetCICountEdgesDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				buffer = new Utf8.Builder(sizeInBytes);
				status = Native.DAQmxGetCICountEdgesDigFltrTimebaseSrc(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				break;
			}
			while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(status, logger);
		}

		/// <summary>
		/// Like the other string setters, this converts the value before the call. A null data
		/// argument is handled by Utf8.ConvertString, not here.
		/// </summary>
		public void SetCICountEdgesDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrTimebaseSrc(handle, cstr, cstr2), logger);
		}

		public void ResetCICountEdgesDigFltrTimebaseSrc(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrTimebaseSrc(handle, cstr), logger);
		}

		public void GetCICountEdgesDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigFltrTimebaseRate(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesDigFltrTimebaseRate(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigFltrTimebaseRate(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesDigFltrTimebaseRate(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigFltrTimebaseRate(handle, cstr), logger);
		}

		public void GetCICountEdgesDigSyncEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDigSyncEnable(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesDigSyncEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDigSyncEnable(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesDigSyncEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDigSyncEnable(handle, cstr), logger);
		}

		/// <summary>
		/// The direction enum CountDirection1 is zeroed with a cast and filled by reference. The
		/// setter passes any value of the enum type without checking it.
		/// </summary>
		public void GetCICountEdgesDir(string channel, out CountDirection1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (CountDirection1)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesDir(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesDir(string channel, CountDirection1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDir(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesDir(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDir(handle, cstr), logger);
		}

		/// <summary>
		/// Same loop again. Trace of a restart: the query returns 16, so the size becomes 16; the
		/// sized call returns one of the two restart codes, so the size goes back to 0; the next
		/// query returns 18, so the retry uses 18 bytes. A status of 0 then ends the loop with the
		/// 18-byte buffer.
		/// </summary>
		public void GetCICountEdgesDirTerm(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				buffer = new Utf8.Builder(sizeInBytes);
				status = Native.DAQmxGetCICountEdgesDirTerm(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				break;
			}
			while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(status, logger);
		}

		public void SetCICountEdgesDirTerm(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesDirTerm(handle, cstr, cstr2), logger);
		}

		public void ResetCICountEdgesDirTerm(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesDirTerm(handle, cstr), logger);
		}

		/// <summary>
		/// Unlike the string getter just above, this terminal attribute is an enum, so no buffer
		/// negotiation is needed.
		/// </summary>
		public void GetCICountEdgesCountDirTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (InputTermCfg2)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirTermCfg(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirTermCfg(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirTermCfg(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirTermCfg(handle, cstr), logger);
		}

		public void GetCICountEdgesCountDirLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirLogicLvlBehavior(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirLogicLvlBehavior(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirLogicLvlBehavior(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirLogicLvlBehavior(handle, cstr), logger);
		}

		public void GetCICountEdgesCountDirThreshVoltage(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirThreshVoltage(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirThreshVoltage(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirThreshVoltage(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirThreshVoltage(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirThreshVoltage(handle, cstr), logger);
		}

		/// <summary>
		/// The direction-input attributes that follow repeat the threshold, hysteresis and filter
		/// set seen earlier. Each still calls its own native function, so copying a method means
		/// renaming both the method and the Native call.
		/// </summary>
		public void GetCICountEdgesCountDirHyst(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirHyst(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirHyst(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirHyst(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirHyst(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirHyst(handle, cstr), logger);
		}

		public void GetCICountEdgesCountDirDigFltrEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrEnable(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirDigFltrEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrEnable(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirDigFltrEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrEnable(handle, cstr), logger);
		}

		public void GetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrMinPulseWidth(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrMinPulseWidth(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirDigFltrMinPulseWidth(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrMinPulseWidth(handle, cstr), logger);
		}

		/// <summary>
		/// Same sizing loop as the other string getters. Changing the loop in one of them leaves
		/// the rest unchanged, because each getter has its own copy of the loop.
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				buffer = new Utf8.Builder(sizeInBytes);
				status = Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseSrc(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				break;
			}
			while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(status, logger);
		}

		public void SetCICountEdgesCountDirDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseSrc(handle, cstr, cstr2), logger);
		}

		public void ResetCICountEdgesCountDirDigFltrTimebaseSrc(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseSrc(handle, cstr), logger);
		}

		/// <summary>
		/// A double rate getter. Its value is independent of the timebase source string read by the
		/// neighbouring getter; the two are fetched through separate native calls.
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0.0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseRate(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirDigFltrTimebaseRate(string channel, double data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseRate(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirDigFltrTimebaseRate(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseRate(handle, cstr), logger);
		}

		public void GetCICountEdgesCountDirDigSyncEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountDirDigSyncEnable(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountDirDigSyncEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountDirDigSyncEnable(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountDirDigSyncEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountDirDigSyncEnable(handle, cstr), logger);
		}

		/// <summary>
		/// The initial count is a uint, pre-zeroed for the ref call. Its reset counterpart lets the
		/// native side decide the resulting value rather than writing 0 from here.
		/// </summary>
		public void GetCICountEdgesInitialCnt(string channel, out uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesInitialCnt(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesInitialCnt(string channel, uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesInitialCnt(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesInitialCnt(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesInitialCnt(handle, cstr), logger);
		}

		public void GetCICountEdgesActiveEdge(string channel, out Edge1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = (Edge1)0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesActiveEdge(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesActiveEdge(string channel, Edge1 data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesActiveEdge(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesActiveEdge(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesActiveEdge(handle, cstr), logger);
		}

		/// <summary>
		/// The count-reset enable is an int flag, like the other enable attributes, and is passed
		/// through without mapping to a bool.
		/// </summary>
		public void GetCICountEdgesCountResetEnable(string channel, out int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetEnable(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountResetEnable(string channel, int data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetEnable(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountResetEnable(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetEnable(handle, cstr), logger);
		}

		/// <summary>
		/// Another uint attribute. The getter returns whatever the native call writes, and the
		/// setter accepts the full uint range with no limit in managed code.
		/// </summary>
		public void GetCICountEdgesCountResetResetCount(string channel, out uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			data = 0u;
			DaqException.ThrowOnError(Native.DAQmxGetCICountEdgesCountResetResetCount(handle, cstr, ref data), logger);
		}

		public void SetCICountEdgesCountResetResetCount(string channel, uint data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetResetCount(handle, cstr, data), logger);
		}

		public void ResetCICountEdgesCountResetResetCount(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetResetCount(handle, cstr), logger);
		}

		/// <summary>
		/// The last string getter in this code, with the same negotiation: a size query at 0, a
		/// retry at the reported size, and a restart from 0 on either special code. Only the final
		/// pass's status reaches ThrowOnError, after data has been taken from the final buffer.
		/// </summary>
		public void GetCICountEdgesCountResetTerm(string channel, out string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			int sizeInBytes = 0;
			Utf8.Builder buffer;
			int status;
			do
			{
				buffer = new Utf8.Builder(sizeInBytes);
				status = Native.DAQmxGetCICountEdgesCountResetTerm(handle, cstr, buffer.Bytes, (uint)sizeInBytes);
				if (status == -200234 || status == 200026)
				{
					sizeInBytes = 0;
					continue;
				}

				if (0 < status && sizeInBytes == 0)
				{
					sizeInBytes = status;
					continue;
				}

				break;
			}
			while (true);
			data = buffer.ToString();
			DaqException.ThrowOnError(status, logger);
		}

		/// <summary>
		/// Both strings are converted before the call and both byte arrays are passed in the same
		/// call. The order of the two ConvertString calls does not affect the result.
		/// </summary>
		public void SetCICountEdgesCountResetTerm(string channel, string data)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			byte[] cstr2 = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCICountEdgesCountResetTerm(handle, cstr, cstr2), logger);
		}

		/// <summary>
		/// Like every reset here, this passes only the handle and the channel bytes, and its
		/// outcome depends solely on the returned status.
		/// </summary>
		public void ResetCICountEdgesCountResetTerm(string channel)
		{
			byte[] cstr = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCICountEdgesCountResetTerm(handle, cstr), logger);
		}
	}
}
