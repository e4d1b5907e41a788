using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.SpectralMeasurements
{
#region class MultipleToneInformation

    /// <summary>
    /// Represents the results of a multiple tone search and subsequent
    /// single tone searches.
    /// </summary>
    public sealed class MultipleToneInformation
    {
#region Members
        /// <summary>
        /// Sampling frequency as passed in; the signal time step is its reciprocal and the spectrum
        /// spacing divides it by the input length.
        /// </summary>
        private double frequencyIncrement;

        private double toneSearchingThreshold;

        /// <summary>
        /// Frequency, amplitude and phase arrays are sized to the maximum tone count, so only the
        /// first DetectedToneCount entries hold results.
        /// </summary>
        private double[] tFrequencies;

        private double[] tAmplitude;
        private double[] tPhases;
        private ToneSortingOrder tSortingOrder;

        /// <summary>
        /// Half the input length, rounded up: (L + 1) / 2, for example 8 for a 15-sample signal.
        /// Every synthesized spectrum array is given this length.
        /// </summary>
        private int sampleSize;

        private int tMaximumToneCount;

        private int dToneCount;

        /// <summary>
        /// Private copy of the caller's signal, so later changes to the caller's array do not alter
        /// any cached result.
        /// </summary>
        private double[] sInput;

        private double[] tInputSignal;
        private double[] tInputSignalSpectrum;

        private double[] aDetectedSignal;
        private double[] aDetectedSignalSpectrum;

        private double[] rResidualSignal;
        private double[] rResidualSignalSpectrum;

        private double tInput;
        private double tStartSpectrumInput;
        private double tResolutionSpectrumInput;

        private double tDetected;
        private double tStartSpectrumDetected;
        private double tResolutionSpectrumDetected;

        private double tResidual;
        private double tStartSpectrumResidual;
        private double tResolutionSpectrumResidual;

        /// <summary>
        /// Each flag is set after the first synthesis of its signal kind. Later calls then return
        /// the cached arrays instead of calling the native routine again.
        /// </summary>
        private bool InputTimeModified;
        private bool ResidualTimeModified;
        private bool DetectedTimeModified;

        #endregion Members

#region constructors

        /// <summary>
        /// Calculates the tones present at multiple frequencies, amplitudes and phases
        /// in a signal.
        /// </summary>
        /// <param name="signal">
        /// An array of time domain real numbers of length,
        /// L = ((2 × sample size) - 1), where the sample size is 2^n.
        /// </param>
        /// <param name="samplingFrequency">
        /// The number of samples of input signal acquired per second.
        /// </param>
        /// <param name="threshold">
        /// The normalized threshold [0,1] value below which the tones are not detected.
        /// A value below 0.25 is recommended for meaningful tone detection.
        /// </param>
        /// <param name="maximumToneCount">
        /// The maximum number of tones to search for in the signal.
        /// </param>
        /// <param name="sortingOrder">
        /// The order in which the tones are sorted.
        /// </param>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public MultipleToneInformation(double[] signal, double samplingFrequency, double threshold, int maximumToneCount, ToneSortingOrder sortingOrder)
        {
            // The licenser is created before any validation, so the license check runs even for
            // arguments that are then rejected.
            AnalysisLicenser ALicenser = new AnalysisLicenser();
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");
            // Initialize repeats the null check and also runs the first tone search, so a new
            // instance always holds a tone count.
            Initialize(signal, samplingFrequency, threshold, maximumToneCount, sortingOrder);
        }

        /// <summary>
        /// Calculates the tones present at multiple frequencies, amplitudes and phases
        /// in a signal.
        /// </summary>
        /// <param name="signal">
        /// An array of time domain real numbers of length,
        /// L = ((2 × sample size) - 1), where the sample size is 2^n.
        /// </param>
        /// <param name="samplingFrequency">
        /// The number of samples of input signal acquired per second.
        /// </param>
        /// <param name="threshold">
        /// The normalized threshold [0,1] value below which the tones are not detected.
        /// A value below 0.25 is recommended for meaningful tone detection.
        /// </param>
        /// <param name="maximumToneCount">
        /// The maximum number of tones to search for in the signal.
        /// </param>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public MultipleToneInformation(double[] signal, double samplingFrequency, double threshold, int maximumToneCount)
            : this(signal,
            samplingFrequency,
            threshold,
            maximumToneCount,
            ToneSortingOrder.IncreasingFrequency)
        {
       }

#endregion constructors

#region Methods
        /// <summary>
        /// Retrieves the amplitudes of the tones.
        /// </summary>
        /// <returns>An array of amplitudes for the detected tones.</returns>
        public double[] GetAmplitudes()
        {
            // Copies only the detected tones out of the buffer sized to the maximum tone count.
            // The entries after them are unused.
            double[] strippedArray = new double[(int)DetectedToneCount];
            for (int i = 0; i < strippedArray.Length; i++)
            {
                strippedArray[i] = tAmplitude[i];
            }
            return strippedArray;
        }

        /// <summary>
        /// Retrieves the frequencies of the tones.
        /// </summary>
        /// <returns>An array of frequencies for the detected tones.</returns>
        public double[] GetFrequencies()
        {
            // Copies only the detected tones, in the same way as GetAmplitudes.
            double[] strippedArray = new double[(int)DetectedToneCount];
            for (int i = 0; i < strippedArray.Length; i++)
            {
                strippedArray[i] = tFrequencies[i];
            }
            return strippedArray;
        }

        /// <summary>
        /// Retrieves the phases of the tones.
        /// </summary>
        /// <returns>An array of phases for the detected tones.</returns>
        public double[] GetPhases()
        {
            // Copies only the detected tones, in the same way as GetAmplitudes.
            double[] strippedArray = new double[(int)DetectedToneCount];
            for (int i = 0; i < strippedArray.Length; i++)
            {
                strippedArray[i] = tPhases[i];
            }
            return strippedArray;
        }

        /// <summary>
        /// Retrieves the input signal in the time domain.
        /// </summary>
        /// <returns> An array of real numbers for the input signal.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignal()
        {
            double notUsed;
            return this.GetInputSignal(out notUsed);
        }

        /// <summary>
        /// Retrieves the input signal in the time domain.
        /// </summary>
        /// <param name="timePeriod"> The time period of the signal synthesized. </param>
        /// <returns> An array of real numbers for the input signal.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignal(out double timePeriod)
        {
            // The helper writes straight into the cached fields through these out arguments. The
            // caller then receives a copy, so changing the returned array does not change the
            // cache.
            SynthesizeInputSignalHelper(out tInputSignal, out timePeriod, out tInputSignalSpectrum, out tStartSpectrumInput, out tResolutionSpectrumInput);
            double[] returnArray = new double[tInputSignal.Length];
            tInputSignal.CopyTo(returnArray, 0);
            return returnArray;
        }

        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void SynthesizeInputSignalHelper(out double[] signal, out double timePeriod, out double[] signalSpectrum, out double startFrequency, out double frequencyResolution)
        {
            // The first call synthesizes the input and its spectrum; later calls return what was
            // cached. The native call also rewrites the tone count and the tone arrays.
            if (!InputTimeModified)
            {
                tInputSignal = new double[sInput.Length];
                // Spectrum length is sampleSize, half of the time-domain length rounded up.
                tInputSignalSpectrum = new double[sampleSize];

                // The same native routine serves all three signal kinds; only the component kind
                // argument differs between the three helpers.
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc380(sInput, (IntPtr)sInput.Length, SignalTimeIncrement, tSortingOrder, SignalComponentKind.AllTones, toneSearchingThreshold, tMaximumToneCount, out dToneCount, tFrequencies, tAmplitude, tPhases, tInputSignal, out tInput, tInputSignalSpectrum, out tStartSpectrumInput, out tResolutionSpectrumInput));

                // Set only after validation succeeds. If the native call throws, the next call
                // tries the synthesis again.
                InputTimeModified = true;
            }

            signal = tInputSignal;
            timePeriod = tInput;
            signalSpectrum = tInputSignalSpectrum;
            startFrequency = tStartSpectrumInput;
            frequencyResolution = tResolutionSpectrumInput;
        }

        /// <summary>
        /// Retrieves the input signal's spectrum in the frequency domain.
        /// </summary>
        /// <returns> An array of real numbers for the input signal's spectrum.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignalSpectrum()
        {
            double notUsed, v;
            return this.GetInputSignalSpectrum(out notUsed, out v);
        }

        /// <summary>
        /// Retrieves the input signal's spectrum in the frequency domain.
        /// </summary>
        /// <param name="startFrequency">
        /// The lowest frequency in the returned spectrum.
        /// </param>
        /// <param name="frequencyResolution">
        /// The difference between two consecutive frequencies in the returned spectrum.
        /// </param>
        /// <returns> An array of real numbers for the input signal's spectrum.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetInputSignalSpectrum(out double startFrequency, out double frequencyResolution)
        {
            double notUsed;
            double[] notUsedArr;
            // Uses the same cache as GetInputSignal, so asking for the spectrum first also fills
            // the time-domain signal.
            SynthesizeInputSignalHelper(out notUsedArr, out notUsed, out tInputSignalSpectrum, out startFrequency, out frequencyResolution);
            double[] returnArray = new double[tInputSignalSpectrum.Length];
            tInputSignalSpectrum.CopyTo(returnArray, 0);
            return returnArray;
        }

        /// <summary>
        /// Retrieves the output signal, synthesized only from the tones detected in the given signal.
        /// </summary>
        /// <returns> An array of real numbers for the detected signal.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignal()
        {
            double notUsed;
            return this.GetDetectedSignal(out notUsed);
        }

        /// <summary>
        /// Retrieves the detected signal, synthesized only from the tones detected in the given signal.
        /// </summary>
        /// <param name="timePeriod"> The time period of the signal synthesized. </param>
        /// <returns>
        /// An array of real numbers for the detected signal.
        /// </returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignal(out double timePeriod)
        {
            // Writes into the cached detected-signal fields and returns a copy of them.
            SynthesizeDetectedSignalHelper(out aDetectedSignal, out timePeriod, out aDetectedSignalSpectrum, out tStartSpectrumDetected, out tResolutionSpectrumDetected);
            double[] returnArray = new double[aDetectedSignal.Length];
            aDetectedSignal.CopyTo(returnArray, 0);
            return returnArray;
        }

        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void SynthesizeDetectedSignalHelper(out double[] signal, out double timePeriod, out double[] signalSpectrum, out double startFrequency, out double frequencyResolution)
        {
            // Runs at most once per instance. Like the other helpers, it overwrites dToneCount and
            // the tone arrays with the result of this call.
            if (!DetectedTimeModified)
            {
                aDetectedSignal = new double[sInput.Length];
                aDetectedSignalSpectrum = new double[sampleSize];

                // DetectedTones rebuilds the signal from the detected tones only.
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc380(sInput, (IntPtr)sInput.Length, SignalTimeIncrement, tSortingOrder, SignalComponentKind.DetectedTones, toneSearchingThreshold, tMaximumToneCount, out dToneCount, tFrequencies, tAmplitude, tPhases, aDetectedSignal, out tDetected, aDetectedSignalSpectrum, out tStartSpectrumDetected, out tResolutionSpectrumDetected));

                DetectedTimeModified = true;
            }

            signal = aDetectedSignal;
            timePeriod = tDetected;
            signalSpectrum = aDetectedSignalSpectrum;
            startFrequency = tStartSpectrumDetected;
            frequencyResolution = tResolutionSpectrumDetected;
        }

        /// <summary>
        /// Retrieves the detected signal's spectrum in the frequency domain.
        /// </summary>
        /// <returns>
        /// An array of real numbers for the detected signal's spectrum.
        /// </returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignalSpectrum()
        {
            double notUsed, v;
            return this.GetDetectedSignalSpectrum(out notUsed, out v);
        }

        /// <summary>
        /// Retrieves the detected signal's spectrum in the frequency domain.
        /// </summary>
        /// <param name="startFrequency">
        /// The lowest frequency in the returned spectrum.
        /// </param>
        /// <param name="frequencyResolution">
        /// The difference between two consecutive frequencies in the returned spectrum.
        /// </param>
        /// <returns>
        /// An array of real numbers for the detected signal's spectrum.
        /// </returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetDetectedSignalSpectrum(out double startFrequency, out double frequencyResolution)
        {
            double notUsed;
            double[] notUsedArr;
            // Shares the cache with GetDetectedSignal.
            SynthesizeDetectedSignalHelper(out notUsedArr, out notUsed, out aDetectedSignalSpectrum, out startFrequency, out frequencyResolution);
            double[] returnArray = new double[aDetectedSignalSpectrum.Length];
            aDetectedSignalSpectrum.CopyTo(returnArray, 0);
            return returnArray;
        }

        /// <summary>
        /// Retrieves the residual (difference) signal in the time domain.
        /// </summary>
        /// <returns>An array of real numbers of length, l, for the residual signal.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignal()
        {
            double notUsed;
            return this.GetResidualSignal(out notUsed);
        }

        /// <summary>
        /// Retrieves the residual (difference) signal in the time domain.
        /// </summary>
        /// <param name="timePeriod"> The time period of residual signal. </param>
        /// <returns>An array of real numbers of length, l, for the residual signal.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignal(out double timePeriod)
        {
            // Writes into the cached residual fields and returns a copy of them.
            SynthesizeResidualSignalHelper(out rResidualSignal, out timePeriod, out rResidualSignalSpectrum, out tStartSpectrumResidual, out tResolutionSpectrumResidual);
            double[] returnArray = new double[rResidualSignal.Length];
            rResidualSignal.CopyTo(returnArray, 0);
            return returnArray;
        }

        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void SynthesizeResidualSignalHelper(out double[] signal, out double timePeriod, out double[] signalSpectrum, out double startFrequency, out double frequencyResolution)
        {
            // Runs at most once per instance, in the same way as the input and detected helpers.
            if (!ResidualTimeModified)
            {
                rResidualSignal = new double[sInput.Length];
                rResidualSignalSpectrum = new double[sampleSize];

                // ResidualTones asks the native routine for the part of the signal left over after
                // the detected tones.
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc380(sInput, (IntPtr)sInput.Length, SignalTimeIncrement, tSortingOrder, SignalComponentKind.ResidualTones, toneSearchingThreshold, tMaximumToneCount, out dToneCount, tFrequencies, tAmplitude, tPhases, rResidualSignal, out tResidual, rResidualSignalSpectrum, out tStartSpectrumResidual, out tResolutionSpectrumResidual));

                ResidualTimeModified = true;
            }

            signal = rResidualSignal;
            timePeriod = tResidual;
            signalSpectrum = rResidualSignalSpectrum;
            startFrequency = tStartSpectrumResidual;
            frequencyResolution = tResolutionSpectrumResidual;
        }

        /// <summary>
        /// Retrieves the residual (difference) signal's spectrum in the frequency domain.
        /// </summary>
        /// <returns>An array of real numbers for the residual (difference) signal's spectrum.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignalSpectrum()
        {
            double notUsed, v;
            return this.GetResidualSignalSpectrum(out notUsed, out v);
        }

        /// <summary>
        /// Retrieves the residual (difference) signal's spectrum in the frequency domain.
        /// </summary>
        /// <param name="startFrequency">
        /// The lowest frequency in the returned spectrum.
        /// </param>
        /// <param name="frequencyResolution">
        /// The difference between two consecutive frequencies in the returned spectrum.
        /// </param>
        /// <returns>An array of real numbers for the residual (difference) signal's spectrum.</returns>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] GetResidualSignalSpectrum(out double startFrequency, out double frequencyResolution)
        {
            double notUsed;
            double[] notUsedArr;
            // Shares the cache with GetResidualSignal.
            SynthesizeResidualSignalHelper(out notUsedArr, out notUsed, out rResidualSignalSpectrum, out startFrequency, out frequencyResolution);
            double[] returnArray = new double[rResidualSignalSpectrum.Length];
            rResidualSignalSpectrum.CopyTo(returnArray, 0);
            return returnArray;
        }
#endregion Methods

#region Properties
        /// <summary>
        /// Retrieves the incremental frequency associated with the periodogram. This is the spacing
        /// between consecutive elements in the spectrum.
        /// </summary>
        public double SpectrumFrequencyIncrement
        {
            get
            {
                // Sampling frequency divided by the input length, for example 1000 Hz / 15 samples
                // ≈ 66.7 Hz.
                return frequencyIncrement / sInput.Length;
            }
        }

        /// <summary>
        /// Retrieves the incremental time associated with the periodogram. This is the spacing
        /// between consecutive elements in the signal.
        /// </summary>
        public double SignalTimeIncrement
        {
            get
            {
                // The reciprocal of the sampling frequency, for example 1000 Hz gives 0.001 s. The
                // constructor rejects values of zero or less, so there is no division by zero.
                return 1 / frequencyIncrement;
            }
        }

        /// <summary>
        /// Retrieves the number of detected tones.
        /// </summary>
        public int DetectedToneCount
        {
            get
            {
                // Set by the native tone search. The three getters rely on it not being more than
                // the maximum tone count.
                return dToneCount;
            }
        }
#endregion Properties

#region helpers

        /// <summary>
        /// Initializes the data members.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void Initialize(double[] signal, double samplingFrequency, double threshold, int maximumToneCount, ToneSortingOrder sortingOrder)
        {
            // validate the input arguments
            if (signal == null)
                throw ExceptionBuilderBase.ArgumentNull("signal");

            // Fewer than 6 samples are rejected before anything is allocated or any native call is
            // made.
            if (signal.Length < 6)
                throw ExceptionBuilderBase.ArgumentOutOfRange("signal", "The input signal needs a minimum of 6 samples for a meaningful computation.");
            // Must be positive, because SignalTimeIncrement divides by it.
            if (samplingFrequency <= 0.0)
                throw ExceptionBuilder.ArgumentLEZero("samplingFrequency");
            // Zero is rejected as well, so every tone array has at least one element.
            if (maximumToneCount <= 0)
                throw ExceptionBuilder.ArgumentLTZero("maximumToneCount");
            // Enum.IsDefined rejects any value cast to ToneSortingOrder that is not a named
            // member.
            if (!Enum.IsDefined(typeof(ToneSortingOrder), sortingOrder))
                throw ExceptionBuilderBase.InvalidEnumArgument("sortingOrder", (int)sortingOrder, typeof(ToneSortingOrder));

            // Integer division rounds up for odd lengths, for example 15 gives 8 and 16 gives 8.
            sampleSize = (signal.Length + 1) / 2;

            // Make a copy of input signal
            sInput = new double[signal.Length];
            // The threshold is stored without a range check; the native routine receives it as
            // given.
            signal.CopyTo(sInput, 0);

            toneSearchingThreshold = threshold;
            tSortingOrder = sortingOrder;
            tMaximumToneCount = maximumToneCount;
            // The sampling frequency is stored here; SignalTimeIncrement and
            // SpectrumFrequencyIncrement both derive from it.
            frequencyIncrement = samplingFrequency;

            // Create space for the arrays based on the number of tones searched for
            tFrequencies = new double[tMaximumToneCount];
            // The native routine writes into these buffers, so they must exist before the search
            // and be at least maximumToneCount long.
            tAmplitude = new double[tMaximumToneCount];
            tPhases = new double[tMaximumToneCount];

            // The first tone search fills dToneCount and the tone arrays. A native error code is
            // turned into an exception by ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc379(sInput, (IntPtr)sInput.Length, SignalTimeIncrement, tSortingOrder, toneSearchingThreshold, tMaximumToneCount, out dToneCount, tFrequencies, tAmplitude, tPhases));
        }
     
#endregion helpers

    }
#endregion class MultipleToneInformation
}
