using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Class which represents the number line for numeric comparison.
    /// </summary>
    internal sealed class NumericBreakpointConditionNumberLine
    {
        /// <summary>
        /// Create the number line for a single value comparison which has only one comparison operator.
        /// </summary>
        /// <param name="comparisonOperator">The single value comparison operator.</param>
        /// <returns>A number line which contains single value comparison information.</returns>
        public static NumericBreakpointConditionNumberLine CreateSingleValueComparisonLine(
            NumericComparisonOperator comparisonOperator)
        {
            return new NumericBreakpointConditionNumberLine(comparisonOperator);
        }

        /// <summary>
        /// Create the number line for multiple value comparison with two comparison operators for between values.
        /// </summary>
        /// <param name="leftOperatorIsInclusive">Flag indicating whether the left operator is inclusive.</param>
        /// <param name="rightOperatorIsInclusive">Flag indicating whether the right operator is inclusive.</param>
        /// <returns>A number line which contains between value comparison information.</returns>
        public static NumericBreakpointConditionNumberLine CreateBetweenValuesComparisonLine(
            bool leftOperatorIsInclusive, bool rightOperatorIsInclusive)
        {
            return new NumericBreakpointConditionNumberLine(
                NumericBreakpointConditionMode.BetweenValues, leftOperatorIsInclusive, rightOperatorIsInclusive);
        }

        /// <summary>
        /// Create the number line for multiple value comparison with two comparison operators for outside values.
        /// </summary>
        /// <param name="leftOperatorIsInclusive">Flag indicating whether the left operator is inclusive.</param>
        /// <param name="rightOperatorIsInclusive">Flag indicating whether the right operator is inclusive.</param>
        /// <returns>A number line which contains outside value comparison information.</returns>
        public static NumericBreakpointConditionNumberLine CreateOutsideValuesComparisonLine(
            bool leftOperatorIsInclusive, bool rightOperatorIsInclusive)
        {
            return new NumericBreakpointConditionNumberLine(
                NumericBreakpointConditionMode.OutsideValues, leftOperatorIsInclusive, rightOperatorIsInclusive);
        }

        /// <summary>
        /// Flag indicating whether the left segment of the line is visible.
        /// </summary>
        public bool Segment1Visible { get; private set; }

        /// <summary>
        /// Flag indicating whether the segment between the left point and the center point is visible.
        /// </summary>
        public bool Segment2Visible { get; private set; }

        /// <summary>
        /// Flag indicating whether the segment between the center point and the right point is visible.
        /// </summary>
        public bool Segment3Visible { get; private set; }

        /// <summary>
        /// Flag indicating whether the right segment of the line is visible.
        /// </summary>
        public bool Segment4Visible { get; private set; }

        /// <summary>
        /// The circle state of the left point.
        /// </summary>
        public NumericLineCircleState Circle1State { get; private set; }

        /// <summary>
        /// The circle state of the center point.
        /// </summary>
        public NumericLineCircleState Circle2State { get; private set; }

        /// <summary>
        /// The circle state of the right point.
        /// </summary>
        public NumericLineCircleState Circle3State { get; private set; }

        /// <summary>
        /// The constructor of the class for the single value comparison.
        /// Initialize a new instance of the <see cref="NumericBreakpointConditionNumberLine"/> class.
        /// </summary>
        /// <param name="comparisonOperator">The operator for the single value comparison.</param>
        private NumericBreakpointConditionNumberLine(NumericComparisonOperator comparisonOperator)
        {
            // Bool properties start false, so only the segments a case sets become visible.
            SingleValueMode(comparisonOperator);
        }

        /// <summary>
        /// The constructor of the class for the multiple value comparison.
        /// Initialize a new instance of the <see cref="NumericBreakpointConditionNumberLine"/> class.
        /// </summary>
        /// <param name="mode">The multiple value comparison mode.</param>
        /// <param name="leftOperatorIsInclusive">Flag indicating whether the left operator is inclusive.</param>
        /// <param name="rightOperatorIsInclusive">Flag indicating whether the right operator is inclusive.</param>
        private NumericBreakpointConditionNumberLine(NumericBreakpointConditionMode mode,
            bool leftOperatorIsInclusive, bool rightOperatorIsInclusive)
        {
            MultipleValuesMode(mode, leftOperatorIsInclusive, rightOperatorIsInclusive);
        }

        /// <summary>
        /// Set the states of segments and circles for the single value operator.
        /// </summary>
        /// <param name="singleOperator">The single value operator.</param>
        private void SingleValueMode(NumericComparisonOperator singleOperator)
        {
            // A single value is drawn only at the center point, so the outer circles are always
            // hidden.
            Circle1State = NumericLineCircleState.Hidden;
            Circle3State = NumericLineCircleState.Hidden;

            switch (singleOperator)
            {
                // For example, x < 5 shows both segments to the left of the center and an open
                // circle at 5.
                case NumericComparisonOperator.LessThan:
                    Segment1Visible = true;
                    Segment2Visible = true;

                    Circle2State = NumericLineCircleState.Exclusive;

                    break;
                case NumericComparisonOperator.LessThanOrEqual:
                    Segment1Visible = true;
                    Segment2Visible = true;

                    Circle2State = NumericLineCircleState.Inclusive;

                    break;
                // Equal shows no segments, only a filled center circle.
                case NumericComparisonOperator.Equal:
                    Circle2State = NumericLineCircleState.Inclusive;
                    break;
                // NotEqual shows the whole line with an open center circle.
                case NumericComparisonOperator.NotEqual:
                    Segment1Visible = true;
                    Segment2Visible = true;
                    Segment3Visible = true;
                    Segment4Visible = true;

                    Circle2State = NumericLineCircleState.Exclusive;
                    break;
                case NumericComparisonOperator.GreaterThan:
                    Segment3Visible = true;
                    Segment4Visible = true;

                    Circle2State = NumericLineCircleState.Exclusive;

                    break;
                case NumericComparisonOperator.GreaterThanOrEqual:
                    Segment3Visible = true;
                    Segment4Visible = true;

                    Circle2State = NumericLineCircleState.Inclusive;

                    // An operator not listed here leaves every segment hidden and Circle2State at
                    // its default.
                    break;
            }
        }

        /// <summary>
        /// Set the states of segments and circles for the double value operators.
        /// </summary>
        /// <param name="mode">The multiple value comparison mode to set.</param>
        /// <param name="leftOperatorIsInclusive">Flag indicating whether the left operator is inclusive.</param>
        /// <param name="rightOperatorIsInclusive">Flag indicating whether the right operator is inclusive.</param>
        private void MultipleValuesMode(NumericBreakpointConditionMode mode, bool leftOperatorIsInclusive, bool rightOperatorIsInclusive)
        {
            // Two-value modes use the left and right points as bounds, so the center circle is
            // always hidden.
            Circle2State = NumericLineCircleState.Hidden;

            // For example, between 2 and 8 shows the two inner segments, 2 to center and center to
            // 8. Any mode other than BetweenValues shows the two outer segments instead.
            if (mode == NumericBreakpointConditionMode.BetweenValues)
            {
                Segment2Visible = true;
                Segment3Visible = true;
            }
            else
            {
                Segment1Visible = true;
                Segment4Visible = true;
            }

            // Inclusive operators draw a filled circle and exclusive ones an open circle. For
            // example, 2 ≤ x < 8 gives a filled circle at the left and an open circle at the
            // right.
            Circle1State = leftOperatorIsInclusive ? 
                NumericLineCircleState.Inclusive : NumericLineCircleState.Exclusive;
            Circle3State = rightOperatorIsInclusive ? 
                NumericLineCircleState.Inclusive : NumericLineCircleState.Exclusive;
        }
    }
}
