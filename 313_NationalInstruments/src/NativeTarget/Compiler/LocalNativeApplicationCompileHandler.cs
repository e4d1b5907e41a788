using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Web;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.SourceModel.Envoys;
using CommonED = NationalInstruments.Dfir.Component.ComponentModelOfComputationUserMessage;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Creates local native application TargetCompileHandlers <see cref="NativeApplicationCompileHandler"/>
    /// </summary>
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    public class LocalNativeApplicationCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// MEF creates this factory for the bound target keyword and then asks it for the handler
        /// factory service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new LocalNativeApplicationCompileHandlerFactory();
        }
    }

    /// <summary>
    /// Creates local native application TargetCompileHandlers <see cref="LocalNativeApplicationCompileHandler"/>
    /// </summary>
    internal sealed class LocalNativeApplicationCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <summary>
        /// Factory function. Creates a new TargetCompileHandler.
        /// </summary>
        /// <param name="parentCompiler">The parent compiler for this instance of the TargetCompileHandler.</param>
        /// <param name="scheduledActivityManager">The Scheduled Activity Manager.</param>
        /// <returns>A new TargetCompileHandler instance.</returns>
        public TargetCompileHandler Create(DelegatingTargetCompiler parentCompiler, IScheduledActivityManager scheduledActivityManager)
        {
            // The cast assumes the parent compiler is a NativeTargetCompiler and throws
            // InvalidCastException otherwise. The retriever and debug provider are built from the
            // envoy's parent scope.
            return new LocalNativeApplicationCompileHandler(
                (NativeTargetCompiler)parentCompiler,
                scheduledActivityManager,
                Host,
                new OwningComponentInformationRetriever(base.AssociatedEnvoy.ParentScope),
                new DebugSourceProvider(base.AssociatedEnvoy.ParentScope));
        }
    }

    /// <summary>
    /// Compiles a Node Graph and produces a NativeApplication
    /// </summary>
    /// <remarks>
    /// Note: most of the actual compilation that is done for the NativeComponent is in NativeComponentCompiler.cs,
    /// this class inherits from NativeComponentCompileHandler and contains additional logic specific to this subclass
    /// </remarks>
    internal sealed class LocalNativeApplicationCompileHandler
        : NativeApplicationCompileHandler
    {
        /// <summary>
        /// This key holds the semicolon-joined list of extra binary folders in the settings file.
        /// </summary>
        internal const string AdditionalBinaryLoadingLocationsConfigurationTokenKey = "AdditionalBinaryLoadingLocations";
        #region Constructor
        /// <summary>
        /// LocalNativeApplicationCompileHandler constructor
        /// </summary>
        /// <param name="parentCompiler">The parent compiler.</param>
        /// <param name="scheduledActivityManager">The container for this handler and all jobs that it starts.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="owningComponentInformationRetriever">The owning component information retriever.</param>
        /// <param name="debugSourceProvider">The debug source provider.</param>
        public LocalNativeApplicationCompileHandler(
            NativeTargetCompiler parentCompiler,
            IScheduledActivityManager scheduledActivityManager,
            NationalInstruments.Composition.ICompositionHost host,
            OwningComponentInformationRetriever owningComponentInformationRetriever,
            DebugSourceProvider debugSourceProvider)
                : base(
                parentCompiler,
                scheduledActivityManager,
                host,
                owningComponentInformationRetriever,
                debugSourceProvider)
        {
        }
        #endregion

        /// <summary>
        /// The value is written only when the toggle is off, so an enabled toggle leaves any
        /// existing entry unchanged.
        /// </summary>
        private static void AddSettingIfFeatureDisabled(IDictionary<string, string> applicationSettings, string featureToggleName)
        {
            if (!FeatureToggleSupport.IsFeatureEnabled(featureToggleName))
            {
                // This writes the boolean formatted as text, "False".
                applicationSettings[featureToggleName] = $"{false}";
            }
        }

        /// <summary>
        /// This mirrors AddSettingIfFeatureDisabled: the value is written only when the toggle is
        /// on, and it writes "True".
        /// </summary>
        private static void AddSettingIfFeatureEnabled(IDictionary<string, string> applicationSettings, string featureToggleName)
        {
            if (FeatureToggleSupport.IsFeatureEnabled(featureToggleName))
            {
                applicationSettings[featureToggleName] = $"{true}";
            }
        }

        private static void AddAdditionalBinaryLoadingLocationsSettingIfNecessary(IDictionary<string, string> applicationSettings, ApplicationRoot applicationRoot)
        {
            // With no locations, no key is written, so no empty value reaches the settings file.
            if (applicationRoot.AdditionalBinaryLoadingLocations.Any())
            {
                // Two locations "a" and "b" become "a;b".
                var requestedBindingLocations = string.Join(";", applicationRoot.AdditionalBinaryLoadingLocations);
                // The indexer overwrites any earlier value under this key instead of throwing.
                applicationSettings[AdditionalBinaryLoadingLocationsConfigurationTokenKey] = requestedBindingLocations;
            }
        }

        /// <summary>
        /// Returns the error message that should be displayed if the build fails because the license is missing.
        /// </summary>
        protected override NationalInstruments.SourceModel.MessageDescriptor BuildNotAllowedErrorDescriptor { get; } = CommonED.MissingAppBuilderLicense;

        /// <summary>
        /// Creates the leif configuration to configure the structure of the PE.
        /// </summary>
        protected override LeifConfiguration CreateLeifConfiguration(ComponentBuildResult buildResult)
        {
            var config = new PEApplicationConfiguration
            {
                BuildHierarchySignature = buildResult.BuildHierarchySignature,
                BuildSignature = buildResult.BuildSignature,
                IsInEvaluationMode = LicenseCheckerHelpers.GetAppBuilderLicenseStatus(Host) == NationalInstruments.Licensing.LicenseStatus.Evaluation
            };

            return config;
        }

        /// <summary>
        /// Select that application file builder
        /// </summary>
        /// <param name="targetDfir">targetRoot dfir</param>
        /// <param name="componentBuildResult">Build result information</param>
        protected override FileBuilder CreateApplicationFileBuilder(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // The builder is the shared exported instance from the host, not a new one per build.
            var dataBuilder = Host.GetSharedExportedValue<IExecutableDataBuilder>();
            // The PE configuration is rebuilt for each build from that build's signatures.
            var leifConfig = CreateLeifConfiguration(componentBuildResult);
            var fileBuilder = new PEApplicationFileBuilder(targetDfir, componentBuildResult, dataBuilder, leifConfig);

            return fileBuilder;
        }

        /// <inheritdoc />
        protected override string GetConfigurationFileName(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            // This assumes the component root is an ApplicationRoot. An app named "Foo.exe" gets
            // "Foo.ini".
            return LongPath.GetFileNameWithoutExtension(((ApplicationRoot)targetDfir.GetComponentRoot()).ComponentFileName) + ".ini";
        }

        /// <inheritdoc />
        protected override string GetConfigurationFileCommentDelimiter()
        {
            // A semicolon starts a comment, matching INI convention.
            return ";";
        }

        /// <inheritdoc />
        protected override IEnumerable<IniSection> CreateConfigurationSections(DfirRoot targetDfir, ComponentBuildResult componentBuildResult)
        {
            var sectionsToModify = new List<IniSection>();

            var modificationNameValuePairs = new Dictionary<string, string>();
            var applicationRoot = (ApplicationRoot)targetDfir.GetComponentRoot();
            // The base tokens go in first. Later steps use Add, so they must not reuse "RTMode" or
            // "RT_FPProtocol.Port".
            SetBaseIniTokens(applicationRoot, modificationNameValuePairs);

            //For running in dev w/ Service Locator
            if (IHttpServiceLocatorPortProviderHelper.TryGetIHttpServiceLocatorPortProviderForLocalMachine(Host, out var portProvider))
            {
                // This is added only when the host has a local service locator port provider.
                modificationNameValuePairs.Add("ServiceLocatorPort", $"{portProvider.Port}");
            }

            AddAdditionalBinaryLoadingLocationsSettingIfNecessary(modificationNameValuePairs, applicationRoot);

            // A section is emitted only if at least one token exists, so an empty list is returned
            // instead of an empty section.
            if (modificationNameValuePairs.Any())
            {
                // The section is named after the app file name without its extension, the same
                // stem as the settings file.
                var section = new IniSection(LongPath.GetFileNameWithoutExtension(applicationRoot.ComponentFileName), modificationNameValuePairs);
                sectionsToModify.Add(section);
            }

            return sectionsToModify;
        }

        /// <inheritdoc/>
        protected override bool IsAllowedToBuild
        {
            get
            {
                // This is read on each compile, so activating a license takes effect on the next
                // build without restarting.
                return LicenseCheckerHelpers.IsAppBuilderLicenseActivated(Host);
            }
        }
    }
}
