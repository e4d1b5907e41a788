namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// This is a design-time support class for Measurement Studio assemblies.
	/// <para>
	/// You may use the members of this class in your source code, however be aware that 
	/// shipping any assemblies that use members of this class is not supported outside 
	/// of a release of Measurement Studio.  That is, an application compiled with these 
	/// members will require the exact version of the Measurement Studio assemblies that 
	/// it was built with, and these members may change at any time without notice.
	/// </para>
	/// </summary>
	internal sealed class RuntimeInfo
	{
		private RuntimeInfo()
		{
		} // Constructor

		/// <summary>
		/// The .Net Framework 2.0 version.
		/// </summary>
		public static readonly System.Version NETFX_20 = new System.Version(2, 0);

		/// <summary>
		/// Returns a value indicating whether the current version of the
		/// Microsoft .Net Framework is greater than the specifed version.
		/// </summary>
		/// <param name="version">The framework version to check against.</param>
		/// <returns><see langword="true" /> if the current version of the
		/// Microsoft .Net Framework is greater than the specifed version,
		/// otherwise <see langword="false" />.</returns>
		public static bool VersionGreaterThan(System.Version version)
		{
			// This is the CLR version, not the product version; on .NET Framework 4.5 it reports
			// 4.0.30319.x, which is greater than 2.0.
			return (System.Environment.Version > version);
		} // VersionGreaterThan
	} // RuntimeInfo
} // NationalInstruments.Internal.Design
