using System;

namespace NationalInstruments.Licensing
{
	/// <summary>
	/// Contract for checking installation status of IXRIDEX
	/// </summary>
	/// <remarks>
	/// It's an internal contract since we do not anticipate other implementations of this contract,
	/// and we'd like to have the flexibility to change the contract without impact to external clients.
	/// </remarks>
	internal interface IIxridexInstallationChecker
	{
		/// <summary>
		/// Determines if a version of IXRIDEX that is equal to or greater than the specified version is installed.
		/// </summary>
		/// <param name="minimumRequiredVersion">The minimum version of IXRIDEX desired</param>
		/// <returns>True if a supporting version of IXRIDEX is installed; false otherwise.</returns>
		bool IsSupportedVersionInstalled(Version minimumRequiredVersion);
	}
}
