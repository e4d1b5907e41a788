using System;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// The word lengths the Real/Imaginary To Polar template computes in, by input word length and CORDIC iteration
    /// count. The tree holds no table of them; this is its plainest working form: the internal magnitude keeps the
    /// input's bits and adds the guard bits (two, the integer bits the support class adds above the input's), and the
    /// internal phase and the inverse gain carry one fractional bit per iteration (iteration i turns by an angle near
    /// 2^-i, which needs i fractional bits to be told apart).
    /// </summary>
    internal static class RealImaginaryToPolarDecompositionTables
    {
        private const int MagnitudeGuardBits = 2;

        /// <summary>Gets the word length of the internal magnitude.</summary>
        public static uint GetInternalMagnitudeWordLength(short inputWordLength, int iterations)
        {
            return (uint)Math.Max(1, inputWordLength + MagnitudeGuardBits);
        }

        /// <summary>Gets the fractional bits of the internal phase.</summary>
        public static short GetInternalPhaseRight(short inputWordLength, int iterations)
        {
            return (short)Math.Max(1, iterations);
        }

        /// <summary>Gets the word length of the inverse CORDIC gain.</summary>
        public static int GetInverseGainWordLength(short inputWordLength, int iterations)
        {
            return Math.Max(1, iterations);
        }
    }
}
