using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security;
using NationalInstruments.Core;

namespace NationalInstruments.Licensing;

/// <summary>
/// A class for storing and accessing information obtained during license checks.
/// </summary>
public sealed class LicenseActivationStorage
{
    /// <summary>Gets whether the product activation has finished (<see cref="FinishProductActivation"/>): until then
    /// nothing is licensed (405's FeatureStatusProvider asks it).</summary>
    public bool ProductActivationFinished => _productActivationFinished;

    /// <summary>
    /// Gets a value indicating whether the product has a valid license. This assumes a product is only associated
    /// with one RTM number, so the same license is always valid for any product instance within an application.
    /// </summary>
    public bool ProductLicenseCheckPassed
    {
        get
        {
            VerifyProductActivationFinished();
            return _productLicenseCheckPassed;
        }

        private set => _productLicenseCheckPassed = value;
    }

    /// <summary>
    /// Gets a value indicating whether the product license is in DemoMode.
    /// </summary>
    public bool IsDemo
    {
        get
        {
            VerifyProductActivationFinished();
            return _isDemo;
        }

        private set => _isDemo = value;
    }

    /// <summary>
    /// Gets a value indicating whether the product license is Demo and can be extended within this Product Instance session.
    /// </summary>
    public bool CanExtendDemo
    {
        get
        {
            VerifyProductActivationFinished();
            return _canExtendDemo;
        }

        private set => _canExtendDemo = value;
    }

    /// <summary>
    /// Gets a value indicating whether the product license can be activated as a time based trial.
    /// </summary>
    public bool CanStartDemo
    {
        get
        {
            VerifyProductActivationFinished();
            return _canStartDemo;
        }

        private set => _canStartDemo = value;
    }

    /// <summary>
    /// Gets a value indicating whether the product initial license was activated with a volume license serial number.
    /// This doesn't mean that the volume license is still valid, just that the original serial number was for a volume license.
    /// Once product license is active, features that aren't included in the volume license can still be activated using additional licenses.
    /// </summary>
    public bool IsVolumeLicense
    {
        get
        {
            VerifyProductActivationFinished();
            return _isVolumeLicense;
        }

        private set => _isVolumeLicense = value;
    }

    /// <summary>
    /// Gets the serial number used to activate the application license.
    /// </summary>
    public string SerialNumber
    {
        get
        {
            VerifyProductActivationFinished();
            return _serialNumber;
        }

        private set => _serialNumber = value;
    }

    /// <summary>
    /// Gets the application product license expiration date.
    /// </summary>
    public DateTime? ProductLicenseExpirationDate
    {
        get
        {
            VerifyProductActivationFinished();
            return _productLicenseExpirationDate;
        }

        private set => _productLicenseExpirationDate = value;
    }

    /// <summary>
    /// Gets the EntitlementId used to activate the application license.
    /// </summary>
    public string EntitlementId
    {
        get
        {
            VerifyProductActivationFinished();
            return _entitlementId;
        }

        private set => _entitlementId = value;
    }

    /// <summary>
    /// Sets the activation status and info for the product license.
    /// </summary>
    /// <param name="productLicenseActivationInfo">The product license status and related information.</param>
    public void OnSuccessfulProductActivation(ProductLicenseActivationInfo productLicenseActivationInfo)
    {
        VerifyProductActivationNotFinished();
        // A successful activation always clears CanStartDemo, so a running license cannot also
        // offer a new trial.
        ProductLicenseCheckPassed = true;
        _ignoreLicenseChecking = false;
        IsDemo = productLicenseActivationInfo.IsDemo;
        CanExtendDemo = productLicenseActivationInfo.CanExtendDemo;
        CanStartDemo = false;
        IsVolumeLicense = productLicenseActivationInfo.IsVolumeLicense;
        SerialNumber = productLicenseActivationInfo.SerialNumber;
        EntitlementId = productLicenseActivationInfo.EntitlementId;
        ProductLicenseExpirationDate = productLicenseActivationInfo.ExpirationDate;
    }

    /// <summary>
    /// Sets the application license to the appropriate state when license activation isn't successful.
    /// The license state when this method is called assumes it's a failed evaluation or unlicensed/deactivated state, possibly after restart.
    /// This should only be called when there is no internet connection and no local activation,
    /// thus leaving it unlicensed/deactivated, potentially after restart.
    /// </summary>
    public void OnFailedProductActivation()
    {
        // Every activation path first checks that activation is not finished. Once
        // FinishProductActivation runs, the state cannot be overwritten.
        VerifyProductActivationNotFinished();
        ProductLicenseCheckPassed = false;
        _ignoreLicenseChecking = false;
        IsDemo = false;
        CanExtendDemo = false;
        CanStartDemo = true;
        IsVolumeLicense = false;
        // EntitlementId is not reset here. If no success path ran earlier, it keeps its initial
        // null value.
        SerialNumber = null;
        ProductLicenseExpirationDate = null;
    }

    /// <summary>
    /// Causes all license checks to succeed. All status values for product licensing and features will indicate a valid license state,
    /// regardless of license check results. This should only be called to support user applications with limited external licensing
    /// when the product is licensed, but the licensing type doesn't support licensing the individual features.
    /// </summary>
    public void IgnoreLicenseChecking()
    {
        VerifyProductActivationNotFinished();
        ProductLicenseCheckPassed = true;
        // Setting this flag makes every feature query report Licensed, and makes SetFeatureStatus
        // ignore changes.
        _ignoreLicenseChecking = true;
        IsDemo = false;
        CanExtendDemo = false;
        CanStartDemo = false;
        IsVolumeLicense = false;
        SerialNumber = null;
        ProductLicenseExpirationDate = null;
    }

    /// <summary>
    /// Finishes the product activation process and marks the storage as a read-only object.
    /// </summary>
    public void FinishProductActivation()
    {
        VerifyProductActivationNotFinished();
        // After this point the getters stop throwing, and the activation methods start throwing.
        _productActivationFinished = true;
    }

    /// <summary>
    /// Tries to get the status of a feature included in this application's license.
    /// </summary>
    /// <param name="featureName">The name of the feature to check.</param>
    /// <param name="featureStatus">The feature status if it is found; otherwise, <see cref="LicenseStatus.NotLicensed"/>.</param>
    /// <returns>True if found; otherwise, false.</returns>
    public bool TryGetFeatureStatus(string featureName, out LicenseStatus featureStatus)
    {
        // Feature queries do not check whether activation has finished. Before it finishes, they
        // reflect only the features set so far.
        if (_ignoreLicenseChecking)
        {
            featureStatus = LicenseStatus.Licensed;
            return true;
        }

        featureStatus = LicenseStatus.NotLicensed;
        // A later SetFeatureStatus call with the same name replaces the stored entry.
        if (_activatedFeatures.TryGetValue(featureName, out LicenseInformation licenseInformation))
        {
            featureStatus = licenseInformation.Status;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sets the status of a feature included in this application's license.
    /// </summary>
    /// <param name="featureName">The name of the feature.</param>
    /// <param name="featureIdentifier">The identifier associated with the feature as defined in its license. This value can be shared by any number of features.</param>
    /// <param name="featureStatus">The status of the feature within this application.</param>
    public void SetFeatureStatus(string featureName, string featureIdentifier, LicenseStatus featureStatus)
    {
        if (_ignoreLicenseChecking)
        {
            return;
        }

        _activatedFeatures[featureName] = new LicenseInformation(featureIdentifier, featureStatus);
    }

    /// <summary>
    /// Indicates whether a feature identifier is associated with a feature defined within the license for this application.
    /// </summary>
    /// <param name="featureIdentifier">The identifier associated with one or more features defined in the license.</param>
    /// <returns>True if the identifier is associated with one or more features; otherwise, false.</returns>
    public bool IsIdentifierActivated(string featureIdentifier)
    {
        // Any single feature that shares the identifier is enough, whatever that feature's status
        // is, including NotLicensed.
        return _ignoreLicenseChecking || _activatedFeatures.Values.Any(licenseInformation => licenseInformation.Identifier == featureIdentifier);
    }

    /// <summary>
    /// Gets the names of all activated features.
    /// </summary>
    /// <returns>A list of all activated features.</returns>
    public IEnumerable<string> ActivatedFeatureNames
    {
        get
        {
            if (!_ignoreLicenseChecking)
            {
                // This returns the live key collection, so features added later appear in it.
                // Adding a feature while a caller is enumerating makes that enumeration throw.
                var features = _activatedFeatures.Keys;
                return features;
            }
            // When checks are ignored, no names are returned, even though every feature query
            // reports Licensed.
            return Enumerable.Empty<string>();
        }
    }

    private void VerifyProductActivationFinished()
    {
        if (!_productActivationFinished)
        {
            throw new InvalidOperationException("Product activation has not finished yet.");
        }
    }

    /// <summary>
    /// Throws unless the assembly is an authorized caller (from 405's copy of this class): authorization is decided
    /// solely by the public key of the assembly's name.
    /// </summary>
    internal static void AccessCheck(Assembly callingAssembly)
    {
        if (!Helpers.IsAuthorizedCaller(callingAssembly.GetName().GetPublicKey()))
        {
            throw new SecurityException("This function can only be called by an authorized caller.");
        }
    }

    private void VerifyProductActivationNotFinished()
    {
        if (_productActivationFinished)
        {
            throw new InvalidOperationException("Product activation has already been attempted.");
        }
    }

    private bool _productActivationFinished;
    private bool _productLicenseCheckPassed;
    private bool _ignoreLicenseChecking;
    private bool _isDemo;
    private bool _canExtendDemo;
    private bool _canStartDemo;
    private bool _isVolumeLicense;
    private string _serialNumber;
    private string _entitlementId;
    private DateTime? _productLicenseExpirationDate;
    private readonly Dictionary<string, LicenseInformation> _activatedFeatures = new();
}
