/*
 * Profiles a stream of double values bit by bit, to size a fixed-point type for them. Each value
 * goes through Add(double), which sorts it as zero, subnormal, infinity, NaN or normal and tracks
 * Min, Max and MinAbs over the non-NaN values. For each normal value it also records the
 * significant bit span in a histogram and three step counters, accumulates squared rounding errors
 * per bit position, and adds to the sum of squares. Queries read these sequences at chosen bit
 * positions to report overflow, underflow and rounding percentages, decibel accuracy and suggested
 * types. The percentage results are refused until ExpectedNumberOfValues is set and enough values
 * are counted for progress to reach 100.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.VI;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
    public sealed class BitwiseErrors : IBitwiseSummary, INotifyProgress
    {
        /// <summary>
        /// The running extremes start at plus or minus infinity in the constructor, so the first
        /// non-NaN value replaces them.
        /// </summary>
        private double _min;
        private double _max;
        private double _minAbs;
        /// <summary>
        /// Receives one box per normal value, spanning its most to least significant bit position;
        /// its upper and lower index become the leftmost and rightmost significant bit positions.
        /// </summary>
        private readonly BoxGenerator _histogram;
        /// <summary>
        /// Each step counter gets one step per normal value in Add(double), and
        /// CalculateAnalysisResults indexes the counters at a type's covered bit positions.
        /// </summary>
        private readonly StepGenerator _overflowCounts;
        private readonly StepGenerator _underflowCounts;
        private readonly StepGenerator _roundingCounts;
        /// <summary>
        /// Squared errors per bit position for truncation and round-to-nearest, filled by
        /// CalculateRoundingErrors for normal values only.
        /// </summary>
        private RoundingErrorGenerator _roundingErrorsTruncate;
        private RoundingErrorGenerator _roundingErrorsNearest;

        /// <summary>
        /// Includes NaNs, unlike NumberOfValidValues, which is the denominator for the percentages
        /// and decides whether the extremes are reported.
        /// </summary>
        public long NumberOfValues
        {
            get { return NumberOfNormalValues + NumberOfZeros + NumberOfSubnormals + NumberOfInfinities + NumberOfNaNs; }
        }

        public long NumberOfValidValues
        {
            get { return NumberOfNormalValues + NumberOfZeros + NumberOfSubnormals + NumberOfInfinities; }
        }

        public long NumberOfNormalValues { get; private set; }

        public long NumberOfZeros { get; private set; }

        public long NumberOfSubnormals { get; private set; }

        public long NumberOfInfinities { get; private set; }

        public long NumberOfNaNs { get; private set; }

        public double Min
        {
            get
            {
                // With no non-NaN value, _min still holds +infinity from the constructor, so NaN
                // is reported instead.
                if (NumberOfValidValues <= 0)
                {
                    return Double.NaN;
                }
                return _min;
            }
            private set { _min = value; }
        }

        public double Max
        {
            get
            {
                if (NumberOfValidValues <= 0)
                {
                    return Double.NaN;
                }
                return _max;
            }
            private set { _max = value; }
        }

        public double MinAbs
        {
            get
            {
                if (NumberOfValidValues <= 0)
                {
                    return Double.NaN;
                }
                return _minAbs;
            }
            private set { _minAbs = value; }
        }

        public BoundedSequence<int> Histogram
        {
            get { return _histogram.GetBoundedSequence; }
        }

        public BoundedSequence<int> OverflowCounts
        {
            get { return _overflowCounts.GetBoundedSequence; }
        }

        public BoundedSequence<int> UnderflowCounts
        {
            get { return _underflowCounts.GetBoundedSequence; }
        }

        public BoundedSequence<int> RoundingCounts
        {
            get { return _roundingCounts.GetBoundedSequence; }
        }

        /// <summary>
        /// Every SuggestType overload derives its bit span from these two positions.
        /// </summary>
        public int LeftmostSignificantBitPosition
        {
            get { return Histogram.UppermostIndex; }
        }

        public int RightmostSignificantBitPosition
        {
            get { return Histogram.LowermostIndex; }
        }

        /// <summary>
        /// Maps currentType to its covered bit positions and delegates to CalculateAnalysisResults,
        /// dropping the rounding figure; returns false with NaN outputs while IsComplete is false.
        /// </summary>
        public bool GetAnalysisResultsOfSuggestedType(
            ValriTor currentType, out double overflowPercentage, out double underflowPercentage)
        {
            overflowPercentage = double.NaN;
            underflowPercentage = double.NaN;
            if (!IsComplete)
            {
                return false;
            }

            int leftmostCovered, rightmostCovered;
            FixedPointUtils.GetSignificantBitsForType(currentType, out leftmostCovered, out rightmostCovered);

            double roundingPercentage; // not used
            CalculateAnalysisResults(leftmostCovered, rightmostCovered, out overflowPercentage, out underflowPercentage,
                out roundingPercentage);
            return true;
        }

        /// <summary>
        /// Once complete this returns true even when there are no valid values, in which case the
        /// outputs stay NaN. Overflow adds every infinity to the step count at the leftmost covered
        /// position, and underflow adds every subnormal at the rightmost one. Example: 200 valid
        /// values, OverflowCounts[5] of 6 and 2 infinities give 100 * 8 / 200 = 4 percent overflow.
        /// </summary>
        public bool CalculateAnalysisResults(
            int leftmostCovered, int rightmostCovered,
            out double overflowPercentage, out double underflowPercentage, out double roundingPercentage)
        {
            overflowPercentage = double.NaN;
            underflowPercentage = double.NaN;
            roundingPercentage = double.NaN;
            if (!IsComplete)
            {
                return false;
            }

            var valid = NumberOfValidValues;
            if (valid > 0)
            {
                var overflow = OverflowCounts[leftmostCovered] + NumberOfInfinities;
                overflowPercentage = 100.0 * overflow / valid;

                var underflow = UnderflowCounts[rightmostCovered] + NumberOfSubnormals;
                underflowPercentage = 100.0 * underflow / valid;

                var rounding = RoundingCounts[rightmostCovered];
                roundingPercentage = 100.0 * rounding / valid;
            }
            return true;
        }

        /// <summary>
        /// Signedness comes from Min being negative; with no valid values Min is NaN, the
        /// comparison is false and the type is unsigned.
        /// </summary>
        public ValriTor SuggestType()
        {
            var isSigned = (Min < 0.0);
            return FixedPointUtils.MakeTypeForSignificantBits(
                LeftmostSignificantBitPosition, RightmostSignificantBitPosition, isSigned);
        }

        private ValriTor SuggestType(int minimumWordLength, int maximumWordLength)
        {
            var isSigned = (Min < 0.0);
            return FixedPointUtils.MakeTypeForSignificantBits(
                LeftmostSignificantBitPosition, RightmostSignificantBitPosition, isSigned,
                minimumWordLength, maximumWordLength);
        }
        
        /// <summary>
        /// For a complex element type, an unsigned suggestion is recomputed with the maximum word
        /// length reduced by one, where a maximum of 1 or less becomes 0; TransformBasedOn then
        /// adapts the result to currentType.
        /// </summary>
        public ValriTor SuggestType(int maximumWordLength, ValriTor currentType)
        {
            var suggestedType = SuggestType(minimumWordLength: 1, maximumWordLength: maximumWordLength);

            suggestedType = (currentType.GetElementTypeIfArray().IsComplex() && suggestedType.IsUnsigned())
                ? SuggestType(minimumWordLength: 1, maximumWordLength: Math.Max(maximumWordLength, 1) - 1)
                : suggestedType;

            suggestedType = FixedPointUtils.TransformBasedOn(suggestedType, currentType);
            
            return suggestedType;
        }

        public BoundedSequence<double> RoundingErrorsTruncate
        {
            get { return _roundingErrorsTruncate.GetBoundedSequence; }
        }

        public BoundedSequence<double> RoundingErrorsNearest
        {
            get { return _roundingErrorsNearest.GetBoundedSequence; }
        }

        /// <summary>
        /// Sum of squares of the normal values only, used as signal power against the rounding
        /// error in GetDecibelAccuracy.
        /// </summary>
        public double Sum2Norm { get; private set; }

        /// <summary>
        /// Any rounding kind other than Truncate reads the round-to-nearest errors.
        /// </summary>
        public double GetError(int rightmostBitPositionCovered, RoundingKind roundingKind)
        {
            switch (roundingKind)
            {
                case RoundingKind.Truncate:
                    return RoundingErrorsTruncate[rightmostBitPositionCovered];
                default:
                    return RoundingErrorsNearest[rightmostBitPositionCovered];
            }
        }

        /// <summary>
        /// Computes 10 * log10(Sum2Norm / error), with checks in order: no values gives NaN, zero
        /// error gives +infinity, zero signal gives -infinity. Example: Sum2Norm 100 and error 0.01
        /// give 10 * log10(10000) = 40 dB.
        /// </summary>
        public double GetDecibelAccuracy(int rightmostBitPositionCovered, RoundingKind roundingKind)
        {
            var error = GetError(rightmostBitPositionCovered, roundingKind);
            if (NumberOfValues == 0)
            {
                return double.NaN;
            }
            if (error == 0.0)
            {
                return double.PositiveInfinity;
            }
            if (Sum2Norm == 0)
            {
                return double.NegativeInfinity;
            }
            return 10.0 * Math.Log10(Sum2Norm / error);
        }

        /// <summary>
        /// NaN when the type's leftmost covered bit lies below the data's leftmost significant bit;
        /// otherwise the truncation accuracy at the type's rightmost covered bit.
        /// </summary>
        public double GetSQNRForType(ValriTor currentType)
        {
            int leftmostCovered, rightmostCovered;
            FixedPointUtils.GetSignificantBitsForType(currentType, out leftmostCovered, out rightmostCovered);

            if (leftmostCovered < LeftmostSignificantBitPosition)
            {
                return double.NaN;
            }

            return GetDecibelAccuracy(rightmostCovered, RoundingKind.Truncate);
        }

        /// <summary>
        /// Moves the rightmost covered position down from one above the leftmost significant bit,
        /// stopping at the first position whose truncation accuracy meets decibelAccuracy. If none
        /// meets it, the loop ends at RightmostSignificantBitPosition without testing it. Example:
        /// leftmost 3, rightmost -4, target first met at -1: positions 4 down to -1 are tested and
        /// -1 is used.
        /// </summary>
        public ValriTor SuggestType(
            double decibelAccuracy, int minimumWordLength, int maximumWordLength)
        {
            var isSigned = (Min < 0.0);
            var leftmostBitPosition = LeftmostSignificantBitPosition;
            var rightmostBitPositionRoof = RightmostSignificantBitPosition;
            var rightmostBitPositionCovered = leftmostBitPosition + 1;
            for (; rightmostBitPositionCovered > rightmostBitPositionRoof; rightmostBitPositionCovered--)
            {
                var accuracy = GetDecibelAccuracy(rightmostBitPositionCovered, RoundingKind.Truncate);
                if (accuracy >= decibelAccuracy)
                {
                    break;
                }
            }
            return FixedPointUtils.MakeTypeForSignificantBits(
                leftmostBitPosition, rightmostBitPositionCovered, isSigned, minimumWordLength, maximumWordLength);
        }

        public BitwiseErrors()
            : this(new double[] {})
        {
        }

        /// <summary>
        /// Every counter, extreme and generator must be set before Add(values), because Add reads
        /// and updates all of them.
        /// </summary>
        public BitwiseErrors(IEnumerable<double> values)
        {
            _histogram = new BoxGenerator();
            _overflowCounts = new StepGenerator();
            _underflowCounts = new StepGenerator();
            _roundingCounts = new StepGenerator();
            NumberOfNormalValues = 0;
            NumberOfZeros = 0;
            NumberOfSubnormals = 0;
            NumberOfInfinities = 0;
            NumberOfNaNs = 0;
            Min = Double.PositiveInfinity;
            Max = Double.NegativeInfinity;
            MinAbs = Double.PositiveInfinity;
            _roundingErrorsTruncate = new RoundingErrorGenerator();
            _roundingErrorsNearest = new RoundingErrorGenerator();
            Sum2Norm = 0.0;
            Add(values);
        }

        /// <summary>
        /// Only each datum's Value is profiled.
        /// </summary>
        public void Add(IEnumerable<Datum> data)
        {
            data.ForEach(Add);
        }

        public void Add(Datum datum)
        {
            Add(datum.Value);
        }

        private void Add(IEnumerable<double> values)
        {
            values.ForEach(Add);
        }

        /// <summary>
        /// The checks are exclusive and run in this order, so only the final branch counts a value
        /// as normal and records its bit span in the histogram and step counters.
        /// </summary>
        private void Add(double value)
        {
            var splitValue = SplitDouble.From(value);
            if (splitValue.IsZero)
            {
                NumberOfZeros++;
            }
            else if (splitValue.IsSubnormal)
            {
                NumberOfSubnormals++;
            }
            else if (splitValue.IsInfinity)
            {
                NumberOfInfinities++;
            }
            else if (splitValue.IsNaN)
            {
                NumberOfNaNs++;
            }
            else
            {
                NumberOfNormalValues++;
                int msb, lsb;
                splitValue.GetSignificantBitPositions(out msb, out lsb);
                _histogram.AddBox(msb, lsb, 1);
                _roundingCounts.AddStep(0, lsb + 1, 1);
                _overflowCounts.AddStep(1, msb, 0);
                _underflowCounts.AddStep(0, msb + 1, 1);
            }
            // Infinities take part in the extremes, so Min or Max can be infinite; NaN is kept out
            // because Math.Min and Math.Max would return NaN from then on.
            if (!splitValue.IsNaN)
            {
                Max = Math.Max(Max, value);
                Min = Math.Min(Min, value);
                MinAbs = Math.Min(MinAbs, Math.Abs(value));
            }
            // Zeros, subnormals and infinities add neither signal power nor rounding error.
            if (splitValue.IsNormal)
            {
                Sum2Norm += value * value;
                CalculateRoundingErrors(splitValue, _roundingErrorsTruncate, _roundingErrorsNearest);
            }
            // Progress is recomputed after every value, so listeners see the count approach
            // ExpectedNumberOfValues.
            UpdateProgress();
        }

        /// <summary>
        /// -1 means no expected count: progress stays 0 and IsComplete stays false until a
        /// non-negative count is set.
        /// </summary>
        private long _expectedNumberOfValues = -1;

        public long ExpectedNumberOfValues
        {
            get { return _expectedNumberOfValues; }
            set
            {
                // Setting the same value again raises no event.
                if (_expectedNumberOfValues == value)
                {
                    return;
                }

                _expectedNumberOfValues = value;
                UpdateProgress();
            }
        }

        public bool IsComplete
        {
            get { return _percentage >= 100; }
        }

        private int _percentage;

        public int ProgressPercentage
        {
            get { return _percentage; }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            var progressChangedHandler = ProgressChanged;
            if (progressChangedHandler != null)
            {
                progressChangedHandler(this, e);
            }
        }

        public event EventHandler ProgressCompleted;

        private void OnProgressCompleted()
        {
            var progressCompletedHandler = ProgressCompleted;
            if (progressCompletedHandler != null)
            {
                progressCompletedHandler(this, EventArgs.Empty);
            }
        }

        public double TimeTakenInSeconds
        {
            get { throw new NotSupportedException("BitwiseErrors does not support TimeTakenInSeconds."); }
        }

        /// <summary>
        /// Progress is the integer percentage of NumberOfValues over ExpectedNumberOfValues,
        /// computed in long arithmetic; 0 expected counts as complete at once, and a negative
        /// expectation leaves it at 0. Events fire only when the percentage changes, and
        /// ProgressCompleted follows ProgressChanged whenever the new value is 100 or more.
        /// Example: 37 of 150 values gives 3700 / 150 = 24.
        /// </summary>
        private void UpdateProgress()
        {
            var progress = 0;
            if (ExpectedNumberOfValues > 0)
            {
                progress = Convert.ToInt32(100L * NumberOfValues / ExpectedNumberOfValues);
            }
            else if (ExpectedNumberOfValues == 0)
            {
                progress = NumberOfValues >= 0 ? 100 : -100;
            }
            if (progress != _percentage)
            {
                _percentage = progress;
                OnProgressChanged(new ProgressChangedEventArgs(progress, null));
                if (IsComplete)
                {
                    OnProgressCompleted();
                }
            }
        }

        /// <summary>
        /// Adds nothing for non-normal values or for spans outside either generator's range from
        /// lsb + 1 to msb + 2. The shifted significand scaled by 2^lsb gives a first pair of
        /// squared errors, added as a step at msb + 2.
        /// </summary>
        public static void CalculateRoundingErrors(
            SplitDouble splitValue, RoundingErrorGenerator truncateErrors, RoundingErrorGenerator nearestErrors)
        {
            if (!splitValue.IsNormal)
            {
                return;
            }
            int msb, lsb;
            splitValue.GetSignificantBitPositions(out msb, out lsb);

            var value = splitValue.Significand >> (52 - msb + lsb);
            var numberOfValueSignificantBits = msb - lsb;
            var isNegative = splitValue.Sign < 0;

            if (!truncateErrors.IsInRange(lsb + 1, msb + 2) || !nearestErrors.IsInRange(lsb + 1, msb + 2))
            {
                return;
            }

            // Used only for that step at msb + 2; before the loop it is reset to 2.
            var halfClassSize = 1UL << (numberOfValueSignificantBits + 2);

            var power = Math.Pow(2.0, lsb);

            var integer = value; // truncate
            var integerOpposite = isNegative ? halfClassSize - integer : integer;
            var integerSame = integer;

            var logarithmicOpposite = power * integerOpposite;
            var logarithmicSame = power * integerSame;

            truncateErrors.AddStep(msb + 2, logarithmicOpposite * logarithmicOpposite);
            nearestErrors.AddStep(msb + 2, logarithmicSame * logarithmicSame);

            halfClassSize = 2;
            ulong mask = 1;
            ulong mask2 = 1;

            // For each position from lsb + 1 to msb + 1, the mask keeps one more low bit of value.
            // Truncation uses halfClassSize minus those bits for negative values, otherwise the
            // bits themselves. Nearest uses the bits when the bit under mask2 is clear, otherwise
            // halfClassSize minus them. Example: at the second step mask is 3, mask2 is 2 and
            // halfClassSize is 4, so low bits 3 give a nearest term of 4 - 3 = 1.
            for (var i = lsb + 1; i <= msb + 1; i++)
            {
                integer = value & mask;
                integerOpposite = isNegative ? halfClassSize - integer : integer;
                integerSame = ((mask2 & integer) == 0) ? integer : halfClassSize - integer;
                logarithmicOpposite = power * integerOpposite;
                logarithmicSame = power * integerSame;

                truncateErrors.AddValue(i, logarithmicOpposite * logarithmicOpposite);
                nearestErrors.AddValue(i, logarithmicSame * logarithmicSame);

                mask = ((mask << 1) + 1);
                mask2 <<= 1;
                halfClassSize <<= 1;
            }
        }

        /// <summary>
        /// Profiles one value into fresh generators and returns the truncation errors as Item1 and
        /// the round-to-nearest errors as Item2.
        /// </summary>
        public static Tuple<BoundedSequence<double>, BoundedSequence<double>> CalculateRoundingErrors(double value)
        {
            var truncateErrors = new RoundingErrorGenerator();
            var nearestErrors = new RoundingErrorGenerator();
            CalculateRoundingErrors(SplitDouble.From(value), truncateErrors, nearestErrors);
            return Tuple.Create(truncateErrors.GetBoundedSequence, nearestErrors.GetBoundedSequence);
        }
    }
}
