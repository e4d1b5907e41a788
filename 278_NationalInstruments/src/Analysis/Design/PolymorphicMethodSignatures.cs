/*
 * Declares Cdecl delegate types for four native waveform generators: sawtooth, sine, square and
 * triangle. Each takes scalar settings and resetSignal by reference, fills a caller-allocated
 * signal array whose length is the last parameter, and returns a start time, a time interval and
 * an output phase.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.MocCommon.Components;

namespace NationalInstruments.Analysis.Design
{
    #region Generators

    /// <summary>
    /// phaseOut comes before the signal array here, and SizeParamIndex 11 points at the trailing
    /// lengthSignal rather than the next parameter.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 WaveGeneratorSawtoothMethodSignature(
        [In] Double frequency,
        [In] Double amplitude,
        [In] Double phaseIn,
        [In] Double samplesPerSecond,
        [In,Out] ref Boolean resetSignal, // LabVIEW Boolean type
        [In] Int32 numberOfSamples,
        [In] Double offset,
        [Out] out Double phaseOut,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [Out] out Double startTime,
        [Out] out Double timeInterval,
        [In] Int32 lengthSignal
    );

    /// <summary>
    /// Parameter order differs from the sawtooth: phaseIn comes before amplitude, and phaseOut
    /// follows timeInterval.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 WaveGeneratorSineMethodSignature(
        [In] Double frequency,
        [In] Double phaseIn,
        [In] Double amplitude,
        [In] Double offset,
        [In] Double samplesPerSecond,
        [In] Int32 numberOfSamples,
        [In,Out] ref Boolean resetSignal,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [Out] out Double startTime,
        [Out] out Double timeInterval,
        [Out] out Double phaseOut,
        [In] Int32 lengthSignal
    );

    /// <summary>
    /// Begins with dutyCycle and numberOfSamples and places frequency after resetSignal. signal
    /// sits just before lengthSignal, so its SizeParamIndex is 12.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 WaveGeneratorSquareMethodSignature(
        [In] Double dutyCycle,
        [In] Int32 numberOfSamples,
        [In] Double samplesPerSecond,
        [In] Double phaseIn,
        [In] Double amplitude,
        [In] Double offset,
        [In,Out] ref Boolean resetSignal,            // LabVIEW Boolean type
        [In] Double frequency,
        [Out] out Double phaseOut,
        [Out] out Double startTime,
        [Out] out Double timeInterval,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 12, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [In] Int32 lengthSignal
    );

    /// <summary>
    /// Matches the sawtooth up to offset, then follows the sine order: signal, startTime,
    /// timeInterval, phaseOut.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 WaveGeneratorTriangleMethodSignature(
        [In] Double frequency,
        [In] Double amplitude,
        [In] Double phaseIn,
        [In] Double samplesPerSecond,
        [In,Out] ref Boolean resetSignal, // LabVIEW Boolean type
        [In] Int32 numberOfSamples,
        [In] Double offset,
        [In,Out][MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 11, ArraySubType = UnmanagedType.R8)] Double[] signal,
        [Out] out Double startTime,
        [Out] out Double timeInterval,
        [Out] out Double phaseOut,
        [In] Int32 lengthSignal
    );

    #endregion Generators
}
