using System;
using System.ComponentModel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Written new (no part held it; its siblings WpfProfessionalLicenser and WpfEnterpriseLicenser stand in
    /// WpfLicenser.cs): verifies that a license has been granted for a standard control. Creating an instance
    /// validates the Standard feature's license; without one the constructor throws a <see cref="LicenseException"/>.
    /// </summary>
    [LicenseProvider(typeof(WpfStandardLicenser.StandardLicenseProvider))]
    [PerformsLicenseCheck]
    internal class WpfStandardLicenser : IProxyLicenser
    {
        private readonly Type _licensedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="WpfStandardLicenser"/> class.
        /// </summary>
        /// <param name="licensedType">The control's type.</param>
        public WpfStandardLicenser(Type licensedType)
        {
            // Stored before Validate runs, which receives this instance.
            _licensedType = licensedType;
            LicenseManager.Validate(typeof(WpfStandardLicenser), this).Dispose();
        }

        /// <inheritdoc />
        public Type LicenseType
        {
            get { return _licensedType; }
        }

        /// <summary>
        /// The license provider of the Standard feature, over the release and evaluation license rings.
        /// </summary>
        internal sealed class StandardLicenseProvider : LicenseProviderBase, IDisposable
        {
            private static readonly string[] ReleaseLicenseRing = { Restricted.LicenseType.Release.ToString() };
            private static readonly string[] EvalLicenseRing = { Restricted.LicenseType.Eval.ToString() };

            private LicenseBase _license = new EvalReleaseLicense(
                ReleaseLicenseRing, EvalLicenseRing, LicenseManagerFeature.Standard.ToString(), 19, 0, 0, true);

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
