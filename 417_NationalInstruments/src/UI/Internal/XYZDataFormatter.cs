using System.Globalization;
using System.Threading;

namespace NationalInstruments.UI.Internal 
{
    /// <summary>
    /// Provides the ability to format x, y and z data in readable string formats using
    /// <see cref="FormatString "/> classes. For example, this is used to format the
    /// XDataFormat, YDataFormat, and ZDataFormat properties of an IntensityGraphCursor so labels appear correctly. The formatting information is separate from any 
	/// underlying graph since a format label may have a different format string specified
	/// than the format label on the graph itself.
	/// </summary>
    internal class XYZDataFormatter : XYDataFormatter
    {
		private IXYZFormatProvider zProvider;
		/// <summary>
		/// Null means no explicit Z format has been set; it is both the default and the
		/// serialisation test.
		/// </summary>
		private FormatString format;

		/// <summary>
		/// The default level format string is FormatString.InheritedFormatString.
		/// </summary>
		private static readonly FormatString DefaultLevelFormatString = null;

		/// <summary>
		/// The fallback level format string is "G5".
		/// </summary>
		private static readonly FormatString DefaultStringFormat = new FormatString(FormatStringMode.Numeric, "G5");

		/// <summary>
		/// Initializes a new instance of class XYZDataFormatter.
		/// </summary>
		/// <param name="provider">The object that will provide format information to an XYZDataFormatter.</param>
		public XYZDataFormatter(IXYZFormatProvider provider) : base(provider)
        {
			this.zProvider = provider;
		}

		public XYZDataFormatter Clone(IXYZFormatProvider cloneProvider)
		{
			// Only formats that were set are copied, so an unset format stays unset and the
			// clone keeps following its own provider.
			XYZDataFormatter clone = new XYZDataFormatter(cloneProvider);
			if (this.ShouldSerializeXFormat())
				clone.XFormat = this.XFormat;
			if (this.ShouldSerializeYFormat())
				clone.YFormat = this.YFormat;
			clone.format = this.format;
			return clone;
		}

		/// <summary>Gets or sets the format string to use for the level data formatting.</summary>
		public FormatString ZFormat
		{
			get { return GetZFormatString(); }
			set { this.format = value; }
		}
		
		/// <summary>
		/// Returns true if the Level format string has been set to a non-default value.
		/// </summary>
		public bool ShouldSerializeZFormat()
		{
			return this.format != DefaultLevelFormatString;
        }

		/// <summary>
		/// Resets the level format string to the default value.
		/// </summary>
		public void ResetZFormat()
		{
			this.format = DefaultLevelFormatString;
		}

		/// <summary>
		/// Gets the level format string that was set by the ZFormat property or, if the
		/// property is not set, the level format string of the format provider.
		/// </summary>
		/// <returns>The level format string that should be used by the formatter.</returns>
		protected FormatString GetZFormatString()
		{
            FormatString zFormatString = null;
			// Resolution order is: an explicit format, then the provider's format (for a cursor,
			// its plot's), then the fixed G5.
			if (this.format != null)
			{
				zFormatString = this.format;
			}
			else if (this.zProvider.ZFormat != null)
			{
				zFormatString = this.zProvider.ZFormat;
			}
			else
			{
				zFormatString = DefaultStringFormat;
			}

			return zFormatString;
		}

		/// <summary>
		/// Formats the x-axis data point, y-axis data point and the level data and returns the result.
		/// </summary>
		/// <param name="xData">The x-axis data to format.</param>
		/// <param name="yData">The y-axis data to format.</param>
		/// <param name="zData">The level data to format.</param>
		/// <returns>A string showing all three formatted pieces of data.</returns>
        public virtual string FormatXYZ(double xData, double yData, double zData)
        {
			FormatString format1 = this.GetXFormatString();
			FormatString format2 = this.GetYFormatString();
			FormatString format3 = this.GetZFormatString();
			// The current thread culture supplies both the number formatting context and the list
			// separator. With an en-US culture the label looks like "(1.5, 2 3)".
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            return string.Format(
                culture,
                "({0}{1} {2}{3} {4})",
                format1.FormatDouble(xData),
                culture.TextInfo.ListSeparator,
                format2.FormatDouble(yData),
                culture.TextInfo.ListSeparator,
                format3.FormatDouble(zData));
        }

		/// <summary>
		/// Formats a <see cref="double"/> value using the level format string.
		/// </summary>
		/// <param name="zData">The level data used to format.</param>
		/// <returns>A string containing the <see cref="double"/> value formatted
		/// with the level format string.</returns>
		public virtual string FormatZ(double zData)
		{			
			FormatString zFormat = this.GetZFormatString();
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;

            return string.Format(
                culture,
                "{0}",
                zFormat.FormatDouble(zData));
		}
    }
}
