using System;
using System.Globalization;
using System.Threading;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Formats an X and a Y range with the provider's axis formats (written new: declared nowhere in the tree;
	/// built like ComplexRangeDataFormatter): "(xmin, ymin), (xmax, ymax)" with the culture's list separator.
	/// </summary>
	internal class XYRangeDataFormatter : XYDataFormatter
	{
		public XYRangeDataFormatter(IXYFormatProvider provider)
			: base(provider)
		{
		}

		public virtual string FormatXYRange(Range xRange, Range yRange)
		{
			FormatString xFormat = GetXFormatString();
			FormatString yFormat = GetYFormatString();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			string separator = culture.TextInfo.ListSeparator;
			return String.Format(culture, "({0}{1} {2}){3} ({4}{5} {6})", xFormat.FormatDouble(xRange.Minimum), separator, yFormat.FormatDouble(yRange.Minimum), separator, xFormat.FormatDouble(xRange.Maximum), separator, yFormat.FormatDouble(yRange.Maximum));
		}
	}
}
