using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security;
using NationalInstruments.Core;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This API is not currently public.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class LicenseActivationStatus
    {
        /// <summary>
        /// Internal collection of activated features, keyed by feature name.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> _activatedFeatures = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// When this is True, IsFeatureActivated() and IsIdentifierActivated() will always return True.
        /// </summary>
        public static bool ActivateAllLicenses { get; set; }

        /// <summary>
        /// This value is set to true if the license check passes.
        /// </summary>
        private static bool _productLicenseCheckPassed;

        /// <summary>
        /// Activation status of the product license.
        /// This value is initially False. It may only be changed by callers whose public key matches
        /// the platform framework at runtime.
        /// </summary>
        public static bool ProductLicenseCheckPassed
        {
            get
            {
                // Reads are unrestricted. Only writes that change the value are checked.
                return _productLicenseCheckPassed;
            }
            set
            {
                // Only do license check logic if the value has changed.
                if (_productLicenseCheckPassed != value)
                {
                    // Only authorized callers may use this value!
                    if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
                    {
                        // This is thrown only for callers whose assembly public key is rejected
                        // and who try to change the stored value.
                        throw new SecurityException("This function can only be called by an authorized caller.");
                    }

                    // Assigning the current value from any caller is a no-op. The check above runs
                    // only when the value would actually change.
                    _productLicenseCheckPassed = value;
                }
            }
        }

        /// <summary>
        /// This is the product serial number.
        /// </summary>
        private static string _serialNumber;

        /// <summary>
        /// Serial number of the product license.
        /// </summary>
        public static string SerialNumber
        {
            get
            {
                // Reads are unrestricted. The value is null until an authorized caller sets it.
                return _serialNumber;
            }
            set
            {
                // Only do license check logic if the value has changed.
                if (_serialNumber != value)
                {
                    // Only authorized callers may use this value!
                    if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
                    {
                        // Writing the same serial number again skips this check. Only an actual
                        // change requires an authorized caller.
                        throw new SecurityException("This function can only be called by an authorized caller.");
                    }

                    // The comparison uses string equality, so setting an equal string, or setting
                    // null when the value is already null, never reaches the caller check.
                    _serialNumber = value;
                }
            }
        }

        /// <summary>
        /// This is a flag that is set to true is the product license is a demo license.
        /// </summary>
        private static bool _isDemo;

        /// <summary>
        /// Shows whether the license is a demo license or full license.
        /// </summary>
        public static bool IsDemo
        {
            get
            {
                // Reads are unrestricted and default to false.
                return _isDemo;
            }
            set
            {
                // Only do license check logic if the value has changed.
                if (_isDemo != value)
                {
                    // Only authorized callers may use this value!
                    if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
                    {
                        // Only callers that try to change the flag are checked.
                        throw new SecurityException("This function can only be called by an authorized caller.");
                    }

                    // The field is written only after the caller passes the check.
                    _isDemo = value;
                }
            }
        }

        /// <summary>
        /// This defaults to false. The property below lets only an authorized caller change it.
        /// </summary>
        private static bool _isVolumeLicense;

        /// <summary>
        /// Boolean property that gets the volume license activation status.
        /// </summary>
        public static bool IsVolumeLicense
        {
            get
            {
                // Reads are unrestricted.
                return _isVolumeLicense;
            }
            set
            {
                // Only do license check logic if the value has changed.
                if (_isVolumeLicense != value)
                {
                    // Only authorized callers may use this value!
                    if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
                    {
                        // The same caller rule applies as for the other licence properties.
                        throw new SecurityException("This function can only be called by an authorized caller.");
                    }

                    // The field is written only after the caller passes the check.
                    _isVolumeLicense = value;
                }
            }
        }

        /// <summary>
        /// Determines whether a feature is activated.
        /// </summary>
        /// <returns>
        /// Returns True if the feature name is found in the activated features collection.
        /// </returns>
        public static bool IsFeatureActivated(string featureName)
        {
            if (ActivateAllLicenses)
            {
                // The override short-circuits the lookup, so every feature name reports activated,
                // including names that were never added.
                return true;
            }
            // ConcurrentDictionary rejects a null key, so a null featureName throws when the
            // override is off.
            return _activatedFeatures.ContainsKey(featureName);
        }

        /// <summary>
        /// Determines whether any activated feature has the given identifier.
        /// </summary>
        public static bool IsIdentifierActivated(string identifier)
        {
            if (ActivateAllLicenses)
            {
                // The override makes every identifier report activated.
                return true;
            }
            // This is an ordinal comparison across all stored identifiers. A null identifier
            // matches a feature that was activated with a null identifier.
            return _activatedFeatures.Values.Any(v => string.Equals(identifier, v));
        }

        /// <summary>
        /// Activate a feature.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="identifier">Identifier for the feature, eg, the reference to the Proof Document.</param>
        public static void ActivateFeature(string featureName, string identifier)
        {
            // Only authorized callers may use this value!
            if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
            {
                // The caller is checked before any lookup, so unauthorized callers cannot add
                // features.
                throw new SecurityException("This function can only be called by an authorized caller.");
            }
            // A name that is already present keeps its first identifier. Activating it again with
            // a new identifier changes nothing.
            if (!_activatedFeatures.ContainsKey(featureName))
            {
                // If another thread adds the same name between these two calls, TryAdd returns
                // false and the existing entry stays.
                _activatedFeatures.TryAdd(featureName, identifier);
            }
        }

        /// <summary>
        /// Removes the feature from _activatedFeatures dictionary.
        /// </summary>
        /// <param name="featureName">Name of the feature.</param>
        public static void DeactivateFeature(string featureName)
        {
            // Only authorized callers may use this value!
            if (!Helpers.IsAuthorizedCaller(Assembly.GetCallingAssembly().GetName().GetPublicKey()))
            {
                // Removal requires the same authorized caller as activation.
                throw new SecurityException("This function can only be called by an authorized caller.");
            }
            // No need to determine success/failure since we don't care if the item existed in the collection or not.
            string identifier;
            // Removing a name that is not present is not an error. The removed identifier is
            // discarded.
            _activatedFeatures.TryRemove(featureName, out identifier);
        }

        /// <summary>
        /// This method has no caller check. It is internal, so only this assembly can reach it.
        /// </summary>
        internal static void DeactivateAll()
        {
            // This clears features only. The licence flags and the serial number are left as they
            // are.
            _activatedFeatures.Clear();
        }
    }
}
