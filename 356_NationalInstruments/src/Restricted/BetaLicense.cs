using System;
using System.ComponentModel;
using NationalInstruments.Internal;

using System.Text.RegularExpressions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// LicenseBase derived class for Beta licenses.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BetaLicense : LicenseBase
    {
        private string[] _licenseRing;
        private DateTime _startDate;
        private DateTime _expireDate;

        /// <summary>
        /// Constructor for file-based licensing.
        /// </summary>
        /// <param name="betaLicenseRing">An array of strings that represent the license types that can consume this component.</param>
        /// <param name="fileName">String for the license file name.</param>
        /// <param name="fullVersion">String for the full version of the software component.</param>
        /// <param name="startDate">The date the component's start date.</param>
        /// <param name="expireDate">The beta expiration date.</param>
        public BetaLicense(string[] betaLicenseRing, string fileName, string fullVersion, DateTime startDate, DateTime expireDate)
            :
            base(fileName, fullVersion)
        {
            _licenseRing = betaLicenseRing;
            _startDate = startDate;
            _expireDate = expireDate;
        }

        /// <summary>
        /// Constructor for server-based licensing.
        /// </summary>
        /// <param name="betaLicenseRing">The license ring for the license being created.</param>
        /// <param name="featureName">A string that represent the name of the feature being licensed.</param>
        /// <param name="majorVersion">The major version of the license being created.</param>
        /// <param name="minorVersion">The minor version of the license being created.</param>
        /// <param name="maintVersion">The maintenance version of the license being created.</param>
        /// <param name="startDate">The date the component's start date.</param>
        /// <param name="expireDate">The beta expiration date.</param>
        /// <param name="debugAllowed">Indicates whether the attached debugger is permitted to use the licensed feature.</param>
        public BetaLicense(string[] betaLicenseRing, string featureName, int majorVersion, int minorVersion, int maintVersion, DateTime startDate, DateTime expireDate, bool debugAllowed) 
            :
            base(featureName, majorVersion, minorVersion, maintVersion, debugAllowed)
        {

            _licenseRing = betaLicenseRing;
            _startDate = startDate;
            _expireDate = expireDate;

        }

        /// <summary>
        /// LicenseType returns the string Beta as the License type.
        /// </summary>
        /// <value>String representing License Type.
        /// </value>
        public override string LicenseType
        {
            get
            {
                return "Beta";
            }
        }

        private bool IsOutOfScope()
        {
            DateTime now = DateTime.Now;
            // The start date is inclusive and the expiry date is exclusive, using local time.
            return now >= _expireDate || now < _startDate;
        }

        internal override bool CheckForCorrectFileLicense(FileLicense fileLicense)
        {
            bool retval = false;

            // Only the first ring entry is used, and it is treated as a regular expression; an
            // empty ring throws IndexOutOfRangeException.
            string license = _licenseRing[0];

            // Make sure the regex matches and the product version is greater or equal
            if (Regex.IsMatch(license, fileLicense.Component) && this.MajorMinorAssemblyVersion <= fileLicense.Version)
            {
                return true;
            }

            return retval;
        }

        internal override bool CheckForCorrectLMLicense(LMLicense lmLicense)
        {
            string license = _licenseRing[0];

            Regex reg = new Regex(license);
            // A license that can be checked out and whose type matches the ring pattern is
            // accepted at once.
            if (lmLicense.FeatureInfo.LicenseStatus == IxriDexResultDLL.Status.CAN_CHECKOUT)
            {
                if (reg.IsMatch(lmLicense.FeatureInfo.LicenseType.ToString()))
                {
                    return true;
                }
            }

            // Throwing an exception because the License type does not match the license status
            if ((lmLicense.FeatureInfo.LicenseStatus == IxriDexResultDLL.Status.CAN_CHECKOUT) && (lmLicense.FeatureInfo.LicenseType != NationalInstruments.Restricted.LicenseType.Beta))
            {
                throw ExceptionBuilder.BetaLicenseTypeMismatch();
            }

            return false;
        }

        /// <summary>
        /// Throws an exception if the beta license expiration date has passed.
        /// </summary>
        /// <param name="type">The {Type}</param>
        /// <param name="instance">The object connected to the attached license.</param>
        /// <param name="licenseString">The string which exists in the license file.</param>
        protected override void ComponentRunTimeCheck(System.Type type, object instance, string licenseString)
        {
            // The expiry check runs on every run-time check, not just at first use, so a component
            // can stop working while it is running.
            if (IsOutOfScope())
            {
                throw ExceptionBuilder.BetaExpiredException(type, instance);
            }
        }
    }
}
