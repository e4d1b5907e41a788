using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Bit-position histogram of a data set. Index 0 is LeftDisplayPosition (the most significant
    /// bit), and indices increase toward less significant bits.
    /// </summary>
    public class HistogramData
    {
        // Calculated Data
        public IList<double> DisplayData
        {
            get;
            private set;
        }

        public IList<int> OverflowCounts
        {
            get;
            private set;
        }

        public IList<int> RoundingCounts
        {
            get;
            private set;
        }

        #region Display Positions

        public int LeftDisplayPosition
        {
            get;
            set;
        }

        public int RightDisplayPosition
        {
            get;
            set;
        }

        #endregion

        #region Calculated data for analysis

        public int LeftmostSignificantBit
        {
            get;
            private set;
        }

        public int RightmostSignificantBit
        {
            get;
            private set;
        }

        public int NumberOfValues
        {
            get;
            private set;
        }

        public int NumberOfZeros
        {
            get;
            private set;
        }

        public int NumberOfInfs
        {
            get;
            private set;
        }

        public int NumberOfNaNs
        {
            get;
            private set;
        }

        public int NumberOfAnalyzedValues
        {
            get;
            private set;
        }

        public double Mean
        {
            get;
            private set;
        }

        public double Median
        {
            get;
            private set;
        }

        public double Max
        {
            get;
            private set;
        }

        public double Min
        {
            get;
            private set;
        }

        public double MinAbs
        {
            get;
            private set;
        }

        public int CoercedMostSignificantBit
        {
            get;
            set;
        }

        public int CoercedLeastSignificantBit
        {
            get;
            set;
        }

        private DefaultFixedPoint FixedPointDefaults
        {
            get;
            set;
        }

        public ValriTor SuggestedType
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Removes the data from the DataDisplay once a value-weighted threshold has been met
        /// </summary>
        /// <param name="threshold">The percentage cutoff for being displayed. If this threshold is met by a datum, the
        /// datum and all further data will be removed</param>
        /// <param name="padding">The number of the most significant bits that are not part of the threshold.</param>
        public void RemoveNoise(double threshold, int padding)
        {
            // The index of the point on the graph at which data starts being removed
            var removalIndex = DisplayData.Count - 1;

            // Moves from the left of the graph, removing data points until it reaches
            // the threshold
            while (removalIndex >= padding && (DisplayData[removalIndex] < threshold))
            {
                // Each dropped low-order bin moves RightDisplayPosition up by one bit.
                this.RightDisplayPosition++;
                removalIndex--;
            }

            // Decrease the position of the graph by the padding, so as to display the greatest significant bit
            this.RightDisplayPosition -= padding;

            // Removes the unused portion of the data array
            var temp = new double[this.LeftDisplayPosition - this.RightDisplayPosition + 1];

            // Starts at padding, so the padded MSB entries are left as zero in the new array.
            for (var i = padding; i <= removalIndex; ++i)
            {
                temp[i] = DisplayData[i];
            }

            this.DisplayData = temp;
        }

        /// <summary>
        /// Calculates the statistics, the suggested type and the display data of <paramref name="H"/>
        /// from the given data
        /// </summary>
        public static void ProcessHistogramData(HistogramData H, IList<double> data, int padding)
        {
            // Used to calculate the mean
            var sum = 0.0;

            // Used to calculate the largest 1/smallest 0
            var mostSigBit = int.MinValue;
            // Sentinels; they are replaced by 0 and 0 below when no value is non-zero and finite.
            var leastSigBit = int.MaxValue;

            var bitCounts = new List<BitCounts>();

            foreach (var value in data)
            {
                ++H.NumberOfValues;

                // If NaN
                if (double.IsNaN(value))
                {
                    ++H.NumberOfNaNs;
                }
                else if (double.IsInfinity(value))
                {
                    ++H.NumberOfInfs;
                }
                else
                {
                    // NaN, infinity and zero are counted but never enter bitCounts. Zero still
                    // counts toward Max, Min and the sum.
                    H.Max = System.Math.Max(H.Max, value);
                    H.Min = System.Math.Min(H.Min, value);
                    H.MinAbs = System.Math.Min(H.MinAbs, System.Math.Abs(value));
                    sum += value;

                    if (value == 0)
                    {
                        ++H.NumberOfZeros;
                    }
                    else
                    {
                        ++H.NumberOfAnalyzedValues;

                        int left, right;
                        FloatToFixedDataConversion.BinOne(value, out left, out right);
                        bitCounts.Add(new BitCounts(left, right));

                        // Find the largest 1/smallest 0
                        mostSigBit = System.Math.Max(mostSigBit, left);
                        leastSigBit = System.Math.Min(leastSigBit, right);
                    }
                }
            }

            // Set the mean
            if (H.NumberOfAnalyzedValues > 0)
            {
                // The divisor leaves out zeros even though their value is in the sum, so this
                // averages the non-zero finite values.
                H.Mean = sum / H.NumberOfAnalyzedValues;
            }
            else
            {
                H.Mean = 0;
            }

            if (H.NumberOfAnalyzedValues == 0)
            {
                mostSigBit = 0;
                leastSigBit = 0;
            }

            // Check for a negative number
            var signed = H.Min < 0;

            H.SuggestedType = FixedPointUtils.MakeTypeForSignificantBits(mostSigBit, leastSigBit, signed, H.FixedPointDefaults.DefaultWordLength);
            H.LeftmostSignificantBit = mostSigBit;
            H.RightmostSignificantBit = leastSigBit;

            // Sets the array values
            H.LeftDisplayPosition = mostSigBit + padding;
            H.RightDisplayPosition = leastSigBit - padding;
            H.DisplayData = new double[H.LeftDisplayPosition - H.RightDisplayPosition + 1];
            H.OverflowCounts = new int[H.LeftDisplayPosition - H.RightDisplayPosition + 1];
            H.RoundingCounts = new int[H.LeftDisplayPosition - H.RightDisplayPosition + 1];

            // Creates arrays for display, overflow and rounding
            //   For each one, the range of indices between the left and right bits is set to 1
            //   For overflow, each index from the index of the mostsigbit of each bitcount is set to 1.
            //     This is taken to mean that the bit sized defined by bits index through the right bit all must
            //     overflow.  Instead of O(n) like the for - for loop, x counts are added for the tally of overflow
            //   For rounding, only the index of the leastsigbit is set to 1, taken to mean that only the smallest bit
            //     size needed to fit the bitcount must round.  Instead of O(n) like the for - for loop, x counts are
            //     added for the tally of rounding
            foreach (var bit in bitCounts)
            {
                // Converts bit positions to array indices; a higher bit maps to a lower index.
                var leftBit = H.LeftDisplayPosition - bit.LeftBits;
                var rightBit = H.LeftDisplayPosition - bit.RightBits;
                for (var i = leftBit; i <= rightBit; ++i)
                    H.DisplayData[i] = H.DisplayData[i] + 1;

                // Marks every narrower width, from just below this value's MSB down to the LSB
                // end, as overflowing for it.
                for (var index = leftBit + 1; index <= H.LeftDisplayPosition - H.RightDisplayPosition; ++index)
                    H.OverflowCounts[index] += 1;

                // Marks every width whose LSB is above this value's lowest set bit as rounding it.
                for (var index = rightBit - 1; index >= 0; --index)
                    H.RoundingCounts[index] += 1;
            }

            // Removes the noise (0.1%) from the display data
            H.RemoveNoise(0.001 * H.DisplayData.Max(), padding);
        }

        private class BitCounts
        {
            public readonly int LeftBits;
            public readonly int RightBits;

            public BitCounts(int left, int right)
            {
                LeftBits = left;
                RightBits = right;
            }
        }

        /// <summary>
        /// An empty data set gives a one-element histogram at bit 0.
        /// </summary>
        public HistogramData() : this(new List<double>())
        {

        }

        public HistogramData(IList<double> newData)
        {
            this.LeftmostSignificantBit = int.MinValue;
            this.NumberOfValues = 0;
            this.NumberOfZeros = 0;
            this.NumberOfInfs = 0;
            this.NumberOfNaNs = 0;
            this.NumberOfAnalyzedValues = 0;
            this.Mean = double.NaN;
            this.Median = double.NaN;
            this.Max = double.MinValue;
            this.Min = double.MaxValue;
            this.MinAbs = double.MaxValue;
            this.CoercedMostSignificantBit = int.MinValue;
            this.CoercedLeastSignificantBit = int.MaxValue;
            this.SuggestedType = PFTypes.Factory.MakeFixedPoint(true, 7, 8);
            this.FixedPointDefaults = new DefaultFixedPoint();
            this.LeftDisplayPosition = 0;
            // These are placeholder values, overwritten at once by ProcessHistogramData.
            this.RightDisplayPosition = 1;

            // The 'Display' Array is the list that is displayed on the graph. For a fixed point range of -128 -> 127, it will be
            // an array going from 0 -> 255.
            this.DisplayData = new double[0];
            this.OverflowCounts = new int[0];
            this.RoundingCounts = new int[0];

            // Runs with padding 0, so no MSB padding is added to the display.
            ProcessHistogramData(this, newData, 0);
        }
    }

    public class DefaultFixedPoint
    {
        public DefaultFixedPoint()
        {
            this.DefaultWordLength = FixedPointParameters.Defaults.DefaultWordLength;
            this.AdditionalMsbs = 0;
        }

        public DefaultFixedPoint(int defaultWordLength, int additionalMsbs)
        {
            this.DefaultWordLength = defaultWordLength;
            this.AdditionalMsbs = additionalMsbs;
        }

        public int DefaultWordLength
        {
            get;
            set;
        }

        public int AdditionalMsbs
        {
            get;
            set;
        }
    }

}
