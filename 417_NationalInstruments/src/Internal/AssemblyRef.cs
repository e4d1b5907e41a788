namespace NationalInstruments
{
	/// <summary>
	/// The version of this assembly that the design-time type names carry (written new: declared nowhere in the
	/// tree; the value is MStudioAssemblyInfo.Version, the version every full type name of the tree gives).
	/// </summary>
	internal static class ProductVersion
	{
		public const string NetVersion = NationalInstruments.Internal.MStudioAssemblyInfo.Version;
	}

	/// <summary>The maker's strong-name public key and its token, as the assembly-qualified names of the tree give them (written new).</summary>
	internal static class AssemblyRef
	{
		public const string NationalInstrumentsPublicKey = NationalInstruments.UI.Internal.Config.PublicKeyToken;

		public const string StrongNameKey = NationalInstruments.UI.Internal.Config.PublicKey;
	}
}
