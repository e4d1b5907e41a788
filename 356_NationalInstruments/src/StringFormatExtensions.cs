using System.Globalization;

namespace NationalInstruments
{
	/// <summary>
	/// Formatting of strings that are not shown to the user.
	/// </summary>
	public static class StringFormatExtensions
	{
		/// <summary>
		/// Formats the string with the invariant culture.
		/// </summary>
		public static string FormatInvariant(this string format, params object[] args)
		{
			return string.Format(CultureInfo.InvariantCulture, format, args);
		}
	}
}
