using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Threading;
using NationalInstruments.UI;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Formats complex data for cursor labels and tool tips (written new: declared nowhere in the tree; the members
	/// are those the complex elements and the format-string editor call). Without a format string the value is
	/// "(real, imaginary)" with the provider's complex X and Y formats. A format string is literal text and tokens
	/// {part:mode:format}: the part is R (real), I (imaginary), M (magnitude) or P (phase, in radians), the mode N
	/// (numeric) or E (engineering), and the format is that of FormatString, as the editor of the design assembly
	/// writes them ("{R:N:G5} + {I:N:G5}i").
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class ComplexDataFormatter
	{
		private static readonly FormatString DefaultStringFormat = new FormatString(FormatStringMode.Numeric, "G5");

		private readonly IComplexFormatProvider provider;
		private string formatString;

		/// <summary>A formatter with the default complex X and Y formats (the format-string editor's preview).</summary>
		public ComplexDataFormatter()
			: this(null)
		{
		}

		public ComplexDataFormatter(IComplexFormatProvider provider)
		{
			this.provider = provider;
		}

		/// <summary>The format string, or null for "(real, imaginary)".</summary>
		public string FormatString
		{
			get { return formatString; }
			set
			{
				if (!TryParse(value))
				{
					throw ExceptionBuilderBase.Format("The complex format string is not well-formed.");
				}
				formatString = value;
			}
		}

		public bool ShouldSerializeFormatString()
		{
			return formatString != null;
		}

		public void ResetFormatString()
		{
			formatString = null;
		}

		public ComplexDataFormatter Clone(IComplexFormatProvider cloneProvider)
		{
			ComplexDataFormatter clone = new ComplexDataFormatter(cloneProvider);
			clone.formatString = formatString;
			return clone;
		}

		protected FormatString GetComplexXFormatString()
		{
			return provider != null && provider.ComplexXFormat != null ? provider.ComplexXFormat : DefaultStringFormat;
		}

		protected FormatString GetComplexYFormatString()
		{
			return provider != null && provider.ComplexYFormat != null ? provider.ComplexYFormat : DefaultStringFormat;
		}

		/// <summary>Formats the value with the format string, or as "(real, imaginary)" when there is none.</summary>
		public virtual string FormatComplex(ComplexDouble value)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			if (string.IsNullOrEmpty(formatString))
			{
				return string.Format(culture, "({0}{1} {2})", GetComplexXFormatString().FormatDouble(value.Real), culture.TextInfo.ListSeparator, GetComplexYFormatString().FormatDouble(value.Imaginary));
			}
			StringBuilder text = new StringBuilder();
			string[,] tokens = GetTokens(formatString);
			for (int i = 0; i <= tokens.GetUpperBound(0); i++)
			{
				if (tokens[i, 1] == "String")
				{
					text.Append(tokens[i, 0]);
					continue;
				}
				char part;
				FormatString format;
				ReadToken(tokens[i, 0], out part, out format);
				double partValue = part == 'R' ? value.Real : part == 'I' ? value.Imaginary : part == 'M' ? value.Magnitude : value.Phase;
				text.Append(format.FormatDouble(partValue, culture));
			}
			return text.ToString();
		}

		/// <summary>Whether the format string is well-formed; null and the empty string are (they mean the default).</summary>
		public static bool TryParse(string value)
		{
			return value == null || Split(value) != null;
		}

		/// <summary>
		/// The tokens of a format string, one row each: the token text and its kind, "String" for literal text and
		/// "Other" for a {part:mode:format} token.
		/// </summary>
		public static string[,] GetTokens(string value)
		{
			List<string[]> tokens = value == null ? new List<string[]>() : Split(value);
			if (tokens == null)
			{
				throw ExceptionBuilderBase.Format("The complex format string is not well-formed.");
			}
			string[,] result = new string[tokens.Count, 2];
			for (int i = 0; i < tokens.Count; i++)
			{
				result[i, 0] = tokens[i][0];
				result[i, 1] = tokens[i][1];
			}
			return result;
		}

		/// <summary>Splits a format string into literal and token pieces, or gives null when it is not well-formed.</summary>
		private static List<string[]> Split(string value)
		{
			List<string[]> tokens = new List<string[]>();
			int position = 0;
			while (position < value.Length)
			{
				int open = value.IndexOf('{', position);
				int stray = value.IndexOf('}', position);
				if (stray >= 0 && (open < 0 || stray < open))
				{
					return null;
				}
				if (open < 0)
				{
					tokens.Add(new string[] { value.Substring(position), "String" });
					break;
				}
				if (open > position)
				{
					tokens.Add(new string[] { value.Substring(position, open - position), "String" });
				}
				int close = value.IndexOf('}', open);
				if (close < 0)
				{
					return null;
				}
				string token = value.Substring(open, close - open + 1);
				char part;
				FormatString format;
				if (!ReadToken(token, out part, out format))
				{
					return null;
				}
				tokens.Add(new string[] { token, "Other" });
				position = close + 1;
			}
			return tokens;
		}

		/// <summary>Reads "{part:mode:format}" (mode and format may be left out: N and G5).</summary>
		private static bool ReadToken(string token, out char part, out FormatString format)
		{
			part = ' ';
			format = null;
			string[] pieces = token.Substring(1, token.Length - 2).Split(new char[] { ':' }, 3);
			string partText = pieces[0].Trim();
			if (partText.Length != 1 || "RIMP".IndexOf(partText[0]) < 0)
			{
				return false;
			}
			part = partText[0];
			FormatStringMode mode = FormatStringMode.Numeric;
			if (pieces.Length > 1)
			{
				string modeText = pieces[1].Trim();
				if (modeText == "E")
				{
					mode = FormatStringMode.Engineering;
				}
				else if (modeText != "N")
				{
					return false;
				}
			}
			format = new FormatString(mode, pieces.Length > 2 ? pieces[2].Trim() : "G5");
			return true;
		}
	}
}
