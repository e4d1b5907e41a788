using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.FlexLogger.DataManagement;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Wraps a TaskHandle object with a .NET object.
    /// </summary>
    internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIPulseWidthDigFltrTimebaseRate(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// Errors from the driver are thrown as exceptions and logged through this task's
			// logger.
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseRate(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Indicates if the counter measures a signal synchronous with the sample
		/// clock. Some circuitry on the digital acquisition function (DAQ) uses the 
		/// sample clock to measure a signal. Measuring a signal with the sample
		/// clock improves measurement accuracy but restricts when measurements take
		/// place and the sample clock in certain ways. Sample clock synchronization
		/// reduces cycle-to-cycle jitter and improves cycle-to-cycle accuracy to the 
		/// level of the onboard clock.  The DAQ counter uses this functionality 
		/// when making pulse width measurements and period measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIPulseWidthDigSyncEnable(string channel, out Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// C# requires the out parameter to be assigned before it is passed by ref. The zero is
			// also what the variable holds if the driver does not write it.
			data = 0;
			// A failing status throws and is logged, so callers see a read value only when the
			// driver reported no error.
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigSyncEnable(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Indicates if the counter measures a signal synchronous with the sample
		/// clock. Some circuitry on the digital acquisition function (DAQ) uses the 
		/// sample clock to measure a signal. Measuring a signal with the sample
		/// clock improves measurement accuracy but restricts when measurements take
		/// place and the sample clock in certain ways. Sample clock synchronization
		/// reduces cycle-to-cycle jitter and improves cycle-to-cycle accuracy to the 
		/// level of the onboard clock.  The DAQ counter uses this functionality 
		/// when making pulse width measurements and period measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIPulseWidthDigSyncEnable(string channel, Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The flag is passed to the driver as the given Int32, without mapping to a bool.
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigSyncEnable(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIPulseWidthDigSyncEnable(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigSyncEnable(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies on which edge of the input signal to start each cycle
		/// of one or more measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIPulseWidthStartingEdge(string channel, out Edge1 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The enum out parameter is zeroed so it can be passed by ref. Zero need not be a
			// named member of Edge1.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthStartingEdge(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies on which edge of the input signal to start each cycle
		/// of one or more measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIPulseWidthStartingEdge(string channel, Edge1 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthStartingEdge(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIPulseWidthStartingEdge(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthStartingEdge(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the units to use to return the timestamp.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITimestampUnits(string channel, out TimeUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			data = 0;
			// The out parameter is assigned before the by-ref call, as C# requires.
			DaqException.ThrowOnError(Native.DAQmxGetCITimestampUnits(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the units to use to return the timestamp.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITimestampUnits(string channel, TimeUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITimestampUnits(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITimestampUnits(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITimestampUnits(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies in seconds the initial seconds of the timestamp that
		/// corresponds to 0 on the voltage waveform.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITimestampInitialSeconds(string channel, out UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed so it can be passed by ref to the driver.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITimestampInitialSeconds(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies in seconds the initial seconds of the timestamp that
		/// corresponds to 0 on the voltage waveform.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITimestampInitialSeconds(string channel, UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITimestampInitialSeconds(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITimestampInitialSeconds(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITimestampInitialSeconds(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the technique for synchronizing onboard timing with other 
		/// measurement devices.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIGPSSyncMethod(string channel, out GpsSignalType1 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The enum out parameter must be assigned before the by-ref call. Zero need not name a
			// GpsSignalType1 member.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIGPSSyncMethod(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the technique for synchronizing onboard timing with other 
		/// measurement devices.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIGPSSyncMethod(string channel, GpsSignalType1 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncMethod(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIGPSSyncMethod(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncMethod(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal that is receiving the GPS sync signals, 
		/// e.g. "/m-series-dev1/RTSI7".
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCIGPSSyncSrc(string channel, out String data)
		{
			// The channel name is passed to the driver as UTF-8 bytes, both on the sizing pass and
			// on the sized pass.
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				// The first pass builds a zero-length buffer, which serves only to learn the
				// required size. bufferSize is only ever zero or a positive status, so the UInt32
				// cast below never wraps.
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCIGPSSyncSrc(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// Either of these two statuses restarts from the sizing pass with a zero-length
				// buffer, so the next pass asks the driver for the length again. The loop repeats
				// until the driver returns some other status.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// On the sizing pass (bufferSize zero), a positive status is read as the number of
				// bytes to allocate. For example, a status of 24 makes the next pass build a
				// 24-byte buffer. On a sized pass a positive status is not read as a size, so the
				// loop cannot keep resizing.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The out parameter must be assigned before the method can return normally, so the
				// text is read from the buffer before the status check.
				data = builder.ToString();
				// Any status not handled above ends the loop here. An error status throws and is
				// logged, and otherwise the read value is kept.
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal that is receiving the GPS sync signals, 
		/// e.g. "/m-series-dev1/RTSI7".
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIGPSSyncSrc(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// Both the channel and the terminal name are passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncSrc(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIGPSSyncSrc(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncSrc(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the units to use to return angular velocity measurements 
		/// from the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is assigned before it is passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderUnits(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the units to use to return angular velocity measurements 
		/// from the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderUnits(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityAngEncoderUnits(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderUnits(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the number of pulses the encoder generates per revolution. 
		/// This value is the number of pulses on either A or B, not the total number 
		/// of pulses on both A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityAngEncoderPulsesPerRev(string channel, out UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderPulsesPerRev(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the number of pulses the encoder generates per revolution. 
		/// This value is the number of pulses on either A or B, not the total number 
		/// of pulses on both A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityAngEncoderPulsesPerRev(string channel, UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderPulsesPerRev(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityAngEncoderPulsesPerRev(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderPulsesPerRev(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the units to use to return linear velocity measurements 
		/// from the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderUnits(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the units to use to return linear velocity measurements 
		/// from the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderUnits(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityLinEncoderUnits(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderUnits(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the distance that the encoder travels between pulses on 
		/// either A or B, not the total number of pulses on both A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityLinEncoderDistPerPulse(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed so it can be passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderDistPerPulse(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the distance that the encoder travels between pulses on 
		/// either A or B, not the total number of pulses on both A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityLinEncoderDistPerPulse(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderDistPerPulse(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityLinEncoderDistPerPulse(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderDistPerPulse(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies how to count and interpret the pulses the encoder generates on 
		/// signals A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The enum out parameter is zeroed for the by-ref call. Zero need not be a named
			// member.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderDecodingType(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies how to count and interpret the pulses the encoder generates on 
		/// signals A and B.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderDecodingType(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderDecodingType(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderDecodingType(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal to which signal A of the encoder is connected.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCIVelocityEncoderAInputTerm(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCIVelocityEncoderAInputTerm(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// Same retry rule as the other string getters: these two statuses discard the size
				// and query it again from zero.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status on the zero-size pass gives the byte count for the next pass.
				// For example, a status of 16 yields a 16-byte buffer.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The out parameter is assigned before the status check because C# requires it on
				// every normal return.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal to which signal A of the encoder is connected.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputTerm(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The terminal name is converted to UTF-8 the same way as the channel name.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTerm(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputTerm(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTerm(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Encoder.AInput.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is assigned before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputTermCfg(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Encoder.AInput.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTermCfg(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputTermCfg(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTermCfg(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses to count the 
		/// encoder pulses.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before it is passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses to count the 
		/// encoder pulses.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderAInputDigFltrEnable(string channel, out Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The value is an Int32 flag, not a bool. It is zeroed so it can be passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrEnable(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputDigFltrEnable(string channel, Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrEnable(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputDigFltrEnable(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrEnable(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of signal A of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// These two statuses reset the buffer to zero length so the size is queried again.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status with no buffer allocated is taken as the length to allocate.
				// After a sized pass, a positive status falls through and ends the loop.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The text is read before the status check so the out parameter is always assigned
				// when the method returns.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of signal A of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The timebase terminal name is passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies in hertz the rate of the digital input filter timebase of 
		/// signal A of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies in hertz the rate of the digital input filter timebase of 
		/// signal A of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal to which signal B of the encoder is connected.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCIVelocityEncoderBInputTerm(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCIVelocityEncoderBInputTerm(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// These two statuses restart the sizing query from a zero-length buffer.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status on the sizing pass is the length for the next buffer, for
				// example 30 bytes for a status of 30.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The out parameter is assigned before the check, as C# requires on every normal
				// exit.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal to which signal B of the encoder is connected.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputTerm(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The terminal name is passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTerm(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputTerm(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTerm(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Encoder.BInput.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is assigned before it is passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputTermCfg(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Encoder.BInput.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTermCfg(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputTermCfg(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTermCfg(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses to count the 
		/// encoder pulses.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses to count the 
		/// encoder pulses.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderBInputDigFltrEnable(string channel, out Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The value is an Int32 flag. It is zeroed so it can be passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrEnable(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputDigFltrEnable(string channel, Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrEnable(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputDigFltrEnable(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrEnable(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of signal B of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// These two statuses restart the size query with a zero-length buffer.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status from the zero-size pass sets the allocation size for the
				// retry.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The text is read before the status check so the out parameter is assigned.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of signal B of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The timebase terminal name is passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies in hertz the rate of the digital input filter timebase of 
		/// signal B of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies in hertz the rate of the digital input filter timebase of 
		/// signal B of the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the time over which to measure when calculating the linear 
		/// or angular velocity from the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityMeasTime(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityMeasTime(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the time over which to measure when calculating the linear 
		/// or angular velocity from the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityMeasTime(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityMeasTime(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityMeasTime(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityMeasTime(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the divisor for the counter timebase used for measuring 
		/// linear or angular velocity on the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCIVelocityDiv(string channel, out UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCIVelocityDiv(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the divisor for the counter timebase used for measuring 
		/// linear or angular velocity on the encoder.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCIVelocityDiv(string channel, UInt32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCIVelocityDiv(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCIVelocityDiv(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCIVelocityDiv(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the units to use to return edge separation measurements from 
		/// the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The enum out parameter is zeroed for the by-ref call. Zero need not be a named
			// member of TimeUnits3.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepUnits(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the units to use to return edge separation measurements from 
		/// the channel.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepUnits(string channel, TimeUnits3 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepUnits(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepUnits(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepUnits(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the name of the terminal of the first signal for 
		/// two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCITwoEdgeSepFirstTerm(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCITwoEdgeSepFirstTerm(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// These two statuses send the loop back to the zero-length sizing pass.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status while bufferSize is zero is the required length. Once a buffer
				// is sized, a positive status ends the loop below.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The out parameter is assigned before the check because C# requires it on every
				// normal return.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the name of the terminal of the first signal for 
		/// two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstTerm(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The first-terminal name is passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTerm(handle, channelBytes, dataBytes), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepFirstTerm(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTerm(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Two Edge Sep.First.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITwoEdgeSepFirstTermCfg(string channel, out InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstTermCfg(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the configuration of the terminal specificied in DAQmx Set CI Two Edge Sep.First.Term.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstTermCfg(string channel, InputTermCfg2 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTermCfg(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepFirstTermCfg(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTermCfg(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses for the 
		/// first signal of two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the level of the input logic that DAQmx  uses for the 
		/// first signal of two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, LogicLvlBehavior data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITwoEdgeSepFirstDigFltrEnable(string channel, out Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The value is an Int32 flag. It is zeroed so it can be passed by ref.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrEnable(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Indicates whether the channel applies the digital input filter to the signal. 
		/// The digital filter delays a signal from being recognized until the signal 
		/// maintains a high or low stage over a specified time, the pulse width.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstDigFltrEnable(string channel, Int32 data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrEnable(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepFirstDigFltrEnable(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrEnable(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		public void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The out parameter is zeroed before the by-ref call.
			data = 0;
			DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelBytes, ref data), this.logger);
		}

		/// <summary>
		/// Specifies the minimum pulse width the filter recognizes as a valid pulse 
		/// in seconds.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, Double data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelBytes, data), this.logger);
		}

		/// <summary>
		/// Resets to its default value. Call this function to reset a property
		/// to its default value.
		/// </summary>
		/// <param name="channel">channel</param>
		public void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel)
		{
			var channelBytes = Utf8.ConvertString(channel);
			DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelBytes), this.logger);
		}

		
		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of the first signal for two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The current value of the property.</param>
		[SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
		public void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			int bufferSize = 0;
			for (;;)
			{
				var builder = new Utf8.Builder(bufferSize);
				var status = Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, channelBytes, builder.Bytes, (UInt32)bufferSize);
				// These two statuses discard the current size and query it again from zero.
				if (status == -200234 || status == 200026)
				{
					bufferSize = 0;
					continue;
				}
				// A positive status on the sizing pass gives the buffer length for the next pass.
				if (status > 0 && bufferSize == 0)
				{
					bufferSize = status;
					continue;
				}
				// The text is read before the check so the out parameter is always set on return.
				data = builder.ToString();
				DaqException.ThrowOnError(status, this.logger);
				break;
			}
		}

		/// <summary>
		/// Specifies the terminal of the timebase to use for the digital input filter 
		/// of the first signal for two-edge separation measurements.
		/// </summary>
		/// <param name="channel">channel</param>
		/// <param name="data">The value to which to set the property.</param>
		public void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, String data)
		{
			var channelBytes = Utf8.ConvertString(channel);
			// The timebase terminal name is passed to the driver as UTF-8 bytes.
			var dataBytes = Utf8.ConvertString(data);
			DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, channelBytes, dataBytes), this.logger);
		}
	}
}
