namespace NationalInstruments.Restricted
{
  using System;
  using System.ComponentModel;

  /// <summary>
  /// A strict limitation/authentication you can use to check license on proxy type.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IProxyLicenser
  {
    /// <summary>
    /// Gets the type of the license.
    /// </summary>
    /// <value>The license type.</value>
    Type LicenseType { get; }
  }
}
