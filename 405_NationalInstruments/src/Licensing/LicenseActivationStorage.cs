using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Stores license information for the application as well as specific features.
    /// </summary>
    public sealed class LicenseActivationStorage
    {
        /// <summary>
        /// Once set, this flag is never cleared. Every public getter below throws until it is true,
        /// and every activation method throws once it is.
        /// </summary>
        private bool _productActivationFinished;
        private bool _productLicenseCheckPassed;
        private bool _ignoreLicenseChecking;
        private bool _isDemo;
        private bool _canExtendDemo;
        private bool _isVolumeLicense;
        private string _serialNumber;
        private DateTime? _productLicenseExpirationDate;
        /// <summary>
        /// Keyed by feature name. IsIdentifierActivated searches the values by identifier instead.
        /// </summary>
        private readonly Dictionary<string, LicenseInformation> _activatedFeatures = new Dictionary<string, LicenseInformation>();

        /// <summary>
        /// Whether check for product license succeded.
        /// </summary>
        public bool ProductLicenseCheckPassed
        {
            get
            {
                // Throws InvalidOperationException until FinishProductActivation has been called,
                // so no state is exposed halfway through activation.
                VerifyProductActivationFinished();
                return _productLicenseCheckPassed;
            }
            private set
            {
                _productLicenseCheckPassed = value;
            }
        }

        /// <summary>
        /// Whether the activated product serial number is a demo license.
        /// </summary>
        public bool IsDemo
        {
            get
            {
                VerifyProductActivationFinished();
                return _isDemo;
            }
            private set
            {
                _isDemo = value;
            }
        }

        /// <summary>
        /// Relevant if the product is a demo license. Informs if the demo can be "re-activated" to be
        /// an extended demo license.
        /// </summary>
        public bool CanExtendDemo
        {
            get
            {
                VerifyProductActivationFinished();
                return _canExtendDemo;
            }
            private set
            {
                _canExtendDemo = value;
            }
        }

        /// <summary>
        /// Whether the product is activated with a volume license.
        /// </summary>
        public bool IsVolumeLicense
        {
            get
            {
                VerifyProductActivationFinished();
                return _isVolumeLicense;
            }
            private set
            {
                _isVolumeLicense = value;
            }
        }

        /// <summary>
        /// The serial number, if activated.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                VerifyProductActivationFinished();
                return _serialNumber;
            }
            private set
            {
                _serialNumber = value;
            }
        }

        /// <summary>
        /// The date that a demo license expires. If this value is null, the demo license does not expire.
        /// </summary>
        public DateTime? ProductLicenseExpirationDate
        {
            get
            {
                VerifyProductActivationFinished();
                return _productLicenseExpirationDate;
            }
            private set
            {
                _productLicenseExpirationDate = value;
            }
        }

        /// <summary>Gets an enumerable collection of all the feature names available.</summary>
        public IEnumerable<string> ActivatedFeatureNames =>
            _ignoreLicenseChecking ? Enumerable.Empty<string>() : _activatedFeatures.Keys;

        /// <summary>
        /// Call this method if the product license is activated.
        /// This method can only be called by Trusted Caller.
        /// </summary>
        public void OnSuccessfulProductActivation(ProductLicenseActivationInfo productLicenseActivationInfo)
        {
            // The finished check runs before the access check. After finishing, any caller,
            // authorized or not, gets InvalidOperationException rather than SecurityException.
            VerifyProductActivationNotFinished();
            // GetCallingAssembly must be evaluated directly in this public method. Moved into a
            // helper, it would report this assembly instead of the external caller.
            AccessCheck(Assembly.GetCallingAssembly());
            // This is assigned before the info argument is read, so a null argument throws after
            // this line has run.
            ProductLicenseCheckPassed = true;
            // Any of the three activation methods may be called repeatedly before finishing, and
            // the last call wins. Clearing this flag undoes an earlier IgnoreLicenseChecking.
            _ignoreLicenseChecking = false;
            IsDemo = productLicenseActivationInfo.IsDemo;
            CanExtendDemo = productLicenseActivationInfo.CanExtendDemo;
            IsVolumeLicense = productLicenseActivationInfo.IsVolumeLicense;
            SerialNumber = productLicenseActivationInfo.SerialNumber;
            ProductLicenseExpirationDate = productLicenseActivationInfo.ExpirationDate;
        }

        /// <summary>
        /// Call this method if the product license cannot be activated.
        /// This method can only be called by Trusted Caller.
        /// </summary>
        public void OnFailedProductActivation()
        {
            // Resets every product field to the Default-equivalent values, with the check marked
            // as failed.
            VerifyProductActivationNotFinished();
            AccessCheck(Assembly.GetCallingAssembly());
            ProductLicenseCheckPassed = false;
            _ignoreLicenseChecking = false;
            IsDemo = false;
            CanExtendDemo = false;
            IsVolumeLicense = false;
            SerialNumber = null;
            ProductLicenseExpirationDate = null;
        }

        /// <summary>
        /// Ignores verification of license activation.
        /// This method can only be called by Trusted Caller.
        /// </summary>
        public void IgnoreLicenseChecking()
        {
            // Reports the product check as passed while leaving it non-demo with no serial number.
            // Feature queries then answer Licensed without consulting storage.
            VerifyProductActivationNotFinished();
            AccessCheck(Assembly.GetCallingAssembly());
            ProductLicenseCheckPassed = true;
            _ignoreLicenseChecking = true;
            IsDemo = false;
            CanExtendDemo = false;
            IsVolumeLicense = false;
            SerialNumber = null;
            ProductLicenseExpirationDate = null;
        }

        /// <summary>
        /// Call this method when product activation is complete. After this function is
        /// called, no more activation checks should be done.
        /// This method can only be called by Trusted Caller.
        /// </summary>
        public void FinishProductActivation()
        {
            VerifyProductActivationNotFinished();
            AccessCheck(Assembly.GetCallingAssembly());
            // From here on, state is read-only through the product members. SetFeatureStatus is
            // not gated by this flag.
            _productActivationFinished = true;
        }

        /// <summary>
        /// Attempts to return the status of a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature to check the status of.</param>
        /// <param name="featureStatus">The status of the feature.</param>
        /// <returns>True if the featureName was found in storage; false otherwise.</returns>
        public bool TryGetFeatureStatus(string featureName, out LicenseStatus featureStatus)
        {
            // When ignoring checks, every name, including unknown ones, is reported as found and
            // Licensed.
            if (_ignoreLicenseChecking)
            {
                featureStatus = LicenseStatus.Licensed;
                return true;
            }

            // On a miss the out value is NotLicensed and the method returns false. A null
            // featureName throws from the dictionary.
            featureStatus = LicenseStatus.NotLicensed;
            if (_activatedFeatures.TryGetValue(featureName, out LicenseInformation licenseInformation))
            {
                featureStatus = licenseInformation.Status;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the status of a specific feature.
        /// This method can only be called by Trusted Caller.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="featureIdentifier">A unique string identifier defined by the feature definition.</param>
        /// <param name="featureStatus">Status of the feature.</param>
        public void SetFeatureStatus(string featureName, string featureIdentifier, LicenseStatus featureStatus)
        {
            // The access check comes before the ignore check, so unauthorized callers throw even
            // when the value would be discarded.
            AccessCheck(Assembly.GetCallingAssembly());
            if (_ignoreLicenseChecking)
            {
                // Dropped silently. Entries stored before IgnoreLicenseChecking remain in the
                // dictionary but are masked by the flag.
                return;
            }

            // A repeated feature name overwrites the earlier entry, so the last call wins.
            _activatedFeatures[featureName] = new LicenseInformation(featureIdentifier, featureStatus);
        }

        /// <summary>Checks whether the given feature identifier has been activated.</summary>
        /// <param name="featureIdentifier">The feature identifier to check</param>
        /// <returns>Whether the identifier is activated</returns>
        public bool IsIdentifierActivated(string featureIdentifier) =>
            _ignoreLicenseChecking || _activatedFeatures.Values.Any(licenseInformation => licenseInformation.Identifier == featureIdentifier);

        /// <summary>
        /// Authorization is decided solely by the public key of the calling assembly's name.
        /// </summary>
        internal static void AccessCheck(Assembly callingAssembly)
        {
            if (!Helpers.IsAuthorizedCaller(callingAssembly.GetName().GetPublicKey()))
            {
                throw new SecurityException("This function can only be called by an authorized caller.");
            }
        }

        private void VerifyProductActivationFinished()
        {
            if (!_productActivationFinished)
            {
                throw new InvalidOperationException("Product activation has not finished yet.");
            }
        }

        private void VerifyProductActivationNotFinished()
        {
            if (_productActivationFinished)
            {
                throw new InvalidOperationException("Product activation has already been attempted.");
            }
        }
    }

    /// <summary>
    /// Class with methods contributed to <see cref="LicenseActivationStorage"/>
    /// </summary>
    public static class LicenseActivationStorageExtensions
    {
        /// <summary>
        /// Checks the status of the license of the application.
        /// </summary>
        /// <returns>Status of the application license.</returns>
        public static LicenseStatus CheckApplicationLicenseStatus(
            this LicenseActivationStorage licenseActivationStorage)
        {
            // Calling this before FinishProductActivation throws, because the getters it reads
            // throw until then.
            if (licenseActivationStorage.ProductLicenseCheckPassed)
            {
                // A passed check on a demo license maps to Evaluation rather than Licensed.
                return licenseActivationStorage.IsDemo
                    ? LicenseStatus.Evaluation
                    : LicenseStatus.Licensed;
            }
            return LicenseStatus.NotLicensed;
        }
    }
}
