using System.Collections.Generic;
using System.Globalization;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Mangles a qualified name, with an optional subscope, into a name made only of ASCII letters, digits and
	/// '_', as tools that take C-style function names need. Distinct names give distinct encodings: "N", then
	/// each identifier as its length, '_' and its text, then "S" and the subscope's "::"-separated parts the same
	/// way when there is a subscope, then "E"; in the text, every character other than an ASCII letter or
	/// digit is written as '_' and its four hex digits.
	/// </summary>
	public static class FunctionNameEncoding
	{
		/// <summary>
		/// Encodes a qualified name.
		/// </summary>
		public static string Encode(QualifiedName name)
		{
			var encoded = new StringBuilder("N");
			AppendIdentifiers(encoded, name.Identifiers);
			return encoded.Append('E').ToString();
		}

		/// <summary>
		/// Encodes a qualified name with its subscope.
		/// </summary>
		public static string Encode(QualifiedName name, string subscope)
		{
			var encoded = new StringBuilder("N");
			AppendIdentifiers(encoded, name.Identifiers);
			encoded.Append('S');
			AppendIdentifiers(encoded, (subscope ?? string.Empty).Split(new[] { "::" }, System.StringSplitOptions.None));
			return encoded.Append('E').ToString();
		}

		private static void AppendIdentifiers(StringBuilder encoded, IEnumerable<string> identifiers)
		{
			foreach (var identifier in identifiers)
			{
				var text = new StringBuilder();
				foreach (char c in identifier ?? string.Empty)
				{
					if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
					{
						text.Append(c);
					}
					else
					{
						text.Append('_').Append(((int)c).ToString("X4", CultureInfo.InvariantCulture));
					}
				}

				encoded.Append(text.Length.ToString(CultureInfo.InvariantCulture)).Append('_').Append(text);
			}
		}
	}
}
