/*
 * Adapts the base beta license to this library: all constructor arguments pass unchanged to the
 * base, and only the calling-assembly test is overridden.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Internal
{
	internal class AnalysisBetaLicense : BetaLicense
	{
		public AnalysisBetaLicense(string[] supportedAssemblies, string expirationDateHash, int majorVersion, int minorVersion, int updateVersion, DateTime minimumBuildDate, 
			DateTime licenseExpiration, bool dateBasedRestriction) 
			: base(supportedAssemblies, expirationDateHash, majorVersion, minorVersion, updateVersion, minimumBuildDate, licenseExpiration, dateBasedRestriction)
		{
		}

		protected override bool IsCallingAssembly(Type currentType, Type nextType, Type licensedType)
		{
			// Hands the same three types to the base class's assembly-comparison helper and adds
			// no logic of its own.
			return IsCallingAssemblyUsingAssemblyCompare(currentType, nextType, licensedType);
		}
	}
}
