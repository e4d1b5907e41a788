/*
 * Wraps per-channel counter-input properties of a DAQmx task in get, set and reset methods. Each
 * method converts the channel name to a byte array, calls the matching Native function with the
 * task's handle, and passes the returned status code with logger to DaqException.ThrowOnError.
 * Scalar and enum getters preset their out value to zero and let the native call fill it by
 * reference. String getters loop: a call with a zero-size buffer yields a positive length, a
 * second call fills a buffer of that size, and two specific status codes restart the query.
 * Setters and resets follow the same convert, call and check sequence.
 */
using System;
using NationalInstruments.DAQmx;

namespace NationalInstruments.DAQmx.Api.Internal
{
	// disable csharp compiler warnings about XML documentation format
	#pragma warning disable 1591

	internal sealed partial class DaqTask
	{
		/// <summary>
		/// The int is passed straight through to the native setter with no range check here; any
		/// rejection of the value arrives only as the status handed to ThrowOnError.
		/// </summary>
		public void SetCICountEdgesGateEnable(string channel, int data)
		{
			// Channel names reach the native layer as byte arrays, not managed strings, and every
			// method in this class begins with this conversion.
			byte[] p1 = Utf8.ConvertString(channel);

			// The int return is a status code, not a property value; it goes to ThrowOnError with
			// logger immediately after the call.
			int __ret = Native.DAQmxSetCICountEdgesGateEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Takes only the channel because the native reset function receives no value; the value
		/// the property ends up with is chosen on the native side.
		/// </summary>
		public void ResetCICountEdgesGateEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Reads a string property in two passes, with p3 holding the buffer size. Because p3
		/// starts at 0, the first native call only supplies a length.
		/// </summary>
		public void GetCICountEdgesGateTerm(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			// Example: the first pass builds a 0-byte builder. If the native call returns 14, p3
			// becomes 14 and the loop repeats with a 14-byte builder. A return of 0 then ends the
			// loop with the text in p2.
			for ( ; ; )
			{
				// A new builder is made on every pass, so the buffer handed to the native call
				// always matches the current p3.
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCICountEdgesGateTerm(handle, p1, p2.Bytes, (UInt32) p3);
				
				// Either of these two status codes sets p3 back to 0, so the next pass starts over
				// with a length query instead of reusing the previous size. No retry count is
				// kept, so the loop repeats as long as either code comes back.
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				// A positive result counts as a length only while p3 is 0. After a sized buffer
				// has been passed, a positive return falls through to break and is handed to
				// ThrowOnError like any other status.
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				// Reached on 0, on a negative code other than the restart code, or on a positive
				// code returned after a sized call.
				break;
			}
			
			// data is filled from the last builder before the status is checked, so it is assigned
			// whatever the final status was.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Both the channel and the new value become byte arrays. Unlike the getter, writing needs
		/// no length query, so a single native call does the work.
		/// </summary>
		public void SetCICountEdgesGateTerm(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCICountEdgesGateTerm(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Resets only the gate term string; the config, logic-level and filter properties that
		/// follow each have their own reset.
		/// </summary>
		public void ResetCICountEdgesGateTerm(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateTerm(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// An out parameter must be assigned before it can be passed by ref, so data is preset to
		/// enum value 0. If the native call does not write to it, that 0 is what the caller
		/// receives.
		/// </summary>
		public void GetCICountEdgesGateTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (InputTermCfg2) 0;

			int __ret = Native.DAQmxGetCICountEdgesGateTermCfg(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// The enum value goes to the native setter unchanged; whether the chosen member is valid
		/// is reported only through the status.
		/// </summary>
		public void SetCICountEdgesGateTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateTermCfg(handle, p1, (InputTermCfg2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Same pattern as the other resets: channel bytes in, status out, with no value supplied.
		/// </summary>
		public void ResetCICountEdgesGateTermCfg(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateTermCfg(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Preset to enum value 0 so the by-ref call has an assigned variable; the native function
		/// overwrites it on return.
		/// </summary>
		public void GetCICountEdgesGateLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior) 0;

			int __ret = Native.DAQmxGetCICountEdgesGateLogicLvlBehavior(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Forwards the LogicLvlBehavior member as given; no validation happens on the managed
		/// side.
		/// </summary>
		public void SetCICountEdgesGateLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateLogicLvlBehavior(handle, p1, (LogicLvlBehavior) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCICountEdgesGateLogicLvlBehavior(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateLogicLvlBehavior(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// The enable flag comes back as a raw int filled by reference from a 0 start and is not
		/// mapped to a bool, so callers see the value as the native layer wrote it.
		/// </summary>
		public void GetCICountEdgesGateDigFltrEnable(string channel, out int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCICountEdgesGateDigFltrEnable(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Accepts any int as the enable value and forwards it without normalizing nonzero values.
		/// </summary>
		public void SetCICountEdgesGateDigFltrEnable(string channel, int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateDigFltrEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCICountEdgesGateDigFltrEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateDigFltrEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// data starts at 0, converted to 0.0, so it is definitely assigned before the by-reference
		/// call.
		/// </summary>
		public void GetCICountEdgesGateDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCICountEdgesGateDigFltrMinPulseWidth(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// The double is forwarded as is; no managed-side check is made for zero, negative or NaN
		/// widths.
		/// </summary>
		public void SetCICountEdgesGateDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateDigFltrMinPulseWidth(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCICountEdgesGateDigFltrMinPulseWidth(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateDigFltrMinPulseWidth(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Uses the same size-then-fill loop as GetCICountEdgesGateTerm. Only the native function
		/// differs, and the two restart codes and the p3 == 0 length rule apply identically.
		/// </summary>
		public void GetCICountEdgesGateDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCICountEdgesGateDigFltrTimebaseSrc(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Assigned before the status check, so a failed final call still leaves data set from
			// the last builder.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Two conversions, one for the channel and one for the source string, precede a single
		/// native call.
		/// </summary>
		public void SetCICountEdgesGateDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCICountEdgesGateDigFltrTimebaseSrc(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCICountEdgesGateDigFltrTimebaseSrc(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateDigFltrTimebaseSrc(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Double read by reference after zero-initialization; the native call alone decides the
		/// value.
		/// </summary>
		public void GetCICountEdgesGateDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCICountEdgesGateDigFltrTimebaseRate(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// The rate is forwarded unchanged; any range rule lives in the native layer and surfaces
		/// as a status.
		/// </summary>
		public void SetCICountEdgesGateDigFltrTimebaseRate(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateDigFltrTimebaseRate(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCICountEdgesGateDigFltrTimebaseRate(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateDigFltrTimebaseRate(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Level1 value preset to 0 so it can be passed by ref; the native getter replaces it.
		/// </summary>
		public void GetCICountEdgesGateWhen(string channel, out Level1 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (Level1) 0;

			int __ret = Native.DAQmxGetCICountEdgesGateWhen(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Passes the Level1 member through to the native setter without a managed check.
		/// </summary>
		public void SetCICountEdgesGateWhen(string channel, Level1 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCICountEdgesGateWhen(handle, p1, (Level1) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Reset for the gate-when property; like the others, it supplies the channel only.
		/// </summary>
		public void ResetCICountEdgesGateWhen(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCICountEdgesGateWhen(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Same two-pass buffer loop as the gate term getter, here for the duty-cycle term.
		/// Example: a size call returning 9 leads to a second call with a 9-byte buffer.
		/// </summary>
		public void GetCIDutyCycleTerm(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCIDutyCycleTerm(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Filled from p2 before ThrowOnError runs, matching the order in the other string
			// getters.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Converts both strings to byte arrays, then makes one native call whose status is
		/// checked.
		/// </summary>
		public void SetCIDutyCycleTerm(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCIDutyCycleTerm(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleTerm(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleTerm(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Same by-ref read of an InputTermCfg2 as the gate variant, starting from enum value 0.
		/// </summary>
		public void GetCIDutyCycleTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (InputTermCfg2) 0;

			int __ret = Native.DAQmxGetCIDutyCycleTermCfg(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIDutyCycleTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleTermCfg(handle, p1, (InputTermCfg2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleTermCfg(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleTermCfg(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Reads the duty-cycle logic-level setting by reference into a zeroed enum.
		/// </summary>
		public void GetCIDutyCycleLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior) 0;

			int __ret = Native.DAQmxGetCIDutyCycleLogicLvlBehavior(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIDutyCycleLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleLogicLvlBehavior(handle, p1, (LogicLvlBehavior) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleLogicLvlBehavior(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleLogicLvlBehavior(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Raw int flag read by reference; no bool conversion is done.
		/// </summary>
		public void GetCIDutyCycleDigFltrEnable(string channel, out int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIDutyCycleDigFltrEnable(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIDutyCycleDigFltrEnable(string channel, int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleDigFltrEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleDigFltrEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleDigFltrEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Zero-initialized double filled by the native getter; the status is checked afterward.
		/// </summary>
		public void GetCIDutyCycleDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIDutyCycleDigFltrMinPulseWidth(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIDutyCycleDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleDigFltrMinPulseWidth(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleDigFltrMinPulseWidth(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleDigFltrMinPulseWidth(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Size-query loop identical to the other string getters. A positive return while p3 is 0
		/// sizes the buffer for the next pass.
		/// </summary>
		public void GetCIDutyCycleDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCIDutyCycleDigFltrTimebaseSrc(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Read from the final builder even when the last status is nonzero.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Writes the timebase source as converted bytes in one native call.
		/// </summary>
		public void SetCIDutyCycleDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCIDutyCycleDigFltrTimebaseSrc(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleDigFltrTimebaseSrc(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleDigFltrTimebaseSrc(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Double read by reference; the initial 0 only satisfies definite assignment.
		/// </summary>
		public void GetCIDutyCycleDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIDutyCycleDigFltrTimebaseRate(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIDutyCycleDigFltrTimebaseRate(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleDigFltrTimebaseRate(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleDigFltrTimebaseRate(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleDigFltrTimebaseRate(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Edge1 preset to 0 before the by-ref native read.
		/// </summary>
		public void GetCIDutyCycleStartingEdge(string channel, out Edge1 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (Edge1) 0;

			int __ret = Native.DAQmxGetCIDutyCycleStartingEdge(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Forwards the chosen Edge1 member unchanged.
		/// </summary>
		public void SetCIDutyCycleStartingEdge(string channel, Edge1 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIDutyCycleStartingEdge(handle, p1, (Edge1) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIDutyCycleStartingEdge(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIDutyCycleStartingEdge(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// AngleUnits2 value zeroed, then filled by the native getter.
		/// </summary>
		public void GetCIAngEncoderUnits(string channel, out AngleUnits2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (AngleUnits2) 0;

			int __ret = Native.DAQmxGetCIAngEncoderUnits(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIAngEncoderUnits(string channel, AngleUnits2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIAngEncoderUnits(handle, p1, (AngleUnits2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIAngEncoderUnits(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIAngEncoderUnits(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// data is a uint preset to 0; the native call fills it by reference, with no conversion or
		/// range check here.
		/// </summary>
		public void GetCIAngEncoderPulsesPerRev(string channel, out uint data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIAngEncoderPulsesPerRev(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Any uint, including 0, is forwarded unchanged; acceptance is reported only through the
		/// status code.
		/// </summary>
		public void SetCIAngEncoderPulsesPerRev(string channel, uint data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIAngEncoderPulsesPerRev(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIAngEncoderPulsesPerRev(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIAngEncoderPulsesPerRev(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Double filled by reference from a 0 start.
		/// </summary>
		public void GetCIAngEncoderInitialAngle(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIAngEncoderInitialAngle(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// The angle is passed through as given, with no wrapping or unit conversion in this
		/// method.
		/// </summary>
		public void SetCIAngEncoderInitialAngle(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIAngEncoderInitialAngle(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIAngEncoderInitialAngle(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIAngEncoderInitialAngle(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// LengthUnits3 preset to 0 so the by-ref call has an assigned variable.
		/// </summary>
		public void GetCILinEncoderUnits(string channel, out LengthUnits3 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (LengthUnits3) 0;

			int __ret = Native.DAQmxGetCILinEncoderUnits(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCILinEncoderUnits(string channel, LengthUnits3 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCILinEncoderUnits(handle, p1, (LengthUnits3) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCILinEncoderUnits(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCILinEncoderUnits(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Zeroed double filled by the native getter.
		/// </summary>
		public void GetCILinEncoderDistPerPulse(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCILinEncoderDistPerPulse(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Forwards the distance value unchanged; a zero or negative value is not screened here.
		/// </summary>
		public void SetCILinEncoderDistPerPulse(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCILinEncoderDistPerPulse(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCILinEncoderDistPerPulse(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCILinEncoderDistPerPulse(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Reads the initial position by reference into a zeroed double.
		/// </summary>
		public void GetCILinEncoderInitialPos(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCILinEncoderInitialPos(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCILinEncoderInitialPos(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCILinEncoderInitialPos(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCILinEncoderInitialPos(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCILinEncoderInitialPos(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// EncoderType2 preset to 0, then overwritten by the native read.
		/// </summary>
		public void GetCIEncoderDecodingType(string channel, out EncoderType2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (EncoderType2) 0;

			int __ret = Native.DAQmxGetCIEncoderDecodingType(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Passes the EncoderType2 member straight through.
		/// </summary>
		public void SetCIEncoderDecodingType(string channel, EncoderType2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderDecodingType(handle, p1, (EncoderType2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderDecodingType(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderDecodingType(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Same size-then-fill loop as the other string getters, for the encoder A input. A length
		/// returned in the first pass sizes the second builder, and either restart code drops back
		/// to a length query.
		/// </summary>
		public void GetCIEncoderAInputTerm(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCIEncoderAInputTerm(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Set before the status check, like every other string getter here.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Converts the channel and the value, then issues one native call.
		/// </summary>
		public void SetCIEncoderAInputTerm(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCIEncoderAInputTerm(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputTerm(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputTerm(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// InputTermCfg2 for input A is read by reference from enum 0.
		/// </summary>
		public void GetCIEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (InputTermCfg2) 0;

			int __ret = Native.DAQmxGetCIEncoderAInputTermCfg(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderAInputTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputTermCfg(handle, p1, (InputTermCfg2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputTermCfg(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputTermCfg(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Reads the input A logic-level setting into a zeroed enum.
		/// </summary>
		public void GetCIEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior) 0;

			int __ret = Native.DAQmxGetCIEncoderAInputLogicLvlBehavior(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputLogicLvlBehavior(handle, p1, (LogicLvlBehavior) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputLogicLvlBehavior(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputLogicLvlBehavior(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Raw int flag for input A filtering, filled by reference.
		/// </summary>
		public void GetCIEncoderAInputDigFltrEnable(string channel, out int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIEncoderAInputDigFltrEnable(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderAInputDigFltrEnable(string channel, int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputDigFltrEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputDigFltrEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputDigFltrEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Zero-initialized double read for input A's minimum pulse width.
		/// </summary>
		public void GetCIEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIEncoderAInputDigFltrMinPulseWidth(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderAInputDigFltrMinPulseWidth(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputDigFltrMinPulseWidth(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputDigFltrMinPulseWidth(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputDigFltrMinPulseWidth(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Two-pass buffer loop for input A's filter timebase source. A positive first return
		/// becomes p3, and a sized pass ending in 0 breaks out.
		/// </summary>
		public void GetCIEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCIEncoderAInputDigFltrTimebaseSrc(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Taken from the last builder regardless of the final status.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Two byte-array conversions followed by a single native setter call.
		/// </summary>
		public void SetCIEncoderAInputDigFltrTimebaseSrc(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCIEncoderAInputDigFltrTimebaseSrc(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputDigFltrTimebaseSrc(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputDigFltrTimebaseSrc(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Double read by reference for input A's filter timebase rate.
		/// </summary>
		public void GetCIEncoderAInputDigFltrTimebaseRate(string channel, out double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIEncoderAInputDigFltrTimebaseRate(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderAInputDigFltrTimebaseRate(string channel, double data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputDigFltrTimebaseRate(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderAInputDigFltrTimebaseRate(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputDigFltrTimebaseRate(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Sync enable flag read as a raw int by reference, starting at 0.
		/// </summary>
		public void GetCIEncoderAInputDigSyncEnable(string channel, out int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIEncoderAInputDigSyncEnable(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Forwards any int as the sync enable value.
		/// </summary>
		public void SetCIEncoderAInputDigSyncEnable(string channel, int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderAInputDigSyncEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Resets input A's sync setting with the channel as the only argument.
		/// </summary>
		public void ResetCIEncoderAInputDigSyncEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderAInputDigSyncEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		

		
		/// <summary>
		/// Input B uses the same size-then-fill loop as input A. Example: return 11 on the first
		/// pass, then an 11-byte buffer on the second.
		/// </summary>
		public void GetCIEncoderBInputTerm(string channel, out string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			int p3 = 0;
			
			int __ret;
			Utf8.Builder p2;
			for ( ; ; )
			{
				p2 = new Utf8.Builder(p3);
				__ret = Native.DAQmxGetCIEncoderBInputTerm(handle, p1, p2.Bytes, (UInt32) p3);
				
				if (__ret == -200234 || __ret == 200026)
				{
					p3 = 0;
					continue;
				}
				
				if (0 < __ret && p3 == 0)
				{
					p3 = __ret;
					continue;
				}
				
				break;
			}
			
			// Filled before ThrowOnError runs, following the shared getter order.
			data = p2.ToString();
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Converts both strings, then makes one native call for input B's term.
		/// </summary>
		public void SetCIEncoderBInputTerm(string channel, string data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			byte[] p2 = Utf8.ConvertString(data);

			int __ret = Native.DAQmxSetCIEncoderBInputTerm(handle, p1, p2);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderBInputTerm(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderBInputTerm(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// InputTermCfg2 for input B is preset to 0 and filled by reference.
		/// </summary>
		public void GetCIEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (InputTermCfg2) 0;

			int __ret = Native.DAQmxGetCIEncoderBInputTermCfg(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderBInputTermCfg(string channel, InputTermCfg2 data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderBInputTermCfg(handle, p1, (InputTermCfg2) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderBInputTermCfg(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderBInputTermCfg(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Reads input B's logic-level setting into a zeroed enum.
		/// </summary>
		public void GetCIEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = (LogicLvlBehavior) 0;

			int __ret = Native.DAQmxGetCIEncoderBInputLogicLvlBehavior(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		public void SetCIEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderBInputLogicLvlBehavior(handle, p1, (LogicLvlBehavior) data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		public void ResetCIEncoderBInputLogicLvlBehavior(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderBInputLogicLvlBehavior(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Raw int flag for input B filtering, filled by reference.
		/// </summary>
		public void GetCIEncoderBInputDigFltrEnable(string channel, out int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);
			data = 0;

			int __ret = Native.DAQmxGetCIEncoderBInputDigFltrEnable(handle, p1, ref data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		
		/// <summary>
		/// Forwards the int unchanged; nonzero values are not normalized.
		/// </summary>
		public void SetCIEncoderBInputDigFltrEnable(string channel, int data)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxSetCIEncoderBInputDigFltrEnable(handle, p1, data);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
		/// <summary>
		/// Last reset here, following the same channel-only pattern as every other reset.
		/// </summary>
		public void ResetCIEncoderBInputDigFltrEnable(string channel)
		{
			byte[] p1 = Utf8.ConvertString(channel);

			int __ret = Native.DAQmxResetCIEncoderBInputDigFltrEnable(handle, p1);
			DaqException.ThrowOnError(__ret, logger);
		}
		
		
	} // class

	// restore compiler warnings after autogenerated code
	#pragma warning restore 1591
} // namespace
