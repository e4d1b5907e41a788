using System;
using System.Globalization;
using System.Threading;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Formats X and Y data as "(x, y)" labels and tool tips: each value with its own format string, taken from
	/// this formatter when set, else from its provider (a plot or cursor), else G5 (written new: declared nowhere in
	/// the tree; the base of XYZDataFormatter, with the members it and the cursor and annotation elements call).
	/// </summary>
	internal class XYDataFormatter
	{
		private static readonly FormatString DefaultFormatString = null;
		private static readonly FormatString DefaultStringFormat = new FormatString(FormatStringMode.Numeric, "G5");

		private readonly IXYFormatProvider provider;
		private FormatString xFormat;
		private FormatString yFormat;

		public XYDataFormatter(IXYFormatProvider provider)
		{
			this.provider = provider;
		}

		public FormatString XFormat
		{
			get { return GetXFormatString(); }
			set { xFormat = value; }
		}

		public FormatString YFormat
		{
			get { return GetYFormatString(); }
			set { yFormat = value; }
		}

		public bool ShouldSerializeXFormat()
		{
			return xFormat != DefaultFormatString;
		}

		public bool ShouldSerializeYFormat()
		{
			return yFormat != DefaultFormatString;
		}

		public void ResetXFormat()
		{
			xFormat = DefaultFormatString;
		}

		public void ResetYFormat()
		{
			yFormat = DefaultFormatString;
		}

		public XYDataFormatter Clone(IXYFormatProvider cloneProvider)
		{
			XYDataFormatter clone = new XYDataFormatter(cloneProvider);
			clone.xFormat = xFormat;
			clone.yFormat = yFormat;
			return clone;
		}

		protected FormatString GetXFormatString()
		{
			if (xFormat != null)
			{
				return xFormat;
			}
			return provider != null && provider.XFormat != null ? provider.XFormat : DefaultStringFormat;
		}

		protected FormatString GetYFormatString()
		{
			if (yFormat != null)
			{
				return yFormat;
			}
			return provider != null && provider.YFormat != null ? provider.YFormat : DefaultStringFormat;
		}

		/// <summary>"(x, y)" with the list separator of the current culture.</summary>
		public virtual string FormatXY(double xData, double yData)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return string.Format(culture, "({0}{1} {2})", GetXFormatString().FormatDouble(xData), culture.TextInfo.ListSeparator, GetYFormatString().FormatDouble(yData));
		}

		public virtual string FormatX(double xData)
		{
			return GetXFormatString().FormatDouble(xData);
		}

		public virtual string FormatY(double yData)
		{
			return GetYFormatString().FormatDouble(yData);
		}
	}
}
