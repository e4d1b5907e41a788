using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
  /// <summary>
  /// A FeatureToggles category allowing feature toggles that are specific to Core to be surfaced properly.
  /// </summary>
  [ExportFeatureToggles]
  [ExposeFeatureToggle(CoreFeatureToggles.TryElevateDispatcherOperationPriority, CodeReadiness.Release)]
  [ExposeFeatureToggle("Update Manager", "Precise Update Interval", CoreFeatureToggles.PreciseUpdateInterval)]
  [ExposeFeatureToggle("Editor", "Enable dark theme", CoreFeatureToggles.DarkTheme)]
  [ExposeFeatureToggle("NIER error reporting", "Enable error reporting with Sentry", CoreFeatureToggles.SentryErrorReporting, CodeReadiness.Release)]
  public class CoreFeatureToggles : FeatureTogglesProvider<CoreFeatureToggles>
  {
    /// <summary>
    /// Every toggle identifier starts with this prefix; for example, DarkTheme becomes
    /// "NI.Core.FeatureToggles.DarkTheme". Renaming a constant changes its stored identifier,
    /// because nameof supplies the suffix.
    /// </summary>
    private const string FeaturePrefix = "NI.Core.FeatureToggles.";

    #region Update Manager

    /// <summary>
    /// This category and description must match the strings in the ExposeFeatureToggle attribute on
    /// the class; attribute arguments repeat them as literals.
    /// </summary>
    private const string CoreUpdateManagerCategory = "Update Manager";

    private const string PreciseUpdateIntervalDescription = "Precise Update Interval";

    /// <summary>
    /// Controls the precise update interval.
    /// </summary>
    public const string PreciseUpdateInterval = FeaturePrefix + nameof(PreciseUpdateInterval);

    /// <summary>
    /// Static fields run in textual order, so the identifier constants must be defined; being
    /// const, they always are before this initializer.
    /// </summary>
    private static readonly FeatureToggleValueCache _preciseUpdateInterval = CreateFeatureToggleValueCache(PreciseUpdateInterval);

    /// <summary>
    /// Gets if the Precise Update Interval Feature Toggle is enabled.
    /// </summary>
    public static bool IsPreciseUpdateIntervalEnabled => _preciseUpdateInterval.IsEnabled;

    /// <summary>
    /// Controls whether to elevate the priority of <see cref="System.Windows.Threading.DispatcherOperation" /> to <see cref="System.Windows.Threading.DispatcherPriority.Send" /> if it is a <see cref="System.Threading.SendOrPostCallback" />.
    /// Note: Setting this to <see langword="true" /> only elevates priority in select scenarios. It is often best to avoid using the <see cref="System.Threading.SendOrPostCallback" /> to achieve atomic operations.
    /// </summary>
    public const string TryElevateDispatcherOperationPriority = FeaturePrefix + nameof(TryElevateDispatcherOperationPriority);

    private static readonly FeatureToggleValueCache _tryElevateDispatcherOperationPriority = CreateFeatureToggleValueCache(TryElevateDispatcherOperationPriority);

    /// <summary>
    /// Gets if the Try Elevate Dispatcher Operation Priority Feature Toggle is enabled.
    /// </summary>
    public static bool IsTryElevateDispatcherOperationPriorityEnabled => _tryElevateDispatcherOperationPriority.IsEnabled;
    #endregion

    #region Editor

    /// <summary>
    /// Kept equal to the "Editor" literal in the class attribute.
    /// </summary>
    private const string EditorCategory = "Editor";

    private const string DarkThemeDescription = "Enable dark theme";

    /// <summary>
    /// Controls the dark theme
    /// </summary>
    public const string DarkTheme = FeaturePrefix + nameof(DarkTheme);

    private static readonly FeatureToggleValueCache _darkTheme = CreateFeatureToggleValueCache(DarkTheme);

    /// <summary>
    /// Gets if the Dark Theme Feature Toggle is enabled.
    /// </summary>
    public static bool IsDarkThemeEnabled => _darkTheme.IsEnabled;

#endregion

    #region Error Reporting
    /// <summary>
    /// Kept equal to the attribute literals above; a change here alone does not affect what is
    /// exposed.
    /// </summary>
    private const string ErrorReportingCategory = "NIER error reporting";
    private const string SentryErrorReportingDescription = "Enable error reporting with Sentry";
    /// <summary>
    /// Controls if NIER will report errors to Sentry.
    /// </summary>
    public const string SentryErrorReporting = FeaturePrefix + nameof(SentryErrorReporting);

    private static readonly FeatureToggleValueCache _sentryErrorReporting = CreateFeatureToggleValueCache(SentryErrorReporting);

    /// <summary>
    /// Gets if the Sentry Error Reporting Feature Toggle is enabled.
    /// </summary>
    public static bool IsSentryErrorReportingEnabled => _sentryErrorReporting.IsEnabled;
    #endregion
  }
}
