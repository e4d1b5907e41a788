namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// The fixed strings of the .NET add-ins (written new from their names: the tree gives no text).
	/// </summary>
	internal sealed class Resources
	{
		private Resources()
		{
		}

		/// <summary>
		/// The pattern of the vendor's reference names.
		/// </summary>
		internal static string GetReference_NI()
		{
			return @"^NationalInstruments\.";
		}

		/// <summary>
		/// Why a license file can't be found without a project.
		/// </summary>
		internal static string GetString_License()
		{
			return "A project is needed to find its license file.";
		}

		/// <summary>
		/// The name of a project's license file.
		/// </summary>
		internal static string GetString_LicenseFileName()
		{
			return "licenses.licx";
		}

		/// <summary>
		/// The last part of the vendor's license lines: the public key token of its class libraries (as the tree's
		/// references to NationalInstruments.Common give it).
		/// </summary>
		internal static string GetString_NationalInstrument()
		{
			return "PublicKeyToken=dc6ad606294fc298";
		}
	}
}
