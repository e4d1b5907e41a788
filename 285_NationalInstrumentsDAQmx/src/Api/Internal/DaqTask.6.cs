using System;
using System.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugins;
using AcquisitionType = NationalInstruments.DAQmx.SystemDesigner.Plugins.AcquisitionType;
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : System.IDisposable, IDaqTask
	{
		/// <summary>
		/// Enable the period measurement tolerance algorithm.
		/// This property is available only for digital channels
		/// and when a period measurement method uses a time base to time the signal..
		/// </summary>
		public void SetCIPeriodDigSyncEnable(System.String  channel, System.Int32  @data)
		{
            // Every accessor in this part follows one order. First the channel name is converted
            // with Utf8.ConvertString. Then the native function is called with the task handle.
            // Then its return code goes to ThrowOnError, so callers see a driver failure as an
            // exception rather than as a status value. Keep ThrowOnError as the last step so
            // nothing after it runs on a failing call.
            var channelStr = Utf8.ConvertString(channel);
            // The Int32 enable value goes to the driver exactly as given. Nothing here limits it
            // to particular values, so any range check is up to the driver.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodDigSyncEnable(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Resets the digital period measurement tolerance algorithm.
		/// </summary>
		public void ResetCIPeriodDigSyncEnable(System.String  channel)
		{
            // A reset passes only the handle and channel, with no value. What the property returns
            // to is decided by the driver.
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodDigSyncEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates when the clock cycle starts during measurement.
		/// </summary>
		public void GetCIPeriodStartingEdge(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // A ref argument must be definitely assigned before the call, so the out value is
            // seeded with default(Edge1) first. On a normal return, the caller sees whatever the
            // native call left in it.
            @data = default(NationalInstruments.DAQmx.Api.Internal.Edge1);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPeriodStartingEdge(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates when the clock cycle starts during measurement.
		/// </summary>
		public void SetCIPeriodStartingEdge(System.String  channel, NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodStartingEdge(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates when the clock cycle starts during measurement.
		/// </summary>
		public void ResetCIPeriodStartingEdge(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodStartingEdge(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the method to determine period measurements.
		/// </summary>
		public void GetCIPeriodMeasMeth(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default because it is passed by ref. The driver call then
            // supplies the measurement method.
            @data = default(NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPeriodMeasMeth(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the method to determine period measurements.
		/// </summary>
		public void SetCIPeriodMeasMeth(System.String  channel, NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodMeasMeth(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the method to determine period measurements.
		/// </summary>
		public void ResetCIPeriodMeasMeth(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodMeasMeth(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies if averaging is enabled for frequency and period measurement when the device measures the low frequency with two counters method.
		/// </summary>
		public void GetCIPeriodEnableAveraging(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The seed of 0 is only there to satisfy the ref rule. When ThrowOnError returns, the
            // value is whatever the driver wrote.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPeriodEnableAveraging(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies if averaging is enabled for frequency and period measurement when the device measures the low frequency with two counters method.
		/// </summary>
		public void SetCIPeriodEnableAveraging(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodEnableAveraging(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies if averaging is enabled for frequency and period measurement when the device measures the low frequency with two counters method.
		/// </summary>
		public void ResetCIPeriodEnableAveraging(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodEnableAveraging(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the minimum length of time in seconds to measure when the device measures the low frequency with two counters method.
		/// </summary>
		public void GetCIPeriodMeasTime(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0 for the ref call. The measurement time comes back in seconds as a
            // double.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPeriodMeasTime(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the minimum length of time in seconds to measure when the device measures the low frequency with two counters method.
		/// </summary>
		public void SetCIPeriodMeasTime(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The time in seconds is passed unchanged. Zero, negative or NaN values are not
            // filtered here, so the driver decides whether they are accepted.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodMeasTime(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the minimum length of time in seconds to measure when the device measures the low frequency with two counters method.
		/// </summary>
		public void ResetCIPeriodMeasTime(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodMeasTime(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the number of pulses of the divided source to count to calculate one sample. This property is used when you select the low frequency with one counter measurement method.
		/// </summary>
		public void GetCIPeriodDiv(System.String  channel, out System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The divisor is unsigned, so a negative value cannot
            // come back through this signature.
            @data = (System.UInt32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPeriodDiv(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the number of pulses of the divided source to count to calculate one sample. This property is used when you select the low frequency with one counter measurement method.
		/// </summary>
		public void SetCIPeriodDiv(System.String  channel, System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // UInt32 keeps the divisor from being negative. A value of 0 is not rejected here and
            // goes straight to the driver.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPeriodDiv(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the number of pulses of the divided source to count to calculate one sample. This property is used when you select the low frequency with one counter measurement method.
		/// </summary>
		public void ResetCIPeriodDiv(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPeriodDiv(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the input terminal of the signal to count. The terminal can be a pin on the DAQ device or a PFI terminal.
		/// </summary>
		public void GetCICountEdgesTerm(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Starting at 0 makes the first native call pass no room for text. Its positive result
            // is then read as the size to allocate on the next pass.
            int bufferSize = 0;
            // builder and errVal are declared outside the loop because both are read after it
            // ends: the text from the last builder and the code from the last call.
            Utf8.Builder builder;
            int errVal;
            // This loop has no counter or limit. It ends only through the final else branch below,
            // so every exit path goes through that branch.
            for (; ; )
            {
                // A new builder is made on every pass. The first pass is built with size 0, and
                // only a later pass gets the size the driver reported. If the very first call
                // returns 0, the loop ends holding the zero-sized builder, and its text is what
                // data receives.
                builder = new Utf8.Builder(bufferSize);
                // bufferSize is only ever 0 or a positive driver result at this point, so the
                // checked cast to uint does not overflow in this loop. If a negative size ever
                // reached it, the check would throw OverflowException rather than pass a huge
                // unsigned length to native code.
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesTerm(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Each pass has one of three outcomes. If the result is positive while the size is
                // still 0, it is the length the driver reported, and the next pass uses it. For
                // example, a result of 12 makes the second pass build a builder of size 12 and
                // pass 12u. If the result is one of the two listed codes, the size drops back to
                // 0, so the next pass starts again with a fresh size query rather than retrying
                // with the old length. Any other result ends the loop: zero, any other negative
                // code, or a positive value returned after a non-zero size was passed.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // data is assigned before the error check. That way it holds the builder's text
            // whenever ThrowOnError returns without throwing, and the out parameter is definitely
            // assigned on the normal return path.
            data = builder.ToString();
			// This checks the result of the last pass, not the size query. A positive size result
			// never gets here because it always triggers another pass. A failure on the read pass
			// is reported here after data has already been set.
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the input terminal of the signal to count. The terminal can be a pin on the DAQ device or a PFI terminal.
		/// </summary>
		public void SetCICountEdgesTerm(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The terminal name is converted the same way as the channel name before it is passed
            // to native code. Both strings are converted before the native call.
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesTerm(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the input terminal of the signal to count. The terminal can be a pin on the DAQ device or a PFI terminal.
		/// </summary>
		public void ResetCICountEdgesTerm(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesTerm(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Count Terminal.
		/// </summary>
		public void GetCICountEdgesTermCfg(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the default terminal configuration because the value is passed by ref.
            // The driver call fills in the real one.
            @data = default(NationalInstruments.DAQmx.Api.Internal.InputTermCfg2);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesTermCfg(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Count Terminal.
		/// </summary>
		public void SetCICountEdgesTermCfg(System.String  channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesTermCfg(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Count Terminal.
		/// </summary>
		public void ResetCICountEdgesTermCfg(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesTermCfg(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Count Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void GetCICountEdgesLogicLvlBehavior(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call. The logic level behavior comes from
            // the driver.
            @data = default(NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesLogicLvlBehavior(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Count Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void SetCICountEdgesLogicLvlBehavior(System.String  channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesLogicLvlBehavior(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Count Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void ResetCICountEdgesLogicLvlBehavior(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesLogicLvlBehavior(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal.
		/// </summary>
		public void GetCICountEdgesDigFltrEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The filter enable flag is returned as an Int32, not
            // a bool.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDigFltrEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal.
		/// </summary>
		public void SetCICountEdgesDigFltrEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDigFltrEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal.
		/// </summary>
		public void ResetCICountEdgesDigFltrEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDigFltrEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse.
		/// </summary>
		public void GetCICountEdgesDigFltrMinPulseWidth(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0 for the ref call. The minimum pulse width comes back in seconds.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDigFltrMinPulseWidth(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse.
		/// </summary>
		public void SetCICountEdgesDigFltrMinPulseWidth(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The width is in seconds, so one microsecond is passed as 1e-6. The value is not
            // converted or range-checked here.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDigFltrMinPulseWidth(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse.
		/// </summary>
		public void ResetCICountEdgesDigFltrMinPulseWidth(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDigFltrMinPulseWidth(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase.
		/// </summary>
		public void GetCICountEdgesDigFltrTimebaseSrc(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int errVal;
            for (; ; )
            {
                // A new builder each pass. The first pass uses size 0, so the timebase source text
                // is only copied on a pass that used the size the driver reported.
                builder = new Utf8.Builder(bufferSize);
                // The checked cast cannot overflow because bufferSize is only 0 or a positive
                // driver result.
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDigFltrTimebaseSrc(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Same rules as the count terminal getter. A positive result with size 0 becomes
                // the length for the next pass. The two listed codes restart from a size query.
                // Anything else ends the loop and is checked after the text is copied out.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // Set before the error check, so a normal return always carries the text from the last
            // builder.
            data = builder.ToString();
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase.
		/// </summary>
		public void SetCICountEdgesDigFltrTimebaseSrc(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDigFltrTimebaseSrc(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase.
		/// </summary>
		public void ResetCICountEdgesDigFltrTimebaseSrc(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDigFltrTimebaseSrc(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal.
		/// </summary>
		public void GetCICountEdgesDigFltrTimebaseRate(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0 for the ref call. The timebase rate comes back in hertz.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDigFltrTimebaseRate(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal.
		/// </summary>
		public void SetCICountEdgesDigFltrTimebaseRate(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The rate is in hertz, so a 20 MHz timebase is passed as 20e6. No check is made here.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDigFltrTimebaseRate(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal.
		/// </summary>
		public void ResetCICountEdgesDigFltrTimebaseRate(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDigFltrTimebaseRate(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.
		/// </summary>
		public void GetCICountEdgesDigSyncEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The sync enable flag is returned as an Int32.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDigSyncEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.
		/// </summary>
		public void SetCICountEdgesDigSyncEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDigSyncEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.
		/// </summary>
		public void ResetCICountEdgesDigSyncEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDigSyncEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to increment or decrement the counter on each edge.
		/// </summary>
		public void GetCICountEdgesDir(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.CountDirection1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call. The count direction comes from the
            // driver.
            @data = default(NationalInstruments.DAQmx.Api.Internal.CountDirection1);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDir(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to increment or decrement the counter on each edge.
		/// </summary>
		public void SetCICountEdgesDir(System.String  channel, NationalInstruments.DAQmx.Api.Internal.CountDirection1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDir(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to increment or decrement the counter on each edge.
		/// </summary>
		public void ResetCICountEdgesDir(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDir(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the terminal for the digital input that controls the direction of the counting.
		/// </summary>
		public void GetCICountEdgesDirTerm(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int errVal;
            for (; ; )
            {
                // A new builder each pass, starting at size 0. The direction terminal text comes
                // from whichever builder was used on the last pass.
                builder = new Utf8.Builder(bufferSize);
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesDirTerm(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Same size-query loop. A positive result with size 0 is the length for the next
                // pass. For example, a result of 8 gives a second pass with a builder of size 8
                // and a length of 8u. The two listed codes reset to a fresh size query. Anything
                // else ends the loop.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // The text is copied before ThrowOnError, so it is set whenever that call returns.
            data = builder.ToString();
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the terminal for the digital input that controls the direction of the counting.
		/// </summary>
		public void SetCICountEdgesDirTerm(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The terminal name is converted before the call, the same way as the channel.
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesDirTerm(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the terminal for the digital input that controls the direction of the counting.
		/// </summary>
		public void ResetCICountEdgesDirTerm(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesDirTerm(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Direction Terminal. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirTermCfg(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the default terminal configuration for the ref call on the direction
            // terminal.
            @data = default(NationalInstruments.DAQmx.Api.Internal.InputTermCfg2);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirTermCfg(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Direction Terminal. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirTermCfg(System.String  channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirTermCfg(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Direction Terminal. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirTermCfg(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirTermCfg(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Direction Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void GetCICountEdgesCountDirLogicLvlBehavior(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call. The value returned is the direction
            // terminal's logic level behavior.
            @data = default(NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirLogicLvlBehavior(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Direction Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void SetCICountEdgesCountDirLogicLvlBehavior(System.String  channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirLogicLvlBehavior(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Direction Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively.
		/// </summary>
		public void ResetCICountEdgesCountDirLogicLvlBehavior(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirLogicLvlBehavior(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call on the direction filter enable flag.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirDigFltrEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirDigFltrEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirDigFltrEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirDigFltrEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirDigFltrEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrMinPulseWidth(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0. The direction filter's minimum pulse width comes back in seconds.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirDigFltrMinPulseWidth(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirDigFltrMinPulseWidth(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The width is in seconds, so 5e-6 means five microseconds. It is passed unchanged.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirDigFltrMinPulseWidth(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Direction Dig Filter Min Pulse Width in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirDigFltrMinPulseWidth(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirDigFltrMinPulseWidth(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Direction Dig Filter Timebase Src in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrTimebaseSrc(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int errVal;
            for (; ; )
            {
                // The first pass uses a zero-sized builder. Later passes use the size the driver
                // reported.
                builder = new Utf8.Builder(bufferSize);
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseSrc(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Same size-query loop as the other string getters. A positive result with size 0
                // becomes the next length. The two listed codes start over from size 0. Any other
                // result ends the loop and goes to the error check below.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // Copied out before the error check, so a normal return always carries the last
            // builder's text.
            data = builder.ToString();
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Direction Dig Filter Timebase Src in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirDigFltrTimebaseSrc(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The timebase source name is converted before the call.
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseSrc(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Direction Dig Filter Timebase Src in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirDigFltrTimebaseSrc(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseSrc(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Direction Dig Filter Timebase Rate in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirDigFltrTimebaseRate(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0. The direction filter timebase rate comes back in hertz.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirDigFltrTimebaseRate(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Direction Dig Filter Timebase Rate in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirDigFltrTimebaseRate(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The rate is in hertz and is passed unchanged.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirDigFltrTimebaseRate(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Direction Dig Filter Timebase Rate in that low levels on the terminal indicate negative counting when you use this filter. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirDigFltrTimebaseRate(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirDigFltrTimebaseRate(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.  Differs from Direction Digital Sync Enable in that low levels on the terminal indicate negative counting when you use synchronization. (See Direction Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountDirDigSyncEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call on the direction sync enable flag.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountDirDigSyncEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.  Differs from Direction Digital Sync Enable in that low levels on the terminal indicate negative counting when you use synchronization. (See Direction Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountDirDigSyncEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountDirDigSyncEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready.  Differs from Direction Digital Sync Enable in that low levels on the terminal indicate negative counting when you use synchronization. (See Direction Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountDirDigSyncEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountDirDigSyncEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count before counting begins.
		/// </summary>
		public void GetCICountEdgesInitialCnt(System.String  channel, out System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The initial count is unsigned.
            @data = (System.UInt32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesInitialCnt(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count before counting begins.
		/// </summary>
		public void SetCICountEdgesInitialCnt(System.String  channel, System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Any UInt32 from 0 to 4294967295 is passed through. No range is enforced here.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesInitialCnt(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count before counting begins.
		/// </summary>
		public void ResetCICountEdgesInitialCnt(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesInitialCnt(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge to increment or decrement the counter.
		/// </summary>
		public void GetCICountEdgesActiveEdge(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call. The active counting edge comes from
            // the driver.
            @data = default(NationalInstruments.DAQmx.Api.Internal.Edge1);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesActiveEdge(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge to increment or decrement the counter.
		/// </summary>
		public void SetCICountEdgesActiveEdge(System.String  channel, NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesActiveEdge(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge to increment or decrement the counter.
		/// </summary>
		public void ResetCICountEdgesActiveEdge(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesActiveEdge(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to reset the count to the value in Initial Count when the gate signal transitions to the counting state.
		/// </summary>
		public void GetCICountEdgesCountResetEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call on the count reset enable flag.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to reset the count to the value in Initial Count when the gate signal transitions to the counting state.
		/// </summary>
		public void SetCICountEdgesCountResetEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to reset the count to the value in Initial Count when the gate signal transitions to the counting state.
		/// </summary>
		public void ResetCICountEdgesCountResetEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count when Count Reset Enable is enabled.
		/// </summary>
		public void GetCICountEdgesCountResetResetCount(System.String  channel, out System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The reset count is unsigned.
            @data = (System.UInt32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetResetCount(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count when Count Reset Enable is enabled.
		/// </summary>
		public void SetCICountEdgesCountResetResetCount(System.String  channel, System.UInt32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Any UInt32 value is passed through unchanged. Whether it takes effect also depends
            // on the count reset enable setting.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetResetCount(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the value to which to set the count when Count Reset Enable is enabled.
		/// </summary>
		public void ResetCICountEdgesCountResetResetCount(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetResetCount(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the source terminal of the signal that resets (rearms) counting.
		/// </summary>
		public void GetCICountEdgesCountResetTerm(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int errVal;
            for (; ; )
            {
                // A new builder each pass. The reset terminal text is read from the builder of the
                // last pass.
                builder = new Utf8.Builder(bufferSize);
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetTerm(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Same size-query loop. A positive result with size 0 is used as the next length,
                // the two listed codes restart from a size query, and anything else ends the loop.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // Set before ThrowOnError, so the value is in place on every normal return.
            data = builder.ToString();
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the source terminal of the signal that resets (rearms) counting.
		/// </summary>
		public void SetCICountEdgesCountResetTerm(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The reset terminal name is converted before the call.
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetTerm(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies the source terminal of the signal that resets (rearms) counting.
		/// </summary>
		public void ResetCICountEdgesCountResetTerm(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetTerm(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Reset Terminal. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetTermCfg(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the default terminal configuration for the ref call on the reset
            // terminal.
            @data = default(NationalInstruments.DAQmx.Api.Internal.InputTermCfg2);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetTermCfg(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Reset Terminal. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetTermCfg(System.String  channel, NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetTermCfg(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Indicates the input terminal configuration for Reset Terminal. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetTermCfg(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetTermCfg(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Reset Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetLogicLvlBehavior(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call on the reset terminal's logic level
            // behavior.
            @data = default(NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetLogicLvlBehavior(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Reset Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetLogicLvlBehavior(System.String  channel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetLogicLvlBehavior(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies how the logic level of Reset Terminal is determined. If you select a Nonperiodic + VIH or Nonperiodic + VIL option, you must ensure that the input signal always at a logic high or low respectively. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetLogicLvlBehavior(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetLogicLvlBehavior(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetDigFltrEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call on the reset filter enable flag.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetDigFltrEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to apply the pulse width filter to the signal. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetDigFltrEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetDigFltrMinPulseWidth(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0. The reset filter's minimum pulse width comes back in seconds.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrMinPulseWidth(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetDigFltrMinPulseWidth(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The width is in seconds and is passed unchanged.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrMinPulseWidth(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies in seconds the minimum pulse width the filter recognizes as a valid pulse. Differs from Reset Dig Filter Min Pulse Width in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetDigFltrMinPulseWidth(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrMinPulseWidth(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Reset Dig Filter Timebase Src in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetDigFltrTimebaseSrc(System.String  channel, out System.String data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int errVal;
            for (; ; )
            {
                // The first pass is built with size 0. Only a pass with the reported size can
                // carry the timebase source text.
                builder = new Utf8.Builder(bufferSize);
                errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseSrc(@handle, channelStr, builder.Bytes, checked((uint)bufferSize));
                // Same size-query loop as the other string getters. A positive result with size 0
                // becomes the next length, the two listed codes start over, and any other result
                // ends the loop.
                if (-200234 == errVal || 200026 == errVal) bufferSize = 0;
                else if (0 < errVal && bufferSize == 0) bufferSize = errVal;
                else break;
            }

            // Copied out before the error check, like the other string getters.
            data = builder.ToString();
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Reset Dig Filter Timebase Src in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetDigFltrTimebaseSrc(System.String  channel, System.String  data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The reset filter timebase source name is converted before the call.
            var dataStr = Utf8.ConvertString(data);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseSrc(@handle, channelStr, dataStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the input terminal, including the module prefix, of the signal to use as the pulse width filter's timebase. Differs from Reset Dig Filter Timebase Src in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetDigFltrTimebaseSrc(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseSrc(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Reset Dig Filter Timebase Rate in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetDigFltrTimebaseRate(System.String  channel, out System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0.0. The reset filter timebase rate comes back in hertz.
            @data = (System.Double )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigFltrTimebaseRate(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Reset Dig Filter Timebase Rate in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetDigFltrTimebaseRate(System.String  channel, System.Double  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // The rate is in hertz and is passed unchanged.
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigFltrTimebaseRate(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// For a counter, specifies the rate in hertz of the pulse width filter's timebase signal. Differs from Reset Dig Filter Timebase Rate in that low levels on the terminal do not indicate reset of the counter when you use this filter. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetDigFltrTimebaseRate(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigFltrTimebaseRate(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready. Differs from Reset Digital Sync Enable in that low levels on the terminal do not indicate reset of the counter when you use synchronization. (See Reset Count Edges .)
		/// </summary>
		public void GetCICountEdgesCountResetDigSyncEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call on the reset sync enable flag.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetDigSyncEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready. Differs from Reset Digital Sync Enable in that low levels on the terminal do not indicate reset of the counter when you use synchronization. (See Reset Count Edges .)
		/// </summary>
		public void SetCICountEdgesCountResetDigSyncEnable(System.String  channel, System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetDigSyncEnable(@handle, channelStr, (int)@data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Enables digital synhronization for the counter.  Digital synchronization gets the count from counter flip flops so there is no danger of missing edges.  If you enable digital synchronization, the count is only ready to be read when the Sample Clock is high.  Because of this, there is a min rate of counting. Configure the sample clock high ticks property for the task to read when the count is ready. Differs from Reset Digital Sync Enable in that low levels on the terminal do not indicate reset of the counter when you use synchronization. (See Reset Count Edges .)
		/// </summary>
		public void ResetCICountEdgesCountResetDigSyncEnable(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetDigSyncEnable(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge of the signal that resets the count to initiate the reset.
		/// </summary>
		public void GetCICountEdgesCountResetActiveEdge(System.String  channel, out NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with the enum default for the ref call. The reset's active edge comes from
            // the driver.
            @data = default(NationalInstruments.DAQmx.Api.Internal.Edge1);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesCountResetActiveEdge(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge of the signal that resets the count to initiate the reset.
		/// </summary>
		public void SetCICountEdgesCountResetActiveEdge(System.String  channel, NationalInstruments.DAQmx.Api.Internal.Edge1 @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICountEdgesCountResetActiveEdge(@handle, channelStr, @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies on which edge of the signal that resets the count to initiate the reset.
		/// </summary>
		public void ResetCICountEdgesCountResetActiveEdge(System.String  channel)
		{
            var channelStr = Utf8.ConvertString(channel);
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICountEdgesCountResetActiveEdge(@handle, channelStr);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
		/// <summary>
		/// Specifies whether to enable the counting gate. If you do not enable this attribute, the count always increments or decrements.
		/// </summary>
		public void GetCICountEdgesGateEnable(System.String  channel, out System.Int32  @data)
		{
            var channelStr = Utf8.ConvertString(channel);
            // Seeded with 0 for the ref call. The gate enable flag is returned as an Int32.
            @data = (System.Int32 )0;
            int errVal = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICountEdgesGateEnable(@handle, channelStr, ref @data);
			NationalInstruments.DAQmx.Api.Internal.DaqException.ThrowOnError(errVal, @logger);
		}
	}
}
