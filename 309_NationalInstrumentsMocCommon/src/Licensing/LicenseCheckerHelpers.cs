using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Licensing;

namespace NationalInstruments.MocCommon.Licensing
{
  /// <summary>
  /// Helper methods for dealing with checking licenses.
  /// </summary>
  public static class LicenseCheckerHelpers
  {
    /// <summary>
    /// The App Builder license feature name.
    /// Note: This is hardcoded instead of pulled from LVNXAppBuilder since MocCommon is used by VISA and Target that
    /// do not have a dependancy to LVNXAppBuilder.
    /// </summary>
    public const string AppBuilderLicenseFeatureName = "LVNXG_AppBuilder";
    private const string AppBuilderFeatureName = "AppBuilder Features";
    private const string EarlyAccessFeatureName = "Early Access Features";

    /// <summary>
    /// Returns whether or not the App Builder license is activated.
    /// </summary>
    public static bool IsAppBuilderLicenseActivated(this ICompositionHost host)
    {
      // FeatureInfo takes the license feature name, a display name and an empty third value; the
      // same arguments are used for the status check below.
      return host.GetSharedExportedValue<IApplicationFeatureSet>().IsFeatureActivated(new FeatureInfo(AppBuilderLicenseFeatureName, AppBuilderFeatureName, string.Empty));
    }

    /// <summary>
    /// Returns whether or not the Early Access license is activated.
    /// </summary>
    public static bool IsEarlyAccessLicenseActivated(this ICompositionHost host)
    {
      return host.GetSharedExportedValue<IApplicationFeatureSet>().IsFeatureActivated(new FeatureInfo(EarlyAccessRequestFeaturesLicenseInfo.EarlyAccessRequestFeaturesLicenseId, EarlyAccessFeatureName, string.Empty));
    }

    /// <summary>
    /// Returns the App Builder license status.
    /// </summary>
    /// <param name="host">The host used to get the <see cref="IApplicationFeatureSet"/> for checking the license.</param>
    /// <returns>The license status.</returns>
    public static LicenseStatus GetAppBuilderLicenseStatus(this ICompositionHost host)
    {
      return host.GetSharedExportedValue<IApplicationFeatureSet>().CheckFeatureLicenseStatus(new FeatureInfo(AppBuilderLicenseFeatureName, AppBuilderFeatureName, string.Empty));
    }

    /// <summary>
    /// The same name is used for both the license feature and the display name.
    /// </summary>
    internal const string TestStandDeploymentEngineLicenseName = "TestStand_InstEngine";
    internal static bool IsTestStandDeploymentEngineLicenseActivated(this ICompositionHost host)
    {
      return host.GetSharedExportedValue<IApplicationFeatureSet>().IsFeatureActivated(new FeatureInfo(TestStandDeploymentEngineLicenseName, TestStandDeploymentEngineLicenseName, string.Empty));
    }
  }
}
