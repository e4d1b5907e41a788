/*
 * Represents a three-part version of Major, Minor and Tiny, each a short, built either from
 * numbers or by parsing a string. Parsing never throws; any failure leaves the value at 0.0.0.
 * Equality and hashing use only the three numbers.
 */
namespace NationalInstruments.LicenseManagement
{
	public struct Version
	{
		/// <summary>
		/// Matches one- or two-digit parts separated by dots, with Tiny optional, as in "8.5" or
		/// "12.0.3".
		/// </summary>
		private const string DottedVersionPattern = "^(?<Major>\\d{1,2})\\.(?<Minor>\\d{1,2})(\\.(?<Tiny>\\d{1,2}))?$";

		/// <summary>
		/// Matches a major part and a dot, then four digits split into a two-digit Minor and Tiny.
		/// For example, "8.0501" gives groups 8, 05 and 01.
		/// </summary>
		private const string CompactMinorTinyPattern = "^(?<Major>\\d{1,2})\\.(?<Minor>\\d\\d)(?<Tiny>\\d\\d)$";

		/// <summary>
		/// Matches exactly six digits split into pairs. For example, "120503" gives groups 12, 05
		/// and 03.
		/// </summary>
		private const string SixDigitPattern = "^(?<Major>\\d\\d)(?<Minor>\\d\\d)(?<Tiny>\\d\\d)$";

		private short major;

		private short minor;

		private short tiny;

		public short Major
		{
			get
			{
				return major;
			}
			private set
			{
				major = value;
			}
		}

		public short Minor
		{
			get
			{
				return minor;
			}
			private set
			{
				minor = value;
			}
		}

		public short Tiny
		{
			get
			{
				return tiny;
			}
			private set
			{
				tiny = value;
			}
		}

		/// <summary>
		/// Stores the three numbers as given, including negative values, with no range check.
		/// </summary>
		public Version(short major, short minor, short tiny)
		{
			this = default(Version);
			Major = major;
			Minor = minor;
			Tiny = tiny;
		}

		public Version(string versionString)
		{
			this = default(Version);
			try
			{
				System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(versionString, EncodedStrings.String0());
				if (!match.Success)
				{
					throw new System.ArgumentException(EncodedStrings.String1());
				}
				Major = System.Convert.ToInt16(match.Groups[EncodedStrings.String2()].Value, (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
				Minor = System.Convert.ToInt16(match.Groups[EncodedStrings.String3()].Value, (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
				string tinyText = match.Groups[EncodedStrings.String4()].Value;
				// When the Tiny group matched nothing, its value is empty, which Convert.ToInt16
				// would reject, so Tiny is set to 0 instead.
				if (string.IsNullOrEmpty(tinyText))
				{
					Tiny = 0;
				}
				else
				{
					Tiny = System.Convert.ToInt16(tinyText, (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
				}
			}
			catch
			{
				// Catches the ArgumentException thrown for a non-match along with any other
				// failure, such as a null string or a number too large for a short. The
				// constructor therefore returns 0.0.0 instead of throwing.
				Major = 0;
				Minor = 0;
				Tiny = 0;
			}
		}

		public static bool operator ==(Version lhs, Version rhs)
		{
			return lhs.Equals((object)rhs);
		}

		public static bool operator !=(Version lhs, Version rhs)
		{
			return !lhs.Equals((object)rhs);
		}

		public override bool Equals(object obj)
		{
			if (obj is Version)
			{
				Version other = (Version)obj;
				return Major == other.Major && Minor == other.Minor && Tiny == other.Tiny;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// XOR ignores which part holds which number, so 1.2.0 and 2.1.0 hash alike even though
			// they are not equal.
			return Major.GetHashCode() ^ Minor.GetHashCode() ^ Tiny.GetHashCode();
		}
	}
}
