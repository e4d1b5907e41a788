using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    #region remote native target feature toggles

    /// <summary>
    /// Remote Native Target exposed feature toggle exports.
    /// </summary>
    [PartMetadata("ExportIdentifier", "{FAC6DB70-F743-4B50-A0CB-C9783C1EE5FF}")]
    [ExportFeatureToggles]
    [ExposeFeatureToggle(ClassesCategory, UserDefinedClassWithoutTypeInfoDescription, UserDefinedClassWithoutTypeInfo, CodeReadiness.RD2)]
    [ExposeFeatureToggle(RTExecutionCategory, AllowNIUsrpOnRtTargetDescription, UsrpSharedLibraryAllowed, CodeReadiness.InProgress)]
    [ExposeFeatureToggle(RTExecutionCategory, AllowSecureConnectionsDescription, SecureConnectionsAllowed, CodeReadiness.InProgress)]
    [ExposeFeatureToggle(RemoteDebuggingCategory, UseProtocolToDetectLocalComponentDebugFilePathsDescription, UseProtocolToDetectLocalComponentDebugFilePaths, CodeReadiness.RD3)]
    public class RemoteNativeTargetFeatureToggles : FeatureTogglesProvider<RemoteNativeTargetFeatureToggles>
    {
        #region Public Constant Variables
        /// <summary>
        /// Gets the key used for the <see cref="PartMetadataAttribute" /> attribute used with an export of <see cref="RemoteNativeTargetFeatureToggles" />.
        /// </summary>
        public const string ExportIdentifierKey = "{FAC6DB70-F743-4B50-A0CB-C9783C1EE5FF}";

        /// <summary>
        /// Category names group the toggles in the feature toggle listing; each ExposeFeatureToggle
        /// attribute on the class refers to one of these constants.
        /// </summary>
        private const string ClassesCategory = "Classes";
        private const string RTExecutionCategory = "RT Execution";
        private const string RemoteDebuggingCategory = "Remote Debugging";
        /// <summary>
        /// Descriptions are shown next to each toggle and must stay compile-time constants because
        /// attribute arguments require them.
        /// </summary>
        private const string UserDefinedClassWithoutTypeInfoDescription = "Enable class support on a remote target without the type information";
        private const string AllowNIUsrpOnRtTargetDescription = "Allow NI USRP shared libraries to run on a remote target";
        private const string AllowSecureConnectionsDescription = "Enables a prototype secure connection scheme when using Generic targets to test Real-Time";
        private const string UseProtocolToDetectLocalComponentDebugFilePathsDescription = "Use RT protocol to detect local component debug file paths";
        /// <summary>
        /// Every toggle key is this prefix plus the member name, e.g.
        /// "NI.RemoteNativeTarget.FeatureToggles.SecureConnectionsAllowed"; renaming a constant
        /// changes its stored key.
        /// </summary>
        private const string FeaturePrefix = "NI.RemoteNativeTarget.FeatureToggles.";

        /// <summary>
        /// Indicates if the ability to use user defined classes without type information is enabled.
        /// </summary>
        public const string UserDefinedClassWithoutTypeInfo = FeaturePrefix + nameof(UserDefinedClassWithoutTypeInfo);

        /// <summary>
        /// Indicates whether NI USRP shared libraries are allowed on a real-time target.
        /// </summary>
        public const string UsrpSharedLibraryAllowed = FeaturePrefix + nameof(UsrpSharedLibraryAllowed);

        /// <summary>
        /// Indicates if the ability to use RT protocol to detect local component debug file paths is enabled.
        /// </summary>
        public const string UseProtocolToDetectLocalComponentDebugFilePaths = FeaturePrefix + nameof(UseProtocolToDetectLocalComponentDebugFilePaths);

        /// <summary>
        /// Indicates if the ability to connect securely to a native real-time target is enabled
        /// </summary>
        public const string SecureConnectionsAllowed = FeaturePrefix + nameof(SecureConnectionsAllowed);
        #endregion

        #region public property
        // Keep these value caches readonly so the JIT knows it can cache the Get method
        private static readonly FeatureToggleValueCache _userDefinedClassWithoutTypeInfo = CreateFeatureToggleValueCache(UserDefinedClassWithoutTypeInfo);
        /// <summary>
        /// Each cache is built once from its key when the type initializes, so a key must be
        /// declared before the cache that reads it.
        /// </summary>
        private static readonly FeatureToggleValueCache _usrpSharedLibraryAllowed = CreateFeatureToggleValueCache(UsrpSharedLibraryAllowed);
        /// <summary>
        /// IsSecure on target information also reads this cache, so turning the toggle off reports
        /// every target as not secure whatever the model holds.
        /// </summary>
        private static readonly FeatureToggleValueCache _secureConnections = CreateFeatureToggleValueCache(SecureConnectionsAllowed);
        /// <summary>
        /// Every new toggle needs both a cache here and an ExposeFeatureToggle attribute, or it can
        /// be read but not switched.
        /// </summary>
        private static readonly FeatureToggleValueCache _useProtocolToDetectLocalComponentDebugFilePaths = CreateFeatureToggleValueCache(UseProtocolToDetectLocalComponentDebugFilePaths);

        /// <summary>
        /// Returns a value indicating if the ability to use user defined classes without type information is enabled
        /// </summary>
        public static bool IsUserDefinedClassWithoutTypeInfoEnabled => _userDefinedClassWithoutTypeInfo.IsEnabled;

        /// <summary>
        /// Returns a value indicating whether NI USRP shared libraries are allowed on a real-time target.
        /// </summary>
        public static bool IsUsrpSharedLibraryAllowed => _usrpSharedLibraryAllowed.IsEnabled;

        /// <summary>
        /// Returns a value indicating whether the ability to use RT protocol to detect local component debug file paths is enabled.
        /// </summary>
        public static bool IsUseProtocolToDetectLocalComponentDebugFilePathEnabled => _useProtocolToDetectLocalComponentDebugFilePaths.IsEnabled;

        /// <summary>
        /// Returns a value indicating whether the ability to connect securely to a native real-time target is enabled
        /// </summary>
        public static bool AreSecureConnectionsAllowed => _secureConnections.IsEnabled;

        #endregion
    }

    #endregion
}
