using System;
using System.Globalization;
using System.Security.Permissions;
using System.Text;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
#region class Measurements
    /// <summary>
    /// Provides spectral and time-domain measurement methods.
    /// </summary>
    public sealed class Measurements
    {
        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private Measurements()
        {
        }

        static Measurements()
        {
            // The static constructor runs the license check once, before the first use of any
            // measurement method.
            AnalysisLicenser ALicenser = new AnalysisLicenser();
        }

#region Methods
        /// <summary>
        /// Estimates the peak amplitude and the DC offset of an input signal. The DC
        /// offset is the amplitude of the zero frequency.
        /// </summary>
        ///<param name="signal">
        /// Specifies the input signal of length, L, that contains the AC signal.
        /// </param>
        ///<param name="acEstimate">
        /// Indicates the peak amplitude of the input signal.
        /// </param>
        ///<param name="dcEstimate">
        /// Indicates the DC offset of the input signal.
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ACDCEstimator(double[] signal, out double acEstimate, out double dcEstimate)
        {
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            // Only null is rejected here; other checks on the length are left to the native
            // routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc2(signal, (IntPtr)signal.Length, out acEstimate, out dcEstimate));
        }

        /// <summary>
        /// Computes the amplitude and phase spectrums of an input signal.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal of length, L.
        /// </param>
        /// <param name="unWrap">
        /// Specifies whether the phase of the input signal is to be unwrapped.
        /// </param>
        /// <param name="dt">
        /// Specifies the sampling time interval of the input signal.
        /// </param>
        /// <param name="amplitudeSpectrum">
        /// Indicates the calculated amplitude spectrum.
        /// </param>
        /// <param name="phaseSpectrum">
        /// Indicates the calculated phase spectrum.
        /// </param>
        /// <param name="df">
        /// Indicates the increment in frequency between successive elements in the amplitude and phase
        /// spectrums.
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void AmplitudePhaseSpectrum(double[] signal, bool unWrap, double dt, out double[] amplitudeSpectrum, out double[] phaseSpectrum, out double df)
        {
            if(signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            // Both outputs hold half the input length, rounded down, for example 1024 samples give
            // 512 bins. They are allocated here, and the native routine fills them.
            amplitudeSpectrum = new double[signal.Length/2];
            phaseSpectrum = new double[signal.Length/2];

            // The flag is passed as 0 or 1. InvariantCulture does not change a bool conversion and
            // is there only to satisfy the overload.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc5(signal, (IntPtr)signal.Length, Convert.ToInt32(unWrap, CultureInfo.InvariantCulture), dt, amplitudeSpectrum, phaseSpectrum, out df));
        }

        /// <summary>
        /// Computes the power in each frequency interval in an input signal.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal of length, L.
        /// </param>
        /// <param name="dt">
        /// Specifies the sampling time interval of the input signal.
        /// </param>
        /// <param name="df">
        /// Indicates the increment in frequency between successive elements in the amplitude spectrum.
        /// </param>
        /// <returns>
        /// An array of doubles that represent the power spectrum of the input signal. "The result
        /// has length (length/2), and each element contains the computed power."
        /// </returns>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] AutoPowerSpectrum(double[] signal, double dt, out double df)
        {
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            // The output holds half the input length, rounded down, matching the length stated in
            // the returns documentation.
            double[] power = new double[signal.Length / 2];
            // Unlike the other calls here, the length is passed as an int, not as an IntPtr.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc10(signal, signal.Length, dt, power, out df));
            return power;
        }

        /// <summary>
        /// Computes the magnitude and phase of the Cross Power Spectrum of two input signals using Cooley Tukey’s method.
        /// </summary>
        /// <param name="signalX">
        /// Specifies the input signal of length, L.
        /// </param>
        /// <param name="signalY">
        /// Specifies the another input signal of length, L.
        /// </param>
        /// <param name="dt">
        /// Specifies the sampling time interval of the input signals.
        /// </param>
        /// <param name="magnitudeSxy">
        /// Indicates the calculated magnitude spectrum.
        /// </param>
        /// <param name="phaseSxy">
        /// Indicates the calculated phase spectrum
        /// </param>
        /// <param name="df">
        /// Indicates the increment in frequency between successive elements in the cross power spectrum.
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CrossPowerSpectrum(double[] signalX, double[] signalY, double dt, out double[] magnitudeSxy, out double[] phaseSxy, out double df)
        {
            if (signalX == null)
                throw ExceptionBuilderBase.ArgumentNull("signalX");

            if (signalY == null)
                throw ExceptionBuilderBase.ArgumentNull("signalY");

            // Checked before allocation, because both outputs are sized from signalX alone.
            if (signalX.Length != signalY.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Each output holds half the shared length, rounded down.
            magnitudeSxy = new double[signalX.Length / 2];
            phaseSxy = new double[signalX.Length / 2];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc37(signalX, signalY, (IntPtr)signalX.Length, dt, magnitudeSxy, phaseSxy, out df));
        }

        /// <summary>
        /// Finds the frequency and the amplitude in the local neighborhood of a given frequency.
        /// </summary>
        /// <param name="autoSpectrum">
        /// Specifies a power spectrum of length, L.
        /// </param>
        /// <param name="searchFrequency">
        /// Specify the frequency (in hertz) in the auto spectrum array within the neighborhood of which the frequency with the maximum amplitude is to be detected.
        /// </param>
        /// <param name="equivalentNoiseBandWidth">
        /// Equivalent noise bandwidth of the window that is used to generate the spectra that are used as the autospectrum here.
        /// If the given array is not a spectrum derived by using spectral analysis(by using a periodogram that is multipled with an appropriately scaled FFT Window), the equivalent noise
        /// bandwidth to use is 1.
        /// </param>
        /// <param name="coherentGain">
        /// 	<para>The coherent gain of the FFT window that is used to generate the spectra that are used as the autospectrum.</para>
        /// If the given array is not a spectrum derived by using spectral analysis(by using a periodogram that is multiplied with an appropriately scaled FFT Window), the coherent gain to use is 1.
        /// </param>
        /// <param name="df">
        /// Specifies frequency resolution (Hz).
        /// </param>
        /// <param name="span">
        /// "This is the number of indices, on either side of the search index, over which the power is to be summed.
        /// If this is not an integral value, the ceil of this value is used".
        /// </param>
        /// <param name="frequencyPeak">Indicates the frequency at the peak.</param>
        /// <param name="powerPeak">
        /// Indicates the power associated with the frequency of the spectral peak.
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFrequencyEstimate(double[] autoSpectrum, double searchFrequency, double equivalentNoiseBandWidth, double coherentGain, double df, int span, out double frequencyPeak, out double powerPeak)
        {
            if (autoSpectrum == null)
                throw ExceptionBuilderBase.ArgumentNull("autoSpectrum");

            // ENBW and coherent gain are passed together as one pair. The span is passed as a
            // native-sized integer without checks.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc139(autoSpectrum, (IntPtr)autoSpectrum.Length, searchFrequency, new BoundsPair(equivalentNoiseBandWidth, coherentGain), df, (IntPtr)span, out frequencyPeak, out powerPeak));
        }

        /// <summary>
        /// Converts the amplitude spectrum of a signal in an input waveform to one of the following:
        /// <list type="bullet">
        /// <item><description>"Peak",</description></item>
        /// <item><description>"RMS",</description></item>
        /// <item><description>"Peak Squared",</description></item>
        /// <item><description>"RMS Squared",</description></item>
        /// <item><description>"dB (Amplitude)".</description></item>
        /// </list>
        /// </summary>
        /// <param name="spectrum">
        /// Specifies the input spectrum of length, L.
        /// </param>
        /// <param name="spectrumType">
        /// Specifies the type of the input spectrum.
        /// </param>
        /// <param name="scalingMode">
        /// The scaling mode of the input array.
        /// </param>
        /// <param name="displayUnit">
        /// The units in which the output array is expressed.
        /// </param>
        /// <param name="df">
        /// Specifies frequency resolution (Hz).
        /// </param>
        /// <param name="equivalentNoiseBandWidth">
        /// Specifies the window ENBW, used in the analysis of the signal.
        /// </param>
        /// <param name="coherentGain">
        /// Specifies the window CG, used in the analysis of the signal.
        /// </param>
        /// <returns>
        /// "An array that contains the results of the conversion."
        /// </returns>
        /// <param name="unit">Indicates the unit of the results of the conversion.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] SpectrumUnitConversion(double[] spectrum, SpectrumType spectrumType, ScalingMode scalingMode, DisplayUnits displayUnit, double df, double equivalentNoiseBandWidth, double coherentGain, StringBuilder unit)
        {
            if (spectrum == null)
                throw ExceptionBuilderBase.ArgumentNull("spectrum");

            // Each enum is checked with Enum.IsDefined so that an undefined value cast to the type
            // fails before the native call.
            if (!Enum.IsDefined(typeof(ScalingMode), scalingMode))
                throw ExceptionBuilderBase.InvalidEnumArgument("scalingMode", (int)scalingMode, typeof(ScalingMode));

            if (!Enum.IsDefined(typeof(DisplayUnits), displayUnit))
                throw ExceptionBuilderBase.InvalidEnumArgument("displayUnit", (int)displayUnit, typeof(DisplayUnits));

            if (!Enum.IsDefined(typeof(SpectrumType), spectrumType))
                throw ExceptionBuilderBase.InvalidEnumArgument("spectrumType", (int)spectrumType, typeof(SpectrumType));

            // The result has the same length as the input spectrum; each bin is converted in
            // place.
            double[] result = new double[spectrum.Length];
            // The native routine writes the unit text into the caller's StringBuilder, and the
            // caller supplies it. Only the spectrum is checked for null here.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc162(spectrum, (IntPtr)spectrum.Length, spectrumType, scalingMode, displayUnit, df, new BoundsPair(equivalentNoiseBandWidth, coherentGain), result, unit));
            return result;
        }

        /// <summary>
        /// Calculates harmonics and fundamental frequency of an input power spectrum, including
        /// total harmonic distortion (THD) and signal to noise ratio (SINAD).
        /// </summary>
        /// <param name="autoPowerSpectrum">
        /// Specifies an input power spectrum of length, L.
        /// </param>
        /// <param name="frameSize">
        /// Specifies the number of points used in calculating the FFT of the input signal.
        /// </param>
        /// <param name="numberOfHarmonics">
        /// Specifies the maximum number of harmonics on which to perform harmonic analysis.
        /// </param>
        /// <param name="windowType">
        /// Specifies the type of window to apply on the input.
        /// </param>
        /// <param name="samplingRate">
        /// Specifies the samples-per-second rate used to acquire the input signal.
        /// </param>
        /// <param name="fundamentalFrequency">
        /// Specify a frequency around which to search for the fundamental signal. Set this parameter to 0 if the fundamental signal is at 0 Hz.
        /// </param>
        /// <param name="harmonicAmplitudes">
        /// Indicates the detected power associated with the fundamental frequency and with every harmonic.
        /// </param>
        /// <param name="harmonicFrequencies">
        /// Indicates the detected fundamental frequency and harmonics.
        /// </param>
        /// <param name="thdNoise">
        /// Indicates the total harmonic distortion.
        /// </param>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double HarmonicAnalyzer(
            double[] autoPowerSpectrum,
            int frameSize,
            int numberOfHarmonics,
            Dsp.ScaledWindowType windowType,
            double samplingRate,
            double fundamentalFrequency,
            out double[] harmonicAmplitudes,
            out double[] harmonicFrequencies,
            out double thdNoise)
        {
            if (autoPowerSpectrum == null)
                throw ExceptionBuilderBase.ArgumentNull("autoPowerSpectrum");

            // windowType is checked here and then passed to the native routine as an int.
            if (!Enum.IsDefined(typeof(Dsp.ScaledWindowType), windowType))
                throw ExceptionBuilderBase.InvalidEnumArgument("windowType", (int)windowType, typeof(Dsp.ScaledWindowType));

            // Both outputs are sized to numberOfHarmonics, which is not checked here. A negative
            // count makes the array allocation throw.
            harmonicAmplitudes = new double[numberOfHarmonics];
            harmonicFrequencies = new double[numberOfHarmonics];
            double sinad;

            // SINAD is returned as the method's result, and THD comes back through thdNoise.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc87(autoPowerSpectrum, (IntPtr)autoPowerSpectrum.Length, (IntPtr)frameSize, numberOfHarmonics, (int)windowType, samplingRate, fundamentalFrequency, harmonicAmplitudes, harmonicFrequencies, out sinad, out thdNoise));
            return sinad;
        }

        /// <summary>
        /// Calculates harmonics and fundamental frequency of an input power spectrum, including
        /// total harmonic distortion (THD) and signal to noise ratio (SINAD).
        /// </summary>
        /// <param name="autoPowerSpectrum">
        /// Specifies an input power spectrum of length, L.
        /// </param>
        /// <param name="numberOfHarmonics">
        /// Specifies the maximum number of harmonics on which to perform harmonic analysis.
        /// </param>
        /// <param name="samplingRate">
        /// Specifies the samples-per-second rate used to acquire the input signal.
        /// </param>
        /// <param name="fundamentalFrequency">
        /// Specify a frequency around which to search for the fundamental signal. Set this parameter to 0 if the fundamental signal is at 0 Hz.
        /// </param>
        /// <param name="harmonicAmplitudes">
        /// Indicates the detected power associated with the fundamental frequency and with every harmonic.
        /// </param>
        /// <param name="harmonicFrequencies">
        /// Indicates the detected fundamental frequency and harmonics.
        /// </param>
        /// <param name="thdNoise">
        /// Indicates the total harmonic distortion.
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double HarmonicAnalyzer(double[] autoPowerSpectrum, int numberOfHarmonics, double samplingRate, double fundamentalFrequency, out double[] harmonicAmplitudes, out double[] harmonicFrequencies, out double thdNoise)
        {
            if (autoPowerSpectrum == null)
                throw ExceptionBuilderBase.ArgumentNull("autoPowerSpectrum");

            // The same sizing as the windowed overload; this overload passes no frame size or
            // window type to the native routine.
            harmonicAmplitudes = new double[numberOfHarmonics];
            harmonicFrequencies = new double[numberOfHarmonics];
            double sinad;

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc362(autoPowerSpectrum, (IntPtr)autoPowerSpectrum.Length, numberOfHarmonics, samplingRate, fundamentalFrequency, harmonicAmplitudes, harmonicFrequencies, out sinad, out thdNoise));
            return sinad;
        }

        /// <summary>
        /// Determines the HighLevel and LowLevel values (<b>Vhigh</b> and <b>Vlow</b>)
        /// and the amplitude (<b>Vamplitude</b>) of a signal. The amplitude
        /// computation is done in a way that is robust against overshoot in the case of
        /// pulses.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="high">
        /// Indicates the high level (<b>Vhigh</b>).
        /// </param>
        /// <param name="low">
        /// Indicates the low level (<b>Vlow</b>).
        /// </param>
        /// <param name="amplitude">
        /// Indicates the amplitude (<b>Vamplitude</b>).
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void StateLevels(double[] signal, out double high, out double low, out double amplitude)
        {
            // Defaults: the Peak method and 256 histogram bins, which match the documented default
            // histogram size.
            StateLevels(signal, MeasurementMethod.Peak, 256, out high, out low, out amplitude);
        }

        /// <summary>
        /// Determines the HighLevel and LowLevel values (<b>Vhigh</b> and <b>Vlow</b>)
        /// and the amplitude (<b>Vamplitude</b>) of a signal. The amplitude
        /// computation is done in a way that is robust against overshoot in the case of
        /// pulses. This method has additional parameters for method choice for
        /// the top and bottom.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="stateLevelsMethod">
        /// Specifies the method choice for the top and bottom of the input signal.
        /// </param>
        /// <param name="histogramSize">
        /// <para>Specifies the number of bins in the histogram.</para>
        /// <para>The default value of this parameter is 256.</para>
        /// </param>
        /// <param name="high">
        /// Indicates the high level (<b>Vhigh</b>).
        /// </param>
        /// <param name="low">
        /// Indicates the low level (<b>Vlow</b>).
        /// </param>
        /// <param name="amplitude">
        /// Indicates the amplitude (<b>Vamplitude</b>).
        /// </param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void StateLevels(double[] signal, MeasurementMethod stateLevelsMethod, int histogramSize, out double high, out double low, out double amplitude)
        {
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            // The method enum is checked here; histogramSize is passed on without checks.
            if (!Enum.IsDefined(typeof(MeasurementMethod), stateLevelsMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("stateLevelsMethod", (int)stateLevelsMethod, typeof(MeasurementMethod));

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc363(signal, (IntPtr)signal.Length, (int)stateLevelsMethod, (IntPtr)histogramSize, out high, out low, out amplitude));
        }

        /// <summary>
        /// Finds the time duration of the positive or negative pulse at the <i>n</i>th
        /// pulse in a signal.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="pulsePolarity">
        /// Specifies the polarity of the pulse to find in the input signal.
        /// </param>
        /// <param name="pulseNumber">
        /// <para>Specifies the pulse to measure.</para>
        /// <para>1 corresponds to the first pulse and so on.</para>
        /// <para>A value of 0 specifies that you want the pulse nearest to the center of the set of data.</para>
        /// </param>
        /// <param name="period">
        /// Indicates the time between the selected rising or falling edge and the next consecutive rising or falling edge, respectively. Edges are calculated at the mid reference level.
        /// </param>
        /// <param name="pulseDuration">Indicates the time between the selected rising or falling edge, and the next consecutive coplanar edge, respectively. Edges are calculated at the mid reference level.</param>
        /// <param name="dutyCycle">Indicates the ratio by percentage of positive pulse time to the total period.</param>
        /// <param name="pulseCenter">Indicates the reference location of the pulse.</param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PulseMeasurements(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, MeasurementPolarity pulsePolarity, int pulseNumber, out double period, out double pulseDuration, out double dutyCycle, out double pulseCenter, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute)
        {
            // Uses the same defaults as StateLevels: the Peak method and 256 bins.
            PulseMeasurements(signal, highReferenceLevel, midReferenceLevel, lowReferenceLevel, units, pulsePolarity, pulseNumber, MeasurementMethod.Peak, 256, out period, out pulseDuration, out dutyCycle, out pulseCenter, out  highReferenceLevelAbsolute, out  midReferenceLevelAbsolute, out lowReferenceLevelAbsolute);
        }

        /// <summary>
        /// Finds the time duration of the positive or negative pulse at the <i>n</i>th pulse in a signal.
        /// This method has additional parameters for method choice for the top and bottom.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level, and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="pulsePolarity">
        /// Specifies the polarity of the pulse to find in the input signal.
        /// </param>
        /// <param name="pulseNumber">
        /// <para>Specifies the pulse to measure.</para>
        /// <para>1 corresponds to the first pulse and so on.</para>
        /// <para>A value of 0 specifies that you want the pulse nearest to the center of the set of data.</para>
        /// </param>
        /// <param name="percentageMethod">
        /// Specifies the method that determines the values for <b>Vhigh</b> and <b>Vlow</b>.
        /// </param>
        /// <param name="histogramSize">
        /// <para>Specifies the number of bins in the histogram.</para>
        /// <para>The default value of this parameter is 256.</para>
        /// </param>
        /// <param name="period">
        /// Indicates the time between the selected rising or falling edge and the next consecutive rising or falling edge, respectively. Edges are calculated at the mid reference level.
        /// </param>
        /// <param name="pulseDuration">Indicates the time between the selected rising or falling edge, and the next consecutive coplanar edge, respectively. Edges are calculated at the mid reference level.</param>
        /// <param name="dutyCycle">Indicates the ratio by percentage of positive pulse time to the total period.</param>
        /// <param name="pulseCenter">Indicates the reference location of the pulse.</param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PulseMeasurements(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, MeasurementPolarity pulsePolarity, int pulseNumber, MeasurementMethod percentageMethod, int histogramSize, out double period, out double pulseDuration, out double dutyCycle, out double pulseCenter, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute)
        {
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            if (!Enum.IsDefined(typeof(MeasurementPolarity), pulsePolarity))
                throw ExceptionBuilderBase.InvalidEnumArgument("pulsePolarity", (int)pulsePolarity, typeof(MeasurementPolarity));

            if (!Enum.IsDefined(typeof(ReferenceLevelUnit), units))
                throw ExceptionBuilderBase.InvalidEnumArgument("units", (int)units, typeof(ReferenceLevelUnit));

            if (!Enum.IsDefined(typeof(MeasurementMethod), percentageMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("percentageMethod", (int)percentageMethod, typeof(MeasurementMethod));

            // The native routine fills the reference-level outputs in low, mid, high order, the
            // reverse of the parameter order, so the out arguments are listed in reverse.
            // pulseNumber is passed as a native-sized integer; 0 selects the pulse nearest the
            // centre.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc364(signal, (IntPtr)signal.Length, (int)pulsePolarity, (IntPtr)pulseNumber, highReferenceLevel, midReferenceLevel, lowReferenceLevel, (int)units, (int)percentageMethod, (IntPtr)histogramSize, out period, out pulseDuration, out dutyCycle, out pulseCenter,out lowReferenceLevelAbsolute,out midReferenceLevelAbsolute,out highReferenceLevelAbsolute));
        }

        /// <summary>
        /// Finds the average and rms value of the nth cycle in a signal.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level, and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="cycleNumber">
        /// <para>Specifies the cycle to measure.</para>
        /// <para>1 corresponds to the first cycle and so on. </para>
        /// <para>A value of 0 specifies that you want to use the cycle nearest to the center of the set of record.</para>
        /// </param>
        /// <param name="cycleAverage">
        /// Indicates the integral of the signal for the cycle divided by the period of the cycle.
        /// </param>
        /// <param name="cycleRms">
        /// Indicates the square root of the average of the squares of the instantaneous signal value within the cycle.
        /// </param>
        /// <param name="startingTime">
        /// Indicates the time of the beginning of the cycle.
        /// </param>
        /// <param name="endingTime">
        /// Indicates the time of the end of the cycle.
        /// </param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CycleRmsAverage(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, int cycleNumber, out double cycleAverage, out double cycleRms, out double startingTime, out double endingTime, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute)
        {
            // Uses the same defaults: the Peak method and 256 bins.
            CycleRmsAverage(signal, highReferenceLevel, midReferenceLevel, lowReferenceLevel, units, cycleNumber, MeasurementMethod.Peak, 256, out cycleAverage, out cycleRms, out startingTime, out endingTime,out  highReferenceLevelAbsolute, out midReferenceLevelAbsolute, out lowReferenceLevelAbsolute);
        }

        /// <summary>
        /// Finds the average and rms value of the nth cycle in a signal.
        /// This method has additional parameters for method choice for the top and bottom levels.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="cycleNumber">
        /// <para>Specifies the cycle to measure.</para>
        /// <para>1 corresponds to the first cycle and so on.</para>
        /// <para>A value of 0 specifies that you want to use the cycle nearest to the center of the set of record.</para>
        /// </param>
        /// <param name="cycleAverage">Indicates the integral of the signal for the cycle divided by the period of the cycle.</param>
        /// <param name="startingTime">Indicates the time of the beginning of the cycle.</param>
        /// <param name="percentageMethod">
        /// Specifies the method that determines the values for the top and bottom levels.
        /// </param>
        /// <param name="histogramSize">
        /// <para>Specifies the number of bins in the histogram.</para>
        /// <para>The default value of this parameter is 256.</para>
        /// </param>
        /// <param name="cycleRms">
        /// Indicates the square root of the average of the squares of the instantaneous signal value within the cycle.
        /// </param>
        /// <param name="endingTime">
        /// Indicates the time of the end of the cycle.
        /// </param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CycleRmsAverage(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, int cycleNumber, MeasurementMethod percentageMethod, int histogramSize, out double cycleAverage, out double cycleRms, out double startingTime, out double endingTime, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute)
        {
            // No polarity is checked, because a cycle measurement does not take one.
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            if (!Enum.IsDefined(typeof(ReferenceLevelUnit), units))
                throw ExceptionBuilderBase.InvalidEnumArgument("units", (int)units, typeof(ReferenceLevelUnit));

            if (!Enum.IsDefined(typeof(MeasurementMethod), percentageMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("percentageMethod", (int)percentageMethod, typeof(MeasurementMethod));

            // The reference-level outputs are again passed in low, mid, high order to match the
            // native routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc365(signal, (IntPtr)signal.Length, (IntPtr)cycleNumber, highReferenceLevel, midReferenceLevel, lowReferenceLevel, (int)units, (int)percentageMethod, (IntPtr)histogramSize, out cycleAverage, out cycleRms, out startingTime, out endingTime, out lowReferenceLevelAbsolute,out midReferenceLevelAbsolute,out highReferenceLevelAbsolute));
        }

        /// <summary>
        /// Finds a transition defined by its polarity and edge number.
        /// </summary>
        /// <param name="signal">
        /// Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level, and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="transitionPolarity">
        /// Specifies the polarity of the transition to find in the input signal.
        /// </param>
        /// <param name="edgeNumber">
        /// <para>Specifies the edge that defines the transition to measure.</para>
        /// <para>1 corresponds to the first edge and so on.</para>
        /// <para>A value of 0 specifies that you want to use the edge nearest to the center of the signal.</para>
        /// </param>
        /// <param name="slope">Indicates high reference level minus low reference level divided by transition time.</param>
        /// <param name="transitionDuration">Indicates the time between the selected transition at the high reference level and low reference level.</param>
        /// <param name="startingTime">Indicates the beginning of the selected transition at the high reference level and low reference level.</param>
        /// <param name="endingTime">Indicates the end of the selected transition at the high reference level and low reference level.</param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
        /// <param name="preUndershoot">Indicates the amount that the signal undershoots before an edge.</param>
        /// <param name="preOvershoot">Indicates the amount that the signal overshoots before an edge.</param>
        /// <param name="postUndershoot">Indicates the amount that the signal undershoots after an edge.</param>
        /// <param name="postOvershoot">Indicates the amount that the signal overshoots after an edge.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void TransitionMeasurements(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, MeasurementPolarity transitionPolarity, int edgeNumber, out double slope, out double transitionDuration, out double startingTime, out double endingTime, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute, out double preUndershoot, out double preOvershoot, out double postUndershoot, out double postOvershoot)
        {
            // Uses the same defaults: the Peak method and 256 bins.
            TransitionMeasurements(signal, highReferenceLevel, midReferenceLevel, lowReferenceLevel, units, transitionPolarity, edgeNumber, MeasurementMethod.Peak, 256, out slope, out transitionDuration, out startingTime, out endingTime, out highReferenceLevelAbsolute, out  midReferenceLevelAbsolute, out lowReferenceLevelAbsolute, out preUndershoot, out preOvershoot, out postUndershoot, out postOvershoot);
        }

        /// <summary>
        /// Finds a transition defined by its polarity and edge number.
        /// This method has additional parameters for method choice for the top and bottom.
        /// </summary>
        /// <param name="signal">
        ///  Specifies the input signal.
        /// </param>
        /// <param name="highReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the upper reference value.
        /// </param>
        /// <param name="midReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the middle reference value.
        /// </param>
        /// <param name="lowReferenceLevel">
        /// A real number or a percentage of determined amplitude, which the user specifies as the lower reference value.
        /// </param>
        /// <param name="units">
        /// Specifies what the mid reference level, high reference level and low reference level parameters represent.
        /// "Absolute" means that they are real numbers. "Percentage" means they are percentages of determined amplitude.
        /// </param>
        /// <param name="transitionPolarity">
        /// Specifies the polarity of the transition to find in the input signal.
        /// </param>
        /// <param name="edgeNumber">
        /// <para>Specifies the edge that defines the transition to measure.</para>
        /// <para>1 corresponds to the first edge and so on.</para>
        /// <para>A value of 0 specifies that you want to use the edge nearest to the center of the signal.</para>
        /// </param>
        /// <param name="slope">Indicates high reference level minus low reference level divided by transition time.</param>
        /// <param name="transitionDuration">Indicates the time between the selected transition at the high reference level and low reference level.</param>
        /// <param name="startingTime">Indicates the beginning of the selected transition at the high reference level and low reference level.</param>
        /// <param name="percentageMethod">
        /// Specifies the method that determines the values for the top and bottom levels.
        /// </param>
        /// <param name="histogramSize">
        /// <para>Specifies the number of bins in the histogram.</para>
        /// <para>The default value of this parameter is 256.</para>
        /// </param>
        /// <param name="endingTime">Indicates the end of the selected transition at the high reference level and low reference level.</param>
        /// <param name="highReferenceLevelAbsolute"> Indicates the upper reference level absolute.</param>
        /// <param name="midReferenceLevelAbsolute">Indicates the middle reference level absolute.</param>
        /// <param name="lowReferenceLevelAbsolute">Indicates the lower reference level absolute.</param>
        /// <param name="preUndershoot">Indicates the amount that the signal undershoots before an edge.</param>
        /// <param name="preOvershoot">Indicates the amount that the signal overshoots before an edge.</param>
        /// <param name="postUndershoot">Indicates the amount that the signal undershoots after an edge.</param>
        /// <param name="postOvershoot">Indicates the amount that the signal overshoots after an edge.</param>
       [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void TransitionMeasurements(double[] signal, double highReferenceLevel, double midReferenceLevel, double lowReferenceLevel, ReferenceLevelUnit units, MeasurementPolarity transitionPolarity, int edgeNumber, MeasurementMethod percentageMethod, int histogramSize, out double slope, out double transitionDuration, out double startingTime, out double endingTime, out double highReferenceLevelAbsolute, out double midReferenceLevelAbsolute, out double lowReferenceLevelAbsolute, out double preUndershoot, out double preOvershoot, out double postUndershoot, out double postOvershoot)
        {
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            if (!Enum.IsDefined(typeof(MeasurementPolarity), transitionPolarity))
                throw ExceptionBuilderBase.InvalidEnumArgument("transitionPolarity", (int)transitionPolarity, typeof(MeasurementPolarity));

            if (!Enum.IsDefined(typeof(ReferenceLevelUnit), units))
                throw ExceptionBuilderBase.InvalidEnumArgument("units", (int)units, typeof(ReferenceLevelUnit));

            if (!Enum.IsDefined(typeof(MeasurementMethod), percentageMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("percentageMethod", (int)percentageMethod, typeof(MeasurementMethod));

            // The reference levels are passed in low, mid, high order. The four overshoot and
            // undershoot values follow them.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc366(signal, (IntPtr)signal.Length, (int)transitionPolarity, (IntPtr)edgeNumber, highReferenceLevel, midReferenceLevel, lowReferenceLevel, (int)units, (int)percentageMethod, (IntPtr)histogramSize, out slope, out transitionDuration, out startingTime, out endingTime, out lowReferenceLevelAbsolute, out midReferenceLevelAbsolute, out highReferenceLevelAbsolute, out preUndershoot, out preOvershoot, out postUndershoot, out postOvershoot));
        }
#endregion Methods
    }
#endregion class Measurements
}
