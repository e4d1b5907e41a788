using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Encodes a list of identifiers into one string and back. Each identifier is written with its length as a
	/// prefix ("3:abc0:"), so an identifier may hold any character.
	/// </summary>
	public static class QualifiedNameEncoder
	{
		/// <summary>
		/// Encodes the identifiers, in order, into one string; a null identifier is written as an empty one.
		/// </summary>
		public static string PFEncode(IEnumerable<string> identifiers)
		{
			var text = new StringBuilder();
			foreach (var identifier in identifiers)
			{
				var value = identifier ?? string.Empty;
				text.Append(value.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(value);
			}

			return text.ToString();
		}

		/// <summary>
		/// Decodes a string written by <see cref="PFEncode"/>, adding its identifiers to <paramref name="identifiers"/>.
		/// </summary>
		/// <exception cref="ArgumentException">The text is not in the encoding.</exception>
		public static void PFDecodeToIdentifierList(string text, List<string> identifiers)
		{
			int position = 0;
			int length = text?.Length ?? 0;
			while (position < length)
			{
				int colon = text.IndexOf(':', position);
				int identifierLength;
				if (colon <= position
					|| !int.TryParse(text.Substring(position, colon - position), NumberStyles.None, CultureInfo.InvariantCulture, out identifierLength)
					|| identifierLength > length - colon - 1)
				{
					throw new ArgumentException(FormattableString.Invariant($"The text is not an encoded identifier list at position {position}: {text}"), nameof(text));
				}

				identifiers.Add(text.Substring(colon + 1, identifierLength));
				position = colon + 1 + identifierLength;
			}
		}
	}
}
