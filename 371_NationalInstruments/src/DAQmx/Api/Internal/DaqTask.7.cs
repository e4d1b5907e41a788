/// <remarks>
/// This file is auto-generated. Do not edit!
/// </remarks>
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using System.Diagnostics;
    
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassEnable(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassEnable(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the effective frequency, in hertz, of the ADC anti-aliasing filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAILowpassCutoffFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassCutoffFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the effective frequency, in hertz, of the ADC anti-aliasing filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAILowpassCutoffFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassCutoffFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassCutoffFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassCutoffFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the source of the Switch Capacitor clock . This clock is used to change the
        /// filter's cutoff frequency.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAILowpassSwitchCapClkSrc(string channel, out NationalInstruments.DAQmx.Api.SourceSelection data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.SourceSelection);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapClkSrc(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the source of the Switch Capacitor clock. This clock is used to change the
        /// filter's cutoff frequency.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAILowpassSwitchCapClkSrc(string channel, NationalInstruments.DAQmx.Api.SourceSelection data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapClkSrc(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassSwitchCapClkSrc(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapClkSrc(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the externally supplied Switch Capacitor clock .
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAILowpassSwitchCapExtClkFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapExtClkFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the expected frequency of an externally supplied Switch Capacitor clock input and
        /// also may indicate the capabilities of the terminal's filtering.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAILowpassSwitchCapExtClkFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapExtClkFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassSwitchCapExtClkFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapExtClkFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Factor by which to divide the source of the externally supplied Switch Capacitor
        /// clock . The resulting frequency is used when the filter setting is set to Auto.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAILowpassSwitchCapExtClkDiv(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapExtClkDiv(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the factor by which to divide the source of the externally supplied Switch
        /// Capacitor clock .  This resulting frequency is used when the filter setting is set to
        /// Auto.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAILowpassSwitchCapExtClkDiv(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapExtClkDiv(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassSwitchCapExtClkDiv(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapExtClkDiv(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Factor by which to divide the source of the Switch Capacitor clock .
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAILowpassSwitchCapOutClkDiv(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAILowpassSwitchCapOutClkDiv(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the factor by which to divide the source of the Switch Capacitor clock .
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAILowpassSwitchCapOutClkDiv(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAILowpassSwitchCapOutClkDiv(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the underlying ADC anti-aliasing filter setting of the virtual channel you
        /// specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAILowpassSwitchCapOutClkDiv(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAILowpassSwitchCapOutClkDiv(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Enables or disables the digital filter for an analog input channel.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrEnable(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrEnable(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Enables or disables the digital filter for an analog input channel.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrEnable(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrEnable(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrEnable(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrEnable(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the filter selection for the digital filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrType(string channel, out NationalInstruments.DAQmx.Api.FilterType2 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.FilterType2);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrType(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the filter selection for the digital filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrType(string channel, NationalInstruments.DAQmx.Api.FilterType2 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrType(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrType(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrType(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the filter response.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrResponse(string channel, out NationalInstruments.DAQmx.Api.FilterResponse data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.FilterResponse);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrResponse(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the filter response.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrResponse(string channel, NationalInstruments.DAQmx.Api.FilterResponse data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrResponse(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrResponse(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrResponse(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the filter order. Higher order filters have a faster rolloff than lower order
        /// filters. However, higher order filters also result in a greater phase offset of the
        /// output signal. Refer to the device documentation for more information regarding the
        /// valid range of filter orders for each device.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrOrder(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrOrder(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the filter order. Higher order filters have a faster rolloff than lower order
        /// filters. However, higher order filters also result in a greater phase offset of the
        /// output signal. Refer to the device documentation for more information regarding the
        /// valid range of filter orders for each device.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrOrder(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrOrder(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrOrder(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrOrder(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, above which to attenuate the input signal.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrLowpassCutoffFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrLowpassCutoffFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, above which to attenuate the input signal.  The
        /// frequency you specify is internally coerced as follows: f = f * sampClk rate Where f is
        /// the frequency you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrLowpassCutoffFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrLowpassCutoffFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrLowpassCutoffFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrLowpassCutoffFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, below which to attenuate the input signal.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrHighpassCutoffFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrHighpassCutoffFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, below which to attenuate the input signal.  The
        /// frequency you specify is internally coerced as follows: f = f * sampClk rate Where f is
        /// the frequency you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrHighpassCutoffFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrHighpassCutoffFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrHighpassCutoffFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrHighpassCutoffFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, at the center of the passband or stopband of the bandpass
        /// or bandstop filter, respectively.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrBandpassCenterFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrBandpassCenterFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, at the center of the passband or stopband of the bandpass
        /// or bandstop filter, respectively.  The value must be between 0 and Nyquist (sample
        /// rate / 2).  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrBandpassCenterFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrBandpassCenterFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrBandpassCenterFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrBandpassCenterFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, of the passband or stopband above and below the
        /// Bandpass Center Frequency.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrBandpassWidth(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrBandpassWidth(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, of the passband or stopband above and below the
        /// Bandpass Center Frequency.  The frequency you specify is internally coerced as follows:
        /// f = f * sampClk rate where f is the frequency you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrBandpassWidth(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrBandpassWidth(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrBandpassWidth(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrBandpassWidth(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, at the center of the stopband of the notch filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrNotchCenterFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrNotchCenterFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, at the center of the stopband of the notch filter. The value
        /// must be between 0 and Nyquist (sampling rate / 2).  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrNotchCenterFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrNotchCenterFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrNotchCenterFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrNotchCenterFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency, in hertz, of the stopband, or the output of the notch filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrNotchWidth(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIDigFltrNotchWidth(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency, in hertz, of the stopband, or the output of the notch filter. The
        /// frequency you specify is internally coerced as follows: f = f x sampling rate where f
        /// is the frequency you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrNotchWidth(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrNotchWidth(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrNotchWidth(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrNotchWidth(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the coefficients of a custom FIR filter. These coefficients correspond to the
        /// digital FIR filters feed-forward coefficients b from the difference equation.
        /// The first entry corresponds to the coefficient b , the second entry corresponds to the
        /// coefficient b , and so on. The number of coefficients determines the order of the
        /// filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDigFltrCoeff(string channel, out double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                data = new double[sizeOfArray];
                var resultFromNative = Native.DAQmxGetAIDigFltrCoeff(handle, channelNativeString, data, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative)
                {
                    Trace.Assert(sizeOfArray == 0, "This entry point is not properly following the C APIs contract");
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Sets the coefficients of a custom FIR filter. These coefficients correspond to the
        /// digital FIR filters feed-forward coefficients b from the difference equation.
        /// The first entry corresponds to the coefficient b , the second entry corresponds to the
        /// coefficient b , and so on.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDigFltrCoeff(string channel, double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDigFltrCoeff(handle, channelNativeString, data, (UInt32)data.Length), logger);
        }

	        /// <summary>
        /// Resets the digital filter type of the virtual channel you specify.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDigFltrCoeff(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDigFltrCoeff(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Enables separate filter settings for individual channels.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterEnable(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterEnable(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Enables separate filter settings for individual channels.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterEnable(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterEnable(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterEnable(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterEnable(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the frequency in hertz at which to set the corner frequency or center frequency of
        /// the filter. The Response attribute determines whether the value of this attribute
        /// represents a corner or center frequency.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterFreq(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterFreq(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the frequency in hertz at which to set the corner frequency or center frequency of
        /// the filter. The Response attribute determines whether the value of this attribute
        /// represents a corner or center frequency.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterFreq(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterFreq(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterFreq(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterFreq(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the type of filter response.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterResponse(string channel, out NationalInstruments.DAQmx.Api.FilterResponse1 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.FilterResponse1);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterResponse(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the type of filter response.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterResponse(string channel, NationalInstruments.DAQmx.Api.FilterResponse1 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterResponse(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterResponse(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterResponse(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the order of the filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterOrder(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterOrder(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the order of the filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterOrder(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterOrder(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterOrder(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterOrder(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the time by which the data is shifted because of the filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterDelay(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelay(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Gets the units in which to express the filter delay.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterDelayUnits(string channel, out NationalInstruments.DAQmx.Api.DigitalWidthUnits4 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.DigitalWidthUnits4);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelayUnits(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the units in which to express the filter delay.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterDelayUnits(string channel, NationalInstruments.DAQmx.Api.DigitalWidthUnits4 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterDelayUnits(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterDelayUnits(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterDelayUnits(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Enables removal of the phase shift introduced by the pass-band of the filter.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIRemoveFilterDelay(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIRemoveFilterDelay(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Enables removal of the phase shift introduced by the pass-band of the filter.  If you
        /// enable this property, NI-DAQmx changes the sample clock rate when you start the task to
        /// compensate for the filter delay.  The task will acquire additional samples to
        /// compensate for the filter delay and NI-DAQmx will discard samples in the pass-band of
        /// the filter to remove the filter delay from your acquired data. Finite Analog Input
        /// tasks - NI-DAQmx changes the sample rate but continues to acquire the amount of samples
        /// you request. Continuous Analog Input tasks - NI-DAQmx changes the sample rate
        /// but returns the amount of samples you request from each call to the read function.
        /// This changes the rate at which your read calls return data but does not change the
        /// amount of data returned by each call.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIRemoveFilterDelay(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIRemoveFilterDelay(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIRemoveFilterDelay(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIRemoveFilterDelay(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the time by which to shift data.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIFilterDelayAdjustment(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIFilterDelayAdjustment(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the time by which to shift data.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIFilterDelayAdjustment(string channel, double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIFilterDelayAdjustment(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the filter settings to the default values.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIFilterDelayAdjustment(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIFilterDelayAdjustment(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Gets the number of samples that NI-DAQmx averages together when it acquires a single
        /// point. The value of this property is not used in 1 sample modes.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIAveragingWinSize(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIAveragingWinSize(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets the number of samples that NI-DAQmx averages together when it acquires a single
        /// point. The value of this property is not used in 1 sample modes.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIAveragingWinSize(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIAveragingWinSize(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the averaging window size to its default value.  
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIAveragingWinSize(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIAveragingWinSize(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Returns the units of Resolution for the channel. Some devices use different processes
        /// for low and high ranges, so numeric resolution as well as native resolution may vary.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIResolutionUnits(string channel, out NationalInstruments.DAQmx.Api.ResolutionType1 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.ResolutionType1);
            DaqException.ThrowOnError(Native.DAQmxGetAIResolutionUnits(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Returns the resolution of an Analog Input channel, expressed in the units given by
        /// Resolution Units.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIResolution(string channel, out double data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIResolution(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Returns the size in bits of a raw sample from the device.  Commonly, a raw sample has
        /// a resolution of 16 bits or 32 bits.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIRawSampSize(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIRawSampSize(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Indicates the data justification of a raw sample. You can use this value to determine
        /// what resolution the raw sample has, and how many of the raw sample's most-significant
        /// bits are padding.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIRawSampJustification(string channel, out NationalInstruments.DAQmx.Api.DataJustification1 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.DataJustification1);
            DaqException.ThrowOnError(Native.DAQmxGetAIRawSampJustification(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Returns how the device automatically handles the ADC timing. You can override much
        /// of the automatic behavior with this property. This property is hidden by default
        /// because most users will not need to change the behavior.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIADCTimingMode(string channel, out NationalInstruments.DAQmx.Api.ADCTimingMode data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.ADCTimingMode);
            DaqException.ThrowOnError(Native.DAQmxGetAIADCTimingMode(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Sets how the device automatically handles the ADC timing. You can override much
        /// of the automatic behavior with this property. This property is hidden by default
        /// because most users will not need to change the behavior.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIADCTimingMode(string channel, NationalInstruments.DAQmx.Api.ADCTimingMode data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIADCTimingMode(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the ADC timing mode to automatic.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIADCTimingMode(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIADCTimingMode(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Specifies an absolute ADC performance level index when the value of the ADC Timing
        /// Mode property is Custom.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIADCCustomTimingMode(string channel, out uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIADCCustomTimingMode(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Specifies an absolute ADC performance level index when the value of the ADC Timing
        /// Mode property is Custom.  The ADC Timing Mode device capability attribute indicates
        /// the range of valid values.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIADCCustomTimingMode(string channel, uint data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIADCCustomTimingMode(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the custom ADC timing mode to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIADCCustomTimingMode(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIADCCustomTimingMode(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates whether dither is enabled. Dither adds Gaussian noise to an input signal, so
        /// that filters or averaging techniques can increase the resolution of the measurement.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIDitherEnable(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIDitherEnable(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Enables or disables dither. Dither adds Gaussian noise to an input signal, so that
        /// filters or averaging techniques can increase the resolution of the measurement.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIDitherEnable(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIDitherEnable(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the analog input dither to its default state.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIDitherEnable(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIDitherEnable(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates whether the channel has calibration information available. If the channel
        /// does not, NI-DAQmx ignores the Enable Calibration property and returns unscaled
        /// values.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalHasValidCalInfo(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalHasValidCalInfo(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Indicates whether the driver corrects subsequent measurements on the specified channel.
        /// If calibration information is not available for that channel, measurements are still
        /// returned but calibration is not applied.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalEnableCal(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalEnableCal(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Indicates whether the driver corrects subsequent measurements on the specified channel.
        /// If calibration information is not available for that channel, measurements are still
        /// returned but calibration is not applied.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalEnableCal(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalEnableCal(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalEnableCal(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalEnableCal(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates whether or not to apply calibration if there is no calibration information for
        /// a specific channel.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalApplyCalIfExp(string channel, out int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalApplyCalIfExp(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Indicates whether or not to apply calibration if there is no calibration information for
        /// a specific channel.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalApplyCalIfExp(string channel, int data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalApplyCalIfExp(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalApplyCalIfExp(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalApplyCalIfExp(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates the type of scaling from electrical to physical values to use for the
        /// channel, if any. The scale you specify must exist.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalScaleType(string channel, out NationalInstruments.DAQmx.Api.ScaleType3 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            data = default(NationalInstruments.DAQmx.Api.ScaleType3);
            DaqException.ThrowOnError(Native.DAQmxGetAIChanCalScaleType(handle, channelNativeString, ref data), logger);
        }

	        /// <summary>
        /// Indicates the type of scaling from electrical to physical values to use for the
        /// channel, if any. The scale you specify must exist.  
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalScaleType(string channel, NationalInstruments.DAQmx.Api.ScaleType3 data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalScaleType(handle, channelNativeString, data), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalScaleType(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalScaleType(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Specifies the prescaled values for a scale. NI-DAQmx uses this property with the Scaled
        /// Table Value property to interpolate the raw value of a channel to the scaled value. The
        /// relationship between this property and the Scaled Table Value property is like the line
        /// f(x) = PreScaled Value = x, the channels prescaled value, and ScaledValue = f(x).
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalTablePreScaledVals(string channel, out double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                data = new double[sizeOfArray];
                var resultFromNative = Native.DAQmxGetAIChanCalTablePreScaledVals(handle, channelNativeString, data, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative)
                {
                    Trace.Assert(sizeOfArray == 0, "This entry point is not properly following the C APIs contract");
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Specifies the prescaled values for a scale. NI-DAQmx uses this property with the Scaled
        /// Table Value property to interpolate the raw value of a channel to the scaled value.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalTablePreScaledVals(string channel, double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalTablePreScaledVals(handle, channelNativeString, data, (UInt32)data.Length), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalTablePreScaledVals(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalTablePreScaledVals(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Specifies the scaled values a scale. NI-DAQmx uses this property with the Pre scale
        /// Table Value property to interpolate the raw value of a channel to the scaled value. The
        /// relationship between this property and the Pre Scaled Table Value property is like the line
        /// f(x) = ScaledValue = x, the channels scaled value, and PreScaledValue = f(x).
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalTableScaledVals(string channel, out double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                data = new double[sizeOfArray];
                var resultFromNative = Native.DAQmxGetAIChanCalTableScaledVals(handle, channelNativeString, data, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative)
                {
                    Trace.Assert(sizeOfArray == 0, "This entry point is not properly following the C APIs contract");
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Specifies the scaled values a scale. NI-DAQmx uses this property with the Pre scale
        /// Table Value property to interpolate the raw value of a channel to the scaled value.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalTableScaledVals(string channel, double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalTableScaledVals(handle, channelNativeString, data, (UInt32)data.Length), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalTableScaledVals(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalTableScaledVals(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Specifies the polynomial coefficients to convert from the prescale value to scaled
        /// values.  g0, g1, g2, ...  forward coefficents y = g0 + g1* x + g2 * x2 + g3
        /// * x3 ... g0 should be zero if Poly Scale Intercept is present
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalPolyForwardCoeff(string channel, out double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                data = new double[sizeOfArray];
                var resultFromNative = Native.DAQmxGetAIChanCalPolyForwardCoeff(handle, channelNativeString, data, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative)
                {
                    Trace.Assert(sizeOfArray == 0, "This entry point is not properly following the C APIs contract");
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Specifies the polynomial coefficients to convert from the prescale value to scaled
        /// values.  g0, g1, g2, ...  forward coefficents y = g0 + g1* x + g2 * x2 + g3
        /// * x3 ... g0 should be zero if Poly Scale Intercept is present.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalPolyForwardCoeff(string channel, double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalPolyForwardCoeff(handle, channelNativeString, data, (UInt32)data.Length), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalPolyForwardCoeff(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalPolyForwardCoeff(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Specifies the polynomial coefficients to convert from the scale value to prescaled
        /// values. h0, h1, h2, ... reverse coefficents x = h0 + h1* y + h2 * y2 + h3 *
        /// y3 ... h0 should be zero if Poly Scale Intercept is present
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalPolyReverseCoeff(string channel, out double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                data = new double[sizeOfArray];
                var resultFromNative = Native.DAQmxGetAIChanCalPolyReverseCoeff(handle, channelNativeString, data, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative)
                {
                    Trace.Assert(sizeOfArray == 0, "This entry point is not properly following the C APIs contract");
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Specifies the polynomial coefficients to convert from the scale value to prescaled
        /// values. h0, h1, h2, ... reverse coefficents x = h0 + h1* y + h2 *
        /// y2 + h3 * y3 ... h0 should be zero if Poly Scale Intercept is present
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalPolyReverseCoeff(string channel, double[] data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalPolyReverseCoeff(handle, channelNativeString, data, (UInt32)data.Length), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalPolyReverseCoeff(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalPolyReverseCoeff(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates, on devices that support user calibration, the name of the operator who
        /// created the user calibration.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalOperatorName(string channel, out string data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                var bytesForCString = new Utf8.Builder(sizeOfArray);
                var resultFromNative = Native.DAQmxGetAIChanCalOperatorName(handle, channelNativeString, bytesForCString.Bytes, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative ||
                    200026 == resultFromNative)
                {
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    data = bytesForCString.ToString();
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Indicates, on devices that support user calibration, the name of the operator who
        /// created the user calibration.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalOperatorName(string channel, string data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var dataNativeString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalOperatorName(handle, channelNativeString, dataNativeString), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalOperatorName(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalOperatorName(handle, channelNativeString), logger);
        }

	        /// <summary>
        /// Indicates, on devices that support user calibration, a user-defined description of
        /// the user calibration.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void GetAIChanCalDesc(string channel, out string data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var sizeOfArray = 0;
            for (;;)
            {
                var bytesForCString = new Utf8.Builder(sizeOfArray);
                var resultFromNative = Native.DAQmxGetAIChanCalDesc(handle, channelNativeString, bytesForCString.Bytes, (UInt32)sizeOfArray);
                if (-200234 == resultFromNative ||
                    200026 == resultFromNative)
                {
                    sizeOfArray = 0;
                    continue;
                }

                if (resultFromNative <= 0 || sizeOfArray != 0)
                {
                    data = bytesForCString.ToString();
                    DaqException.ThrowOnError(resultFromNative, logger);
                    break;
                }

                sizeOfArray = resultFromNative;
            }
        }

	        /// <summary>
        /// Indicates, on devices that support user calibration, a user-defined description of
        /// the user calibration.
        /// </summary>
        /// <param name="channel">channel</param>
        /// <param name="data">data</param>
        public void SetAIChanCalDesc(string channel, string data)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            var dataNativeString = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalDesc(handle, channelNativeString, dataNativeString), logger);
        }

	        /// <summary>
        /// Resets the channel calibration property to its default value.
        /// </summary>
        /// <param name="channel">channel</param>
        public void ResetAIChanCalDesc(string channel)
        {
            var channelNativeString = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalDesc(handle, channelNativeString), logger);
        }
    }
}
