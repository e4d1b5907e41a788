using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// This data formatter is used for formatting the text strings associated with Range
	/// tuples that have complex values in a Chart.  This is used in the ContextSensitivePopup 
	/// text in the CartesianTransform2D
	/// </summary>
    internal class ComplexRangeDataFormatter : ComplexDataFormatter
    {
        public ComplexRangeDataFormatter(IComplexFormatProvider provider)
            : base(provider)
        { }

        /// <summary>
        /// Formats the complex range in the form of "(a+bi, c+di)", where (a,c) are the mins, and (b,d)
        /// are the maxes.
        /// </summary>
        public virtual string FormatComplexRange(Range complexXRange, Range complexYRange)
        {
        	// The X and Y format strings are fetched separately so that each half of a complex
        	// pair follows its own axis formatting.
        	FormatString complexXFormatString = this.GetComplexXFormatString();
        	FormatString complexYFormatString = this.GetComplexYFormatString();
            System.Globalization.CultureInfo globCur = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The output is "(xmin<sep> ymin)<sep> (xmax<sep> ymax)", using the current thread
            // culture's list separator rather than a fixed comma. With xmin 1, ymin 2, xmax 3,
            // ymax 4 and separator "," this gives "(1, 2), (3, 4)". Each value goes through its
            // own axis format string before substitution.
            return String.Format(globCur, "({0}{1} {2}){3} ({4}{5} {6})", complexXFormatString.FormatDouble(complexXRange.Minimum), globCur.TextInfo.ListSeparator, complexYFormatString.FormatDouble(complexYRange.Minimum), globCur.TextInfo.ListSeparator, complexXFormatString.FormatDouble(complexXRange.Maximum), globCur.TextInfo.ListSeparator, complexYFormatString.FormatDouble(complexYRange.Maximum));
        }
    }
}
