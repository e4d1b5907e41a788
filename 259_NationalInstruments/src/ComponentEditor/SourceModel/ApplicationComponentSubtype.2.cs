using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Dependency;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.Dfir.Native;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.MocCommon.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.Compiler.ProgressReporting.Stages;
using NationalInstruments.ComponentEditor.SourceModel.DataTypes;
using NationalInstruments.ComponentEditor.SourceModel.Menus;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Project.Requirements;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Registered for the Application component type and shared, so one instance serves every
    /// component of this kind.
    /// </summary>
    [ExportComponentSubtypeAttribute(Identifier, ComponentType.Application)]
    [Export(typeof(ApplicationComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{F8D6F912-34FA-4E16-9805-FB19978D738D}")]
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class ApplicationComponentSubtype : NativeBuildableComponentSubtype
    {
        /// <summary>
        /// These constants must equal the TARGET_TYPE symbol values the project provides; any other
        /// value falls to the unknown branch.
        /// </summary>
        private const string WindowsTarget = "Windows";
        private const string RTTarget = "RT";
        private const string FpgaTarget = "FPGA";
        private const string VireoTarget = "WebServer";
        private const string UnknownTarget = "UnknownTarget";

        /// <summary>
        /// The string component type identifier for the Windows Executable
        /// </summary>
        public const string Identifier = "Application";
        private static readonly string WindowsExecutableFileExtension = ".exe";
        /// <summary>
        /// Real-time targets produce Linux executables, which carry no extension.
        /// </summary>
        private static readonly string LinuxExecutableFileExtension = string.Empty;

        /// <summary>
        /// Get the semantic properties for this component subtype
        /// </summary>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties => _semanticProperties;
        private static readonly IComponentSubtypeSemanticProperties _semanticProperties = new ApplicationComponentSubtypeSemanticProperties();

        /// <summary>
        /// Gets the identifier of this component subtype.
        /// </summary>
        public override string XmlName => Identifier;

        /// <summary>
        /// Add content to the right rail of the <see cref="ComponentEditor"/>.
        /// </summary>
        /// <param name="context">The context for the action.</param>
        /// <param name="componentConfiguration">The current component configuration.</param>
        public override void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Document for the custom properties or <c>null</c> if no extra properties are defined.
        /// </summary>
        public override IDocumentType CustomPropertiesDocument => null;

        /// <summary>
        /// Creates component type-specific details for a given newly formed ComponentConfiguration.
        /// </summary>
        /// <returns>Details for a specific component type.</returns>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            return NativeApplicationComponentSubtypeProperties.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Initializes the component type on the given componentConfiguration after the initialization of the ComponentDefinition and the ComponentConfiguration.
        /// </summary>
        /// <param name="componentConfiguration"> the current component configuration</param>
        public override void Init(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        ///  the clean-up process to remove anything extra used in the the Init
        /// </summary>
        /// <param name="componentConfiguration">the component configuration </param>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Gets whether the component subtype supports user-defined compiler symbols.
        /// </summary>
        public override bool SupportsUserDefinedCompilerSymbols => true;

        // The type of component based on ComponentType enum.
        /// <summary>
        /// Gets the type identifer of the component.
        /// </summary>
        public override ComponentType ComponentType => ComponentType.Application;

        // Add symbols based off component subtype
        /// <summary>
        /// Adds subtype-specific component symbols to the symbol table
        /// </summary>
        /// <param name="symbolTable">The symbol table</param>
        /// <param name="componentDefinitionEnvoy">The component definition envoy</param>
        protected override void AddComponentSubtypeSpecificComponentSymbols(SymbolTable symbolTable, Envoy componentDefinitionEnvoy)
        {
            var componentConfiguration = componentDefinitionEnvoy.GetActiveComponentConfiguration();
            var outputFilePath = GetOutputTopLevelFilePath(componentConfiguration);

            // Exposes the full output path to builds as the "DiskPath" symbol, so it changes
            // whenever the target type changes the extension.
            symbolTable.Add(new Symbol("DiskPath", outputFilePath, SymbolType.NativeString));
        }

        /// <summary>
        /// Called when a file is marked for deletion. Allows the component subtype to respond.
        /// </summary>
        /// <param name="componentEnvoy">The component.</param>
        /// <param name="deletedEnvoy">The envoy that is about to be deleted.</param>
        public override void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy)
        {
            // Icon tracking only applies when the feature toggle is on and the component builds
            // for Windows, because only Windows executables carry an icon file.
            if (CompilerFeatureToggles.IsIconForWindowsBuiltExecutableEnabled &&
                GetTargetType(componentEnvoy) == WindowsTarget)
            {
                if (componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtypeProperties is NativeApplicationComponentSubtypeProperties nativeApplicationComponentSubtypeProperties &&
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy == deletedEnvoy)
                {
                    // Clearing the reference keeps the configuration from pointing at a file that
                    // no longer exists.
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy = null;
                }
            }
        }

        /// <summary>
        /// Called when a file is refactored. Allows the component subtype to respond.
        /// </summary>
        /// <param name="componentEnvoy">The component.</param>
        /// <param name="originalEnvoyBeforeRefactor">The envoy before the refactor .</param>
        /// <param name="newEnvoyForRefactor">The envoy after the refactor.</param>
        public override void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor)
        {
            if (CompilerFeatureToggles.IsIconForWindowsBuiltExecutableEnabled &&
                GetTargetType(componentEnvoy) == WindowsTarget)
            {
                if (componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtypeProperties is NativeApplicationComponentSubtypeProperties nativeApplicationComponentSubtypeProperties &&
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy == originalEnvoyBeforeRefactor)
                {
                    // The icon follows the file through a rename or move so the build keeps using
                    // it.
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy = newEnvoyForRefactor;
                }
            }
        }

        /// <summary>
        /// Identifies whether the component subtype can generate build monitor API references
        /// </summary>
        public override bool SupportsBuildMonitorApi => true;

        /// <summary>
        /// Gets the output top level file path given the component configuration.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The output top level file path.</returns>
        public override string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration)
        {
            var componentDefinition = componentConfiguration.ComponentDefinition;
            var fileExtension = GetOutputFileExtension(componentConfiguration.ComponentDefinition.ReferencingEnvoy);
            // For example a component "Logger" on a Windows target gives "<output
            // dir>\Logger.exe", and on an RT target "<output dir>\Logger".
            return LongPath.Combine(componentConfiguration.GetOutputDirectory(), componentDefinition.ComponentName + fileExtension);
        }

        private static string GetOutputFileExtension(Envoy componentEnvoy)
        {
            var targetType = GetTargetType(componentEnvoy);
            switch (targetType)
            {
                case WindowsTarget:
                    return WindowsExecutableFileExtension;

                case RTTarget:
                    return LinuxExecutableFileExtension;

                case FpgaTarget:
                    // FPGA target doesn't support customization
                    return string.Empty;

                case VireoTarget:
                    return string.Empty;

                // An unknown target is logged and builds with no extension rather than failing.
                default:
                    // This can occur if you have multiple versions of Component Editor packages installed, older versions are overwritten but new version output directory values may not be known.
                    Log.ReportError(2936953954, $"Unknown TARGET_TYPE value: \"{targetType}\"");
                    return string.Empty;
            }
        }

        internal static string GetTargetType(Envoy componentEnvoy)
        {
            // The building directory can be derived from the target of the component. For example a "Windows" target
            // will cause an executable file to be generated while a "RT" target will cause an executable file
            // to be generated.
            var projectProviders = componentEnvoy.QueryInheritedService<ISymbolTableProvider>();
            // Only project-level providers are considered, so TARGET_TYPE symbols defined at other
            // levels are ignored.
            var targetTypeProvider = projectProviders.Where(p => p.Level == SymbolTableProviderLevel.Project);

            foreach (var provider in targetTypeProvider)
            {
                // The first project-level provider that defines TARGET_TYPE decides the target.
                if (provider.SymbolTableForAssociatedEnvoy.ContainsSymbol("TARGET_TYPE"))
                {
                    return provider.SymbolTableForAssociatedEnvoy["TARGET_TYPE"].Value;
                }
            }

            // Used when no project-level provider defines TARGET_TYPE; it hits the default branch
            // of the extension switch and is logged there.
            return UnknownTarget;
        }

        /// <inheritdoc/>
        public override BuildId CreateBuildId(ComponentConfiguration componentConfiguration)
        {
            var fileLocation = GetOutputTopLevelFilePath(componentConfiguration);
            // The build identity depends on the output path, so changing the target or the
            // component name yields a different build id.
            return new BuildId(Identifier, fileLocation);
        }
    }
}
