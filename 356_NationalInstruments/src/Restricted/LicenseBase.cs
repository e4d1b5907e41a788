namespace NationalInstruments.Restricted
{
  using System;
  using System.ComponentModel;
  using System.Globalization;

  /// <summary>
  /// Base class of the licenses that the license providers check. A license is granted only by the licence manager
  /// (MSLicenseManager, LicenseStore), which reads native status values that the tree does not give and is left out of
  /// the build: no license is found for any feature, so every check refuses.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public abstract class LicenseBase : IDisposable
  {
    private readonly string _featureName;
    private readonly Version _version;

    /// <summary>
    /// Initializes a new instance of the LicenseBase class for server-based licensing.
    /// </summary>
    /// <param name="featureName">The name of the licensed feature.</param>
    /// <param name="majorVersion">The major version of the license.</param>
    /// <param name="minorVersion">The minor version of the license.</param>
    /// <param name="maintVersion">The maintenance version of the license.</param>
    /// <param name="debugAllowed">Whether an attached debugger may use the licensed feature.</param>
    protected LicenseBase(string featureName, int majorVersion, int minorVersion, int maintVersion, bool debugAllowed)
    {
      _featureName = featureName;
      _version = new Version(majorVersion, minorVersion, maintVersion);
    }

    /// <summary>
    /// Looks up the license of the feature for the given type; none is found, so this refuses.
    /// </summary>
    internal License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
      if (allowExceptions)
      {
        throw ExceptionBuilderBase.LicenseException(type, instance, string.Format(CultureInfo.CurrentCulture,
          "No license for {0} {1} was found.", _featureName, _version));
      }
      return null;
    }

    /// <summary>
    /// Tells whether <paramref name="nextType"/>, the type of the next frame up the stack from
    /// <paramref name="currentType"/>, is the caller whose license applies to <paramref name="licensedType"/>:
    /// by default, the first type other than the licensed one.
    /// </summary>
    protected virtual bool IsCallingAssembly(Type currentType, Type nextType, Type licensedType)
    {
      return nextType != null && nextType != licensedType;
    }

    /// <summary>
    /// The caller test of the licenses that apply to a whole assembly: the first type outside the licensed type's
    /// assembly.
    /// </summary>
    protected bool IsCallingAssemblyUsingAssemblyCompare(Type currentType, Type nextType, Type licensedType)
    {
      return nextType != null && nextType.Assembly != licensedType.Assembly;
    }

    /// <summary>
    /// Releases the license; it holds no checked-out feature.
    /// </summary>
    public void Dispose()
    {
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// A license that a release or an evaluation license of the feature grants.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class EvalReleaseLicense : LicenseBase
  {
    /// <summary>
    /// Initializes a new instance of the EvalReleaseLicense class.
    /// </summary>
    /// <param name="releaseLicenses">The license types that grant a release license.</param>
    /// <param name="evalLicenses">The license types that grant an evaluation license.</param>
    /// <param name="featureName">The name of the licensed feature.</param>
    /// <param name="licenseMajorVersion">The major version of the license.</param>
    /// <param name="licenseMinorVersion">The minor version of the license.</param>
    /// <param name="licenseBuildNumber">The build number of the license.</param>
    /// <param name="debugAllowed">Whether an attached debugger may use the licensed feature.</param>
    public EvalReleaseLicense(string[] releaseLicenses, string[] evalLicenses, string featureName,
      int licenseMajorVersion, int licenseMinorVersion, int licenseBuildNumber, bool debugAllowed)
      : base(featureName, licenseMajorVersion, licenseMinorVersion, licenseBuildNumber, debugAllowed)
    {
    }
  }
}
