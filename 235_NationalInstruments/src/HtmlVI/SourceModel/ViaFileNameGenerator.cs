using NationalInstruments.Core.IO;
using System;

namespace NationalInstruments.HtmlVI.SourceModel
{
	/// <summary>
	/// Class that generates names for via-files.
	/// </summary>
	public static class ViaFileNameGenerator
	{
		/// <summary>
		/// Extension applied to the via code file name.
		/// This is the portable interface for all supporting implementations with the Web Server VIs
		/// To navigate to the Web Server via code of a VI:
		/// &lt;BuiltViUrl&gt;.&lt;ViaCodeFileExtension&gt;.
		/// </summary>
		public const string ViaCodeFileExtension = ".via.txt";

		/// <summary>
		/// Gets the via file  name for a viName.
		/// </summary>
		/// <param name="viName">The viname.</param>
		/// <returns>The via file name.</returns>
		public static string GetViaFileName(string viName)
		{
			// Only the final extension is replaced, so "Main.gvi" becomes "Main.via.txt".
			return LongPath.GetFileNameWithoutExtension(viName) + ViaCodeFileExtension;
		}

		/// <summary>
		/// Gets the encoded via file name for a VI file name.
		/// </summary>
		/// <returns>The encoded via file name.</returns>
		public static String GetEncodedViaFileName(String viFileName)
		{
			// Spaces and reserved characters are percent-encoded, so "My VI.gvi" becomes
			// "My%20VI.via.txt".
			return Uri.EscapeDataString(GetViaFileName(viFileName));
		}
	}
}
