using NationalInstruments.Conversion.Classic;
using System.Globalization;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
	internal static class SerializationHelpers
	{
		#region Conversion

		/// <summary>
		/// Convert an LVPath to a string form.  This is intended for .mapping file serialization.
		/// </summary>
		public static string GenerateLVPath(LVPath path)
		{
			return path.ToString();
		}

		/// <summary>
		/// Convert from a string form to an LVPath
		/// </summary>
		public static bool TryParseLVPath(string value, out LVPath path)
		{
			// XMLDataMapping Will strip out slashes for us
			path = LVPathHelper.CreateLVPath(value);

			// This always reports success.
			return true;
		}

		/// <summary>
		/// Attempt to parse an id from a string
		/// </summary>
		internal static bool TryParseHexIdFromString(string idString, out int oldId)
		{
			bool success;
			try
			{
				// we used to have these ids be prepended by 0x.
				if (idString.StartsWith("0x", System.StringComparison.Ordinal))
				{
					oldId = int.Parse(idString.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
				}
				else
				{
					oldId = int.Parse(idString, NumberStyles.Integer, CultureInfo.InvariantCulture);
				}

				success = true;
			}
			catch (System.FormatException)
			{
				oldId = -1;
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Generate a string version of the id.
		/// </summary>
		internal static string GenerateIdAsHex(int id)
		{
			// Always writes 8 hex digits: 42 gives "0x0000002A" and -1 gives "0xFFFFFFFF", which
			// parses back to -1.
			return string.Format(CultureInfo.InvariantCulture, "0x{0}", id.ToString("X8", CultureInfo.InvariantCulture));
		}
		#endregion
	}
}
