using System;

namespace NationalInstruments.Licensing;

/// <summary>
/// Contains information about a product license.
/// </summary>
public class ProductLicenseActivationInfo
{
    /// <summary>
    /// Gets the default ProductLicenseActivationInfo object.
    /// </summary>
    public static ProductLicenseActivationInfo Default => new();

    /// <summary>
    /// Gets or sets a value indicating whether the product license is in DemoMode.
    /// </summary>
    public bool IsDemo { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the product license is Demo and can be extended within this Product Instance session.
    /// </summary>
    public bool CanExtendDemo { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the product initial license was activated with a volume license serial number.
    /// This doesn't mean that the volume license is still valid, just that the original serial number was for a volume license.
    /// Once product license is active, features that aren't included in the volume license can still be activated using additional licenses.
    /// </summary>
    public bool IsVolumeLicense { get; set; }

    /// <summary>
    /// Gets or sets the serial number used to activate the application license.
    /// </summary>
    public string SerialNumber { get; set; }

    /// <summary>
    /// Gets or sets the EntitlementId used to activate the application license.
    /// </summary>
    public string EntitlementId { get; set; }

    /// <summary>
    /// Gets or sets the application product license expiration date.
    /// </summary>
    public DateTime? ExpirationDate { get; set; }
}
