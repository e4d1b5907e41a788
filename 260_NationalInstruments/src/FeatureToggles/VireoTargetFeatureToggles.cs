/*
 * Registers the Vireo target's feature toggles with the toggle framework and gives callers typed
 * access to them. The class attributes declare each toggle's name, and most also give a
 * CodeReadiness level. Each toggle name appears in three places that must stay identical: its
 * attribute, the string passed to CreateFeatureToggleValueCache, and its public constant. Static
 * readonly fields create one FeatureToggleValueCache per toggle when the type is initialized. The
 * static properties only read IsEnabled from the matching cache, so each flag is checked
 * independently of the others.
 */
using NationalInstruments;
using NationalInstruments.Core;

namespace NationalInstruments.FeatureToggles;
/// <summary>
/// Renaming a toggle means changing its attribute, its cache field string and its constant
/// together, or the property will read a name the framework does not know.
/// </summary>
[ExportFeatureToggles]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.ConsolePrintsOnTestVIs")]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.EventSupport", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.ByteArrayStringConversion", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.JSLibrary", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.PropertyNodeWithJSInvoke", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.OneAndTwoButtonDialogs", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.ThreeButtonDialog", CodeReadiness.Incomplete)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.UserFavicon", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.VariantSupport", CodeReadiness.Incomplete)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.UnhandledErrorPrinting", CodeReadiness.Alpha)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.JSOpaqueReference", CodeReadiness.Incomplete)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.Debugging", CodeReadiness.Incomplete)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.FirstCall", CodeReadiness.Incomplete)]
[ExposeFeatureToggle("VireoTarget.FeatureToggle.FeedbackNode", CodeReadiness.Incomplete, "VireoTarget.FeatureToggle.FirstCall")]
public sealed class VireoTargetFeatureToggles : FeatureTogglesProvider<VireoTargetFeatureToggles>
{
    /// <summary>
    /// These caches are built in declaration order during static initialization, before the first
    /// read of any property in this class.
    /// </summary>
    private static readonly FeatureToggleValueCache _consolePrintsOnTestVIs = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.ConsolePrintsOnTestVIs");
    private static readonly FeatureToggleValueCache _eventSupport = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.EventSupport");
    private static readonly FeatureToggleValueCache _byteArrayStringConversion = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.ByteArrayStringConversion");
    private static readonly FeatureToggleValueCache _jsLibrary = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.JSLibrary");
    private static readonly FeatureToggleValueCache _propertyNodeWithJsInvoke = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.PropertyNodeWithJSInvoke");
    private static readonly FeatureToggleValueCache _oneAndTwoButtonDialogs = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.OneAndTwoButtonDialogs");
    private static readonly FeatureToggleValueCache _threeButtonDialog = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.ThreeButtonDialog");
    private static readonly FeatureToggleValueCache _userFavicon = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.UserFavicon");
    private static readonly FeatureToggleValueCache _variantSupport = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.VariantSupport");
    private static readonly FeatureToggleValueCache _unhandledErrorPrinting = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.UnhandledErrorPrinting");
    private static readonly FeatureToggleValueCache _jsOpaqueReference = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.JSOpaqueReference");
    private static readonly FeatureToggleValueCache _debugging = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.Debugging");
    private static readonly FeatureToggleValueCache _firstCall = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.FirstCall");
    private static readonly FeatureToggleValueCache _feedbackNode = CreateFeatureToggleValueCache("VireoTarget.FeatureToggle.FeedbackNode");

    private const string FeaturePrefix = "VireoTarget.FeatureToggle.";

    /// <summary>
    /// Public const strings are compiled into any assembly that uses them, so changing a value here
    /// needs those assemblies rebuilt as well.
    /// </summary>
    public const string ConsolePrintsOnTestVIs = "VireoTarget.FeatureToggle.ConsolePrintsOnTestVIs";

    public const string EventSupport = "VireoTarget.FeatureToggle.EventSupport";

    public const string ByteArrayStringConversion = "VireoTarget.FeatureToggle.ByteArrayStringConversion";

    public const string JSLibrary = "VireoTarget.FeatureToggle.JSLibrary";

    public const string PropertyNodeWithJSInvoke = "VireoTarget.FeatureToggle.PropertyNodeWithJSInvoke";

    public const string OneAndTwoButtonDialogs = "VireoTarget.FeatureToggle.OneAndTwoButtonDialogs";

    public const string ThreeButtonDialog = "VireoTarget.FeatureToggle.ThreeButtonDialog";

    public const string UserFavicon = "VireoTarget.FeatureToggle.UserFavicon";

    public const string VariantSupport = "VireoTarget.FeatureToggle.VariantSupport";

    public const string UnhandledErrorPrinting = "VireoTarget.FeatureToggle.UnhandledErrorPrinting";

    public const string JSOpaqueReference = "VireoTarget.FeatureToggle.JSOpaqueReference";

    public const string Debugging = "VireoTarget.FeatureToggle.Debugging";

    public const string FirstCall = "VireoTarget.FeatureToggle.FirstCall";

    public const string FeedbackNode = "VireoTarget.FeatureToggle.FeedbackNode";

    public static bool IsConsolePrintsOnTestVIsEnabled => _consolePrintsOnTestVIs.IsEnabled;

    public static bool IsEventSupportEnabled => _eventSupport.IsEnabled;

    public static bool IsByteArrayStringConversionEnabled => _byteArrayStringConversion.IsEnabled;

    public static bool IsJSLibraryEnabled => _jsLibrary.IsEnabled;

    public static bool IsPropertyNodeWithJSInvokeEnabled => _propertyNodeWithJsInvoke.IsEnabled;

    /// <summary>
    /// This property uses the "Are" prefix instead of "Is", but it reads its cache in the same way.
    /// </summary>
    public static bool AreOneAndTwoButtonDialogsEnabled => _oneAndTwoButtonDialogs.IsEnabled;

    public static bool IsThreeButtonDialogEnabled => _threeButtonDialog.IsEnabled;

    public static bool IsUserFaviconEnabled => _userFavicon.IsEnabled;

    public static bool IsVariantSupportEnabled => _variantSupport.IsEnabled;

    public static bool IsUnhandledErrorPrintingEnabled => _unhandledErrorPrinting.IsEnabled;

    public static bool IsJSOpaqueReferenceEnabled => _jsOpaqueReference.IsEnabled;

    public static bool IsDebuggingEnabled => _debugging.IsEnabled;

    public static bool IsFirstCallEnabled => _firstCall.IsEnabled;

    /// <summary>
    /// This property reads only the FeedbackNode cache and does not check IsFirstCallEnabled, even
    /// though the attribute above names FirstCall.
    /// </summary>
    public static bool IsFeedbackNodeEnabled => _feedbackNode.IsEnabled;
}
