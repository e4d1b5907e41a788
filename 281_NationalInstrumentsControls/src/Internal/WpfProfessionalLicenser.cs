using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Written new, in the form of WpfStandardLicenser (the sibling in WpfLicenser.cs, left out, builds on a
    /// provider base that does not compile here): verifies that a license has been granted for a professional
    /// control (282's mixed and writable graphs). Creating an instance validates the Professional feature's license;
    /// without one the constructor throws a <see cref="LicenseException"/>.
    /// </summary>
    [LicenseProvider(typeof(WpfProfessionalLicenser.ProfessionalLicenseProvider))]
    [PerformsLicenseCheck]
    internal class WpfProfessionalLicenser : IProxyLicenser
    {
        private readonly Type _licensedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfProfessionalLicenser"/> class.
        /// </summary>
        /// <param name="licensedType">The control's type.</param>
        public WpfProfessionalLicenser(Type licensedType)
        {
            // Stored before Validate runs, which receives this instance.
            _licensedType = licensedType;
            LicenseManager.Validate(typeof(WpfProfessionalLicenser), this).Dispose();
        }

        /// <inheritdoc />
        public Type LicenseType
        {
            get { return _licensedType; }
        }

        /// <summary>
        /// The license provider of the Professional feature, over the release and evaluation license rings.
        /// </summary>
        internal sealed class ProfessionalLicenseProvider : LicenseProviderBase, IDisposable
        {
            private static readonly string[] ReleaseLicenseRing = { Restricted.LicenseType.Release.ToString() };
            private static readonly string[] EvalLicenseRing = { Restricted.LicenseType.Eval.ToString() };

            private LicenseBase _license = new EvalReleaseLicense(
                ReleaseLicenseRing, EvalLicenseRing, LicenseManagerFeature.Professional.ToString(), 19, 0, 0, true);

            /// <inheritdoc />
            public override LicenseBase License
            {
                get { return _license; }
            }

            /// <inheritdoc />
            public void Dispose()
            {
                if (_license != null)
                {
                    _license.Dispose();
                    _license = null;
                }

                GC.SuppressFinalize(this);
            }
        }
    }
}
