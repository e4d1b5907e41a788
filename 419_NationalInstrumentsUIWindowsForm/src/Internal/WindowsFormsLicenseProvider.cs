/*
 * Supplies the Windows Forms feature license. The constructor builds one EvalReleaseLicense from
 * the release and eval rings and the feature name, and License returns it. Dispose releases it and
 * sets the field to null, so License returns null afterwards.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	internal class WindowsFormsLicenseProvider : LicenseProviderBase, IDisposable
	{
		const bool DebugAllowed = true;
		static readonly string[] BetaLicenseRing = new[] { LicenseType.Beta.ToString() };
		static readonly string[] ReleaseLicenseRing = new[] { LicenseType.Release.ToString() };
		static readonly string[] EvalLicenseRing = new[] { LicenseType.Eval.ToString() };
		static readonly string FeatureName = LicenseManagerFeature.WindowsForms.ToString();

		LicenseBase _license;

		public WindowsFormsLicenseProvider()
		{
			_license = new EvalReleaseLicense(ReleaseLicenseRing, EvalLicenseRing, FeatureName, 19, 0, 0, true);
		}

		public override LicenseBase License
		{
			get { return _license; }
		}

		#region IDisposable

		public void Dispose()
		{
			// The null check lets Dispose be called more than once without disposing the license
			// twice.
			if (_license != null)
			{
				_license.Dispose();
				_license = null;
			}
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
