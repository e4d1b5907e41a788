using System;
using System.Globalization;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This represents a Range in which a particlar Diagram is Active.
    /// </summary>
    public sealed class CaseSelectorRange
    {
        /// <summary>
        /// The setter check below keeps this index at zero or above.
        /// </summary>
        private int _diagramIndex;

        /// <summary>
        /// Used for loading from the data model.
        /// </summary>
        /// <param name="dataRange">The data range.</param>
        /// <param name="diagramIndex">Index of the diagram.</param>
        public CaseSelectorRange(DataRange dataRange, int diagramIndex)
        {
            Range = dataRange;
            DiagramIndex = diagramIndex;
        }

        #region Properties

        /// <summary>
        /// Gets the range.
        /// </summary>
        public DataRange Range { get; private set; }

        /// <summary>
        /// Gets the diagram index to execute in the case structure if the selector value falls within this case range.
        /// </summary>
        public int DiagramIndex
        {
            get { return _diagramIndex; }
            private set
            {
                // Unlike the selector's default, a range cannot use -1.
                Verifier.Verify(value, (value >= 0), ExceptionGenerator.ArgumentOutOfRange, "value");
                _diagramIndex = value;
            }
        }

        #endregion

        internal bool CaseWithinRange(ulong value)
        {
            // Convert turns a null bound into 0, so both bounds convert safely before the null
            // checks below.
            ulong highValue = System.Convert.ToUInt64(Range.HighValue, CultureInfo.InvariantCulture);
            ulong lowValue = System.Convert.ToUInt64(Range.LowValue, CultureInfo.InvariantCulture);

            if (Range.HighValue == null && Range.LowValue == null)
            {
                // catch all handling
                return true;
            }

            // A range with no high bound is open above; for example, low 5 matches every value
            // from 5 up.
            if (Range.HighValue == null && value >= lowValue)
            {
                //condition where we are dealing with a "catch + overflow" edge
                return true;
            }

            if (Range.LowValue == null && value <= highValue)
            {
                // catch "below" handling
                return true;
            }

            // Both bounds are inclusive for numbers; for example, 3..7 matches 3 and 7.
            if (value <= highValue && value >= lowValue)
            {
                return true;
            }

            return false;
        }

        internal bool CaseWithinRange(string value)
        {
            string highValue = Range.HighValue?.ToString();
            string lowValue = Range.LowValue?.ToString();

            if (Range.HighValue == null && Range.LowValue == null)
            {
                // catch all handling
                return true;
            }

            if (Range.HighValue == null && (String.Compare(value, lowValue, StringComparison.Ordinal) >= 0))
            {
                //condition where we are dealing with a "catch + overflow" edge
                return true;
            }

            // For strings the high bound is exclusive, unlike the numeric overloads.
            if (Range.LowValue == null && (String.Compare(value, highValue, StringComparison.Ordinal) < 0))
            {
                // catch "below" handling
                return true;
            }

            // A range whose bounds are equal matches only that exact string, which the half-open
            // test below would never match.
            if (highValue == lowValue && String.Equals(value, highValue, StringComparison.Ordinal))
            {
                return true;
            }

            // Ordinal comparison is used, so case is significant here whatever
            // IgnoreUpperLowercase is set to.
            if ((String.Compare(value, highValue, StringComparison.Ordinal) < 0) && (String.Compare(value, lowValue, StringComparison.Ordinal) >= 0))
            {
                return true;
            }

            return false;
        }

        internal bool CaseWithinRange(long value)
        {
            // A null bound converts to 0, so both bounds convert safely before the null checks
            // below.
            long highValue = System.Convert.ToInt64(Range.HighValue, CultureInfo.InvariantCulture);
            long lowValue = System.Convert.ToInt64(Range.LowValue, CultureInfo.InvariantCulture);

            if (Range.HighValue == null && Range.LowValue == null)
            {
                // catch all handling
                return true;
            }

            if (Range.HighValue == null && value >= lowValue)
            {
                //condition where we are dealing with a "catch + overflow" edge
                return true;
            }

            if (Range.LowValue == null && value <= highValue)
            {
                // catch "below" handling
                return true;
            }

            if (value <= highValue && value >= lowValue)
            {
                return true;
            }

            return false;
        }

    }
}
