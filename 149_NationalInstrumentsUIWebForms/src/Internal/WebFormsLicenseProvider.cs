using System;
using NationalInstruments.Restricted;

// The licence provider of the Web Forms controls (written new: declared nowhere in the tree; it is the Windows Forms
// controls' provider, 419's WindowsFormsLicenseProvider, for the Web Forms feature). 356's licence refuses every check.
namespace NationalInstruments.UI.WebForms.Internal
{
	internal class WebFormsLicenseProvider : LicenseProviderBase, IDisposable
	{
		const bool DebugAllowed = true;
		static readonly string[] BetaLicenseRing = new[] { LicenseType.Beta.ToString() };
		static readonly string[] ReleaseLicenseRing = new[] { LicenseType.Release.ToString() };
		static readonly string[] EvalLicenseRing = new[] { LicenseType.Eval.ToString() };
		static readonly string FeatureName = LicenseManagerFeature.WebForms.ToString();

		LicenseBase _license;

		public WebFormsLicenseProvider()
		{
			// The release and evaluation rings are given here; the beta ring is declared but not
			// passed.
			_license = new EvalReleaseLicense(ReleaseLicenseRing, EvalLicenseRing, FeatureName, 19, 0, 0, true);
		}

		public override LicenseBase License
		{
			get { return _license; }
		}

		#region IDisposable

		/// <summary>
		/// Safe to call more than once, since the license is cleared after it is disposed.
		/// </summary>
		public void Dispose()
		{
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
