/*
 * Declares Cdecl delegate types for native amplitude, filter, spectral, statistics, correlation,
 * pulse and transition routines, each returning an Int32. Arrays are passed as pointers to
 * doubles, and each array's SizeParamIndex names the Int32 length parameter that follows it, so
 * the caller allocates each buffer and passes its capacity there. Scalar results come back through
 * out parameters, and Boolean flags such as reset are passed by reference. Arguments bind by
 * position, so the order, types and attributes here must match the native function exactly;
 * swapping two parameters of the same type still compiles but passes wrong values.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Analysis.Design
{
    #region AmplitudeMeasurements

    /// <summary>
    /// The continuous variant takes averaging and window selectors as UInt16 and a reset flag by
    /// reference. Its outputs come in AC, DC, RMS order, whereas the single-shot signature lists DC
    /// first, so out arguments must be matched by name when switching between the two.
    /// </summary>
    [UnmanagedFunctionPointer (CallingConvention.Cdecl)]
    internal delegate Int32 AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature (
        [In][MarshalAs (UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt16 averaging,
        [In] UInt16 window,
        [In, Out] ref bool reset,               // LabVIEW Boolean type
        [Out] out Double ACValue,
        [Out] out Double DCValue,
        [Out] out Double RMSValue
    );

    /// <summary>
    /// The single-shot form has no averaging, window or reset inputs. Its outputs come in DC, AC,
    /// RMS order, and a caller binding them by position must follow that order.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 AmplitudeMeasurementsACDCAndRMSSingleShotSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [Out] out Double DCValue,
        [Out] out Double ACValue,
        [Out] out Double RMSValue
    );

    /// <summary>
    /// Returns maxPeek, minPeek and peekToPeek as scalars through out parameters. The only array is
    /// the input signal, sized by lengthSignal at index 1.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 AmplitudeMeasurementsPeakSignature([In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [Out] out Double maxPeek,
        [Out] out Double minPeek,
        [Out] out Double peekToPeek
    );
    #endregion AmplitudeMeasurements

    #region Filters

    /// <summary>
    /// The band filters take a low and a high cutoff plus an Int32 order. The caller supplies
    /// filteredSignal already allocated and states its length in lengthFilteredSignal at index 9.
    /// The reset flag is passed by reference, so the callee can both read and update it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 BandpassFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double lowCutoff,
        [In] Double highCutoff,
        [In] Int32 order,
        [In, Out] ref bool reset,               // LabVIEW Boolean type
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal
    );

    /// <summary>
    /// This has the same parameter layout as the bandpass signature, with the filteredSignal length
    /// also at index 9.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 BandstopFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double lowCutoff,
        [In] Double highCutoff,
        [In] Int32 order,
        [In, Out] ref bool reset,               // LabVIEW Boolean type
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal
    );

    /// <summary>
    /// There is no reset flag here. Instead, initialXConditions and finalXConditions each carry
    /// their own length, at indexes 9 and 13. filterType is a UInt32 rather than the UInt16 used by
    /// FilterSignature, and taps takes the place of order.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 CustomizedFIRFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt32 filterType,
        [In] Int32 taps,
        [In] Double lowCutoff,
        [In] Double highCutoff,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] double[] initialXConditions,
        [In] Int32 lengthInitialX,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 13, ArraySubType = UnmanagedType.R8)] double[] finalXConditions,
        [In] Int32 lengthFinalX
    );

    /// <summary>
    /// Extends the FIR layout with initial and final Y-condition arrays, which pushes
    /// filteredSignal to index 12 with its length at 13. Of the arrays, only finalXConditions and
    /// finalYConditions are marked [In, Out].
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 CustomizedIIRFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt32 filterType,
        [In] Int32 order,
        [In] Double lowCutoff,
        [In] Double highCutoff,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] double[] initialXConditions,
        [In] Int32 lengthInitialX,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] double[] initialYConditions,
        [In] Int32 lengthInitialY,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 13, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 15, ArraySubType = UnmanagedType.R8)] double[] finalXConditions,
        [In] Int32 lengthFinalX,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 17, ArraySubType = UnmanagedType.R8)] double[] finalYConditions,
        [In] Int32 lengthFinalY
    );

    /// <summary>
    /// Produces no filtered samples. Its array outputs are phase and magnitude, each with its own
    /// capacity parameter at indexes 10 and 14 and its own out start frequency and frequency
    /// interval, so the two arrays can be sized separately.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 FilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt16 filterType,
        [In] Double lowCutoff,
        [In] Double highCutoff,
        [In] Int32 order,
        [In,Out] ref bool reset,               // LabVIEW Boolean type
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 10, ArraySubType = UnmanagedType.R8)] double[] phase,
        [In] Int32 lengthPhase,
        [Out] out Double startFrequencyPhase,
        [Out] out Double frequencyIntervalPhase,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 14, ArraySubType = UnmanagedType.R8)] double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out] out Double startFrequencyMagnitude,
        [Out] out Double frequencyIntervalMagnitude
    );

    /// <summary>
    /// With a single cutoff, filteredSignal moves to index 7 and its length to index 8, one
    /// position earlier than in the band filters.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 HighpassFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double cutoff,
        [In] Int32 order,
        [In,Out] ref bool reset,               // LabVIEW Boolean type
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 8, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal
    );

    /// <summary>
    /// Uses the same layout as the highpass signature: one cutoff, an order, reset by reference,
    /// and filteredSignal with its length at index 8.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 LowpassFilterSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double cutoff,
        [In] Int32 order,
        [In,Out] ref bool reset,               // LabVIEW Boolean type
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 8, ArraySubType = UnmanagedType.R8)] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal
    );

    /// <summary>
    /// Takes only scalars: a sampling frequency, a UInt32 filterType and four pass or stop
    /// frequencies. It returns a single Int32 through estimatedOrder.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 OrderEstimationSignature(
        [In] Double samplingFrequency,
        [In] UInt32 filterType,
        [In] Double lowerPassFrequency,
        [In] Double lowerStopFrequency,
        [In] Double higherPassFrequency,
        [In] Double higherStopFrequency,
        [Out] out Int32 estimatedOrder
    );
    #endregion Filters

    #region SpectralAnalysis

    /// <summary>
    /// decibelOn, unwrapPhase, convertToDegree and restartAveraging are passed by reference.
    /// averagingDone comes back as a Boolean and averagesCompleted as a Double, not an integer. The
    /// magnitude and phase buffers have their lengths at indexes 15 and 19.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 FFTSpectrumMagPhaseContinuousMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt32 windowType,
        [In] Double windowParameter,
        [In,Out] ref Boolean decibelOn,
        [In,Out] ref Boolean unwrapPhase,
        [In,Out] ref Boolean convertToDegree,
        [In] UInt16 averagingMode,
        [In] UInt16 weightingMode,
        [In] UInt16 numberOfAverages,
        [In,Out] ref Boolean restartAveraging,
        [Out] out Boolean averagingDone,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 15, ArraySubType = UnmanagedType.R8)] Double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out] out Double startFrequency,
        [Out] out Double frequencyInterval,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 19, ArraySubType = UnmanagedType.R8)] Double[] phase,
        [In] Int32 lengthPhase,
        [Out] out Double averagesCompleted
    );

    /// <summary>
    /// Takes centerFrequency, frequencyWidth and a UInt32 exportMode, and returns amplitude,
    /// frequency and phase as scalars. The exported waveform and spectrum buffers are marked [Out]
    /// and sized by the parameters at indexes 11 and 13.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 SingleToneMeasurementsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double centerFrequency,
        [In] Double frequencyWidth,
        [In] UInt32 exportMode,
        [Out] out Double amplitude,
        [Out] out Double frequency,
        [Out] out Double phase,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] exportedWaveform,
        [In] Int32 lengthExportedWaveform,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 13, ArraySubType = UnmanagedType.R8)] Double[] exportedSpectrum,
        [In] Int32 lengthExportedSpectrum,
        [Out] out Double startFrequency,
        [Out] out Double frequencyResolution
    );

    /// <summary>
    /// Unlike the single-tone signature, amplitude, frequency and phase are caller-allocated
    /// arrays, each with its own length, and actualNumberOfTones returns an Int32 count alongside
    /// them. sorting is an Int32, the same type as the SortType constants, and maxNumberOfTones is
    /// passed separately from the array lengths.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 MultipleToneMeasurementsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] Double threshold,
        [In] Int32 maxNumberOfTones,
        [In] Int32 sorting,
        [In] UInt32 exportMode,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] Double[] amplitude,
        [In] Int32 lengthAmplitude,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] frequency,
        [In] Int32 lengthFrequency,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 13, ArraySubType = UnmanagedType.R8)] Double[] phase,
        [In] Int32 lengthPhase,
        [Out] out Int32 actualNumberOfTones,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 16, ArraySubType = UnmanagedType.R8)] Double[] exportedWaveform,
        [In] Int32 lengthExportedWaveform,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 18, ArraySubType = UnmanagedType.R8)] Double[] exportedSpectrum,
        [In] Int32 lengthExportedSpectrum,
        [Out] out Double startFrequency,
        [Out] out Double frequencyResolution
    );

    /// <summary>
    /// decibelOn and convertToDegree are passed by reference but marked only [In], so the marshaler
    /// does not copy a value written by the callee back into the caller's Booleans. measurement is
    /// a UInt16, and the magnitude and phase lengths sit at indexes 9 and 11.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 SpectrumMeasurementsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt32 window,
        [In] ref Boolean decibelOn,
        [In] ref Boolean convertToDegree,
        [In] UInt16 measurement,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 9, ArraySubType = UnmanagedType.R8)] Double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] phase,
        [In] Int32 lengthPhase,
        [Out] out Double startFrequency,
        [Out] out Double frequencyInterval
    );

    #endregion SpectralAnalysis

    #region Statistics

    /// <summary>
    /// Scalar statistics come back through out Doubles. interquartileRange is sized by
    /// lengthInterquartileRangeIn at index 10, and a separate out Int32,
    /// lengthInterquartileRangeOut, follows it, so the caller passes a capacity in and reads a
    /// count back.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 StatisticsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [Out] out Double median,
        [Out] out Double mode,
        [Out] out Double mean,
        [Out] out Double standardDeviation,
        [Out] out Double variance,
        [Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 10, ArraySubType = UnmanagedType.R8)] Double[] interquartileRange,
        [In] Int32 lengthInterquartileRangeIn,
        [Out] out Int32 lengthInterquartileRangeOut,
        [Out] out Double range,
        [Out] out Double max,
        [Out] out Double min
    );

    #endregion Statistics

    #region SignalComparison

    /// <summary>
    /// Takes one vector and a UInt32 normalization selector. correlation is an [In, Out] buffer
    /// whose capacity goes in lengthCorrelation at index 6.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 SignalCorrelationAutoSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] double[] vector,
        [In] Int32 lengthVector,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt32 normalization,
        [In, Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 6, ArraySubType = UnmanagedType.R8)] double[] correlation,
        [In] Int32 lengthCorrelation
    );

    /// <summary>
    /// Each input vector brings its own length, start time and interval, with the vector2 length at
    /// index 5. normalization and algorithm are UInt32, and the correlation buffer length sits at
    /// index 11.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 SignalCorrelationCrossSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] vector1,
        [In] Int32 lengthVector1,
        [In] Double startTimeVector1,
        [In] Double timeIntervalVector1,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 5, ArraySubType = UnmanagedType.R8)] Double[] vector2,
        [In] Int32 lengthVector2,
        [In] Double startTimeVector2,
        [In] Double timeIntervalVector2,
        [In] UInt32 normalization,
        [In] UInt32 algorithm,
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] correlation,
        [In] Int32 lengthCorrelation
    );
    #endregion SignalComparison

    #region TimeMeasurements

    /// <summary>
    /// The input reference levels and the returned highRefLevelOut, midRefLevelOut, lowRefLevelOut
    /// and refUnits are distinct parameters, so the levels passed in by value are never
    /// overwritten. histogramSize is an Int32, and signal is the only array.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PulseMeasurementsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,              // LabVIEW Double-precision numeric
        [In] Double timeInterval,           // LabVIEW Double-precision numeric
        [In] UInt16 polarity,                // LabVIEW Unsigned 16-bit integer numeric
        [In] Int32 pulseNumber,             // LabVIEW 32-bit signed integer numeric
        [In] Double highRefLevelIn,         // LabVIEW Double-precision numeric
        [In] Double midRefLevelIn,          // LabVIEW Double-precision numeric
        [In] Double lowRefLevelIn,          // LabVIEW Double-precision numeric
        [In] UInt16 refUnitsIn,              // LabVIEW Unsigned 16-bit integer numeric
        [In] UInt32 method,                  // LabVIEW Unsigned 32-bit integer numeric
        [In] Int32 histogramSize,
        [In] UInt16 histogramMethod,             // LabVIEW Unsigned 16-bit integer numeric
        [In] Double reserved,               // LabVIEW Double-precision numeric
        [Out] out Double period,             // LabVIEW Double-precision numeric
        [Out] out Double pulseDuration,      // LabVIEW Double-precision numeric
        [Out] out Double dutyCycle,          // LabVIEW Double-precision numeric
        [Out] out Double pulseCenter,        // LabVIEW Double-precision numeric
        [Out] out Double highRefLevelOut,   // LabVIEW Double-precision numeric
        [Out] out Double midRefLevelOut,    // LabVIEW Double-precision numeric
        [Out] out Double lowRefLevelOut,    // LabVIEW Double-precision numeric
        [Out] out UInt16 refUnits            // LabVIEW Unsigned 16-bit integer numeric
    );


    /// <summary>
    /// Shares the pulse signature's first fourteen parameters, with edgeNumber in place of
    /// pulseNumber. It then returns slope, transition duration, four pre and post undershoot or
    /// overshoot values, start and end transition times, and the reference levels and units.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 TransitionMeasurementsMethodSignature(
        [In][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal,
        [In] Double startTime,
        [In] Double timeInterval,
        [In] UInt16 polarity,
        [In] Int32 edgeNumber,
        [In] Double highRefLevelIn,
        [In] Double midRefLevelIn,
        [In] Double lowRefLevelIn,
        [In] UInt16 refUnitsIn,
        [In] UInt32 method,
        [In] Int32 histogramSize,
        [In] UInt16 histogramMethod,
        [In] Double reserved,
        [Out] out Double slope,
        [Out] out Double transitionDuration,
        [Out] out Double preUndershoot,
        [Out] out Double preOvershoot,
        [Out] out Double postUndershoot,
        [Out] out Double postOvershoot,
        [Out] out Double startTransitionTime,
        [Out] out Double endTransitionTime,
        [Out] out Double highRefLevel,
        [Out] out Double midRefLevel,
        [Out] out Double lowRefLevel,
        [Out] out UInt16 refUnits
    );

    #endregion TimeMeasurements
}
