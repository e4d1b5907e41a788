using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
	/// <summary>
	/// Extensions related to <see cref="IpkPackagePriority"/>
	/// </summary>
	public static class IpkPackagePriorityExtensions
	{
		/// <summary>
		/// Converts an <see cref="IpkPackagePriority"/> to a lowercase string as expected by the packaging system.
		/// </summary>
		/// <param name="priority">The priority to convert.</param>
		/// <returns>The priority in lowercase string form</returns>
		public static string ToPriorityString(this IpkPackagePriority priority)
		{
			// The enum member name, lowercased with the invariant culture, is the serialized text,
			// so renaming a member changes the output.
			return priority.ToString().ToLowerInvariant();
		}

		/// <summary>
		/// Parses an <see cref="IpkPackagePriority"/> from input string.
		/// </summary>
		/// <param name="input">The input string to parse</param>
		internal static IpkPackagePriority ParsePriority(string input)
		{
			Verifier.VerifyArgumentIsNotNull(input, "input");
			IpkPackagePriority parsed;
			// Matching ignores case, so the lowercase text from ToPriorityString parses back.
			// Enum.TryParse also accepts numeric text.
			if (Enum.TryParse(input, true, out parsed))
				return parsed;

			throw new ArgumentException(string.Format(
				CultureInfo.InvariantCulture,
				"Could not parse {0} as priority".NotLocalized(),
				input));
		}
	}
}
