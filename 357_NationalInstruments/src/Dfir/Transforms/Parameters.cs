namespace NationalInstruments.Dfir.Transforms
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using DataValues;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;

    /// <summary>
    /// Provider for parameters to perform equations on (used for CORDIC constants)
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Provide the compiled version of the CORDIC inverse gain.
        /// </summary>
        /// <param name="coordinate">The CORDIC coordinate system (circular or hyperbolic).</param>
        /// <param name="iterations">The number of CORDIC iterations.</param>
        /// <param name="rightBits">The number of bits to right hand side of the fixed point.</param>
        /// <returns> a Constant with the requested inverse gain value.</returns>
        public static Number InverseCordicGain(Coordinate coordinate, int iterations, int rightBits)
        {
            // Table rows are indexed by iterations minus one, so zero would index row -1; the
            // guard turns that into an argument error.
            Verifier.Verify(iterations, iterations > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "iterations", "iterations must be greater than zero");

            switch (coordinate)
            {
                case Coordinate.Circular:
                    // The value is rounded to rightBits fractional bits with ties to even, so a
                    // gain that ends exactly halfway lands on the even neighbour.
                    return ReadTableValue(InverseGainValues.Circular, iterations - 1, rightBits);

                case Coordinate.Hyperbolic:
                    return ReadTableValue(InverseGainValues.Hyperbolic, iterations - 1, rightBits);
            }

            // Reached only for a coordinate that is neither circular nor hyperbolic; the assert
            // flags it and the caller receives zero.
            Log.Assert(4006376120, false, "Unrecognized CORDIC mode");
            return 0;
        }

        /// <summary>
        /// Get the numeric values representing radians 2π through 2-(iterations-1)π
        /// </summary>
        /// <param name="coordinate">CORDIC coordinate type.</param>
        /// <param name="iterations">The number of CORDIC iterations.</param>
        /// <param name="wordLength">The number of bits used to store each entry.</param>
        /// <param name="leftBits">The number of left hand side bits in the fixed point type of the table entry.</param>
        /// <returns>An enumeration of precomputed radian values for a given cordic mode.</returns>
        public static IEnumerable<Number> CordicLookupTable(Coordinate coordinate, int iterations, int wordLength, int leftBits)
        {
            return CordicLookupTable(coordinate, iterations, wordLength, leftBits, false);
        }


        /// <summary>
        /// Get the numeric values representing radians 2π through 2-(iterations-1)π
        /// </summary>
        /// <param name="coordinate">CORDIC coordinate type.</param>
        /// <param name="iterations">The number of CORDIC iterations.</param>
        /// <param name="wordLength">The number of bits used to store each entry.</param>
        /// <param name="leftBits">The number of left hand side bits in the fixed point type of the table entry.</param>
        /// <param name="radians">If true present the values in radians</param>
        /// <returns>An enumeration of precomputed radian values for a given cordic mode.</returns>
        public static IEnumerable<Number> CordicLookupTable(Coordinate coordinate, int iterations, int wordLength, int leftBits, bool radians)
        {
            Verifier.Verify(iterations, iterations > 0, ExceptionGenerator.ArgumentOutOfRangeMessage, "iterations", "iterations must be greater than zero");
            switch (coordinate)
            {
                case Coordinate.Circular:
                    // Circular entries are multiplied by one over pi unless radians is requested,
                    // so the stored angle becomes a fraction of pi.
                    foreach (var n in from n in ReadTableValues(ZTableValues.ZTableCircular, iterations)
                                      select Numbers.Coerce(radians ? n : n * Number.OneOverPi, leftBits, wordLength - leftBits, false, RoundMode.HalfEven, NumericOverflow.Wrap))
                    {
                        yield return n;
                    }
                    break;

                case Coordinate.Hyperbolic:
                    // Hyperbolic entries are never scaled by one over pi, whatever the radians
                    // flag says.
                    foreach (var n in from n in ReadTableValues(ZTableValues.ZTableHyperbolic, iterations)
                                      select Numbers.Coerce(n, leftBits, wordLength - leftBits, false, RoundMode.HalfEven, NumericOverflow.Wrap))
                    {
                        yield return n;
                    }
                    break;

                default:
                    Log.Assert(1942563300u, false, "Unsupported CORDIC mode");
                    // An unsupported mode yields a single null entry instead of throwing, so
                    // callers that use the sequence must cope with null.
                    yield return null;
                    break;
            }
        }

        private static IEnumerable<Number> ReadTableValues(ReadOnlyCollection<Tuple<int, ulong>> valueTable, int elements)
        {
            // No bound check is made, so asking for more elements than the table has throws an
            // out-of-range error from the indexer.
            for (int i = 0; i < elements; ++i)
            {
                var val = valueTable[i];
                yield return Number.Create(val.Item2, val.Item1);
            }
        }

        private static Number ReadTableValue(ReadOnlyCollection<Tuple<int, ulong>> valueTable, int element, int rightBits)
        {
            var val = valueTable[element];
            int exp = val.Item1;
            return Numbers.Round(Number.Create(val.Item2, exp), rightBits, RoundMode.HalfEven);
        }

        /// <summary>
        /// Creates a constant holding the circular phase table.
        /// </summary>
        /// <param name="parentDiagram">The diagram to create the constant on.</param>
        /// <param name="tableSize">The number of table entries.</param>
        /// <param name="rightBits">The word length of each entry.</param>
        /// <returns>The phase table constant.</returns>
        public static Constant CreatePhaseTableConstant(Diagram parentDiagram, uint tableSize, uint rightBits)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            Verifier.Verify(tableSize, tableSize != 0u, ExceptionGenerator.ArgumentOutOfRange, "Table size must be 1 or greater");
            Verifier.Verify(rightBits, rightBits > 1u, ExceptionGenerator.ArgumentOutOfRange, "Right bits must be 2 or greater");

            // Each entry is coerced with leftBits -1 and a word length one less than rightBits, so
            // every fraction field holds rightBits bits; with rightBits 16 that is wordLength 15
            // and 16 fractional bits.
            var wordLength = (ushort)(rightBits - 1u);
            var table = CordicLookupTable(Coordinate.Circular, (int)tableSize, wordLength, -1);
            // The array element type uses -1 integer bits to match the coercion above, so the
            // values must stay below one half.
            var tableType = SolvaNia.Factory.MakeUnsignedFixedPoint(-1, (short)rightBits).MakeFixedSizeArray(new int[] { (int)tableSize });
            return Constant.Create(parentDiagram, table.ToArray(), tableType);
        }

        /// <summary>
        /// Creates a constant holding the circular inverse gain.
        /// </summary>
        /// <param name="parentDiagram">The diagram to create the constant on.</param>
        /// <param name="iterations">The number of CORDIC iterations.</param>
        /// <param name="rightBits">The number of bits to right hand side of the fixed point.</param>
        /// <returns>The inverse gain constant.</returns>
        public static Constant CreateInverseGainConstant(Diagram parentDiagram, uint iterations, uint rightBits)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            Verifier.Verify(iterations, iterations != 0u, ExceptionGenerator.ArgumentOutOfRange, "Iterations must be 1 or greater");
            Verifier.Verify(rightBits, rightBits != 0u, ExceptionGenerator.ArgumentOutOfRange, "Right bits must be 1 or greater");

            var inverseGain = InverseCordicGain(Coordinate.Circular, (int)iterations, (int)rightBits);
            // The gain type has no integer bits, so the stored inverse gain must stay below one.
            var gainType = SolvaNia.Factory.MakeUnsignedFixedPoint(0, (short)rightBits);
            return Constant.Create(parentDiagram, inverseGain, gainType);
        }
    }
}
