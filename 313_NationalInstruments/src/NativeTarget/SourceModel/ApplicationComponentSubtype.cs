using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.SourceModel
{
    /// <summary>
    /// The app component subtype.
    /// </summary>
    [ExportComponentSubtype("Application", ComponentType.Application)]
    [Export(typeof(ApplicationComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{F8D6F912-34FA-4E16-9805-FB19978D738D}")]
    public class ApplicationComponentSubtype : NativeBuildableComponentSubtype
    {
        /// <summary>
        /// Executable file extension on windows platform.
        /// </summary>
        private static readonly string WindowsExecutableFileExtension = ".exe";

        /// <summary>
        /// Executable file extension on linux platform.
        /// </summary>
        private static readonly string LinuxExecutableFileExtension = string.Empty;

        /// <summary>
        /// Target names must match the TARGET_TYPE symbol value that GetTargetType reads; any other
        /// value falls through to the default branches.
        /// </summary>
        private const string WindowsTarget = "Windows";
        private const string RTTarget = "RT";
        private const string WindowsConfigurationFileExtension = ".ini";
        private const string RTConfigurationFileExtension = ".conf";
        /// <summary>
        /// Returned by GetTargetType when no nested symbol table defines TARGET_TYPE, so every
        /// switch on target type treats it as neither Windows nor RT.
        /// </summary>
        private const string UnknownTarget = "UnknownTarget";

        /// <summary>
        /// The identifier of this component subtype.
        /// </summary>
        public const string Identifier = "Application";

        /// <summary>
        /// The name of the native application execution keyword.
        /// </summary>
        public const string NativeApplicationExecutionKeywordString = "ComponentExecution_NativeApplication";

        /// <summary>
        /// The native application execution keyword.
        /// </summary>
        public static readonly BindingKeyword NativeApplicationExecutionKeyword = new BindingKeyword("ComponentExecution_NativeApplication", "http://www.ni.com/LabVIEW.NativeBackEndCompiler");

        /// <summary>
        /// Gets the configuration file path for the given component configuration.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The configuration file path.</returns>
        public static string GetConfigurationFilePath(ComponentConfiguration componentConfiguration)
        {
            // The subtype is needed below for GetOutputTopLevelFilePath, which only an application
            // subtype provides here.
            var applicationComponentSubtype = componentConfiguration.ComponentSubtype as ApplicationComponentSubtype;
            if (applicationComponentSubtype == null)
            {
                throw new ArgumentException("The ComponentSubtype given is not ApplicationComponentSubtype", nameof(componentConfiguration));
            }

            string targetType = GetTargetType(componentConfiguration.ServiceScopingEnvoy);
            // Stays null for an unknown target after the error is logged, so the returned path
            // then has no configuration extension instead of the call throwing.
            string configurationExtension = null;
            switch (targetType)
            {
                case WindowsTarget:
                    configurationExtension = WindowsConfigurationFileExtension;
                    break;
                case RTTarget:
                    configurationExtension = RTConfigurationFileExtension;
                    break;
                default:
                    Log.ReportError(0x1c2e6013, "Unexpected target type " + targetType);
                    break;
            }

            // Swaps the executable extension for the config one, e.g. "App.exe" becomes "App.ini"
            // on Windows.
            return LongPath.ChangeExtension(applicationComponentSubtype.GetOutputTopLevelFilePath(componentConfiguration), configurationExtension);
        }

        /// <summary>
        /// Gets the configuration file path for the given application path.
        /// </summary>
        /// <param name="applicationPath">The application path.</param>
        /// <returns>The configuration file path.</returns>
        public static string GetConfigurationFilePath(string applicationPath)
        {
            // Only a ".exe" path is taken as Windows; any other extension, including none, is
            // treated as RT, e.g. "app" becomes "app.conf". The comparison is case-sensitive, so
            // ".EXE" also maps to ".conf".
            if (LongPath.GetExtension(applicationPath).Equals(WindowsExecutableFileExtension))
            {
                return LongPath.ChangeExtension(applicationPath, WindowsConfigurationFileExtension);
            }
            else
            {
                return LongPath.ChangeExtension(applicationPath, RTConfigurationFileExtension);
            }
        }

        /// <summary>
        /// Gets the XmlName.  Must match the .XML file
        /// </summary>
        /// <remarks>
        /// Since there is one top-level class, for convenience the class name is used.
        /// </remarks>
        public override string XmlName
        {
            get { return Identifier; }
        }

        /// <summary>
        /// Allows the ComponentSubtype to create custom properties asociated with each configuration
        /// of a component.
        /// </summary>
        /// <returns>The custom object created to hold unique properties for each component configuration.</returns>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
            // Each call returns a new properties object, so configurations never share one
            // instance.
            return NativeApplicationComponentSubtypeProperties.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Called when a new ComponentConfiguration is created.  Can be used to initialize configuration properties.
        /// </summary>
        /// <param name="componentConfiguration">The ComponentConfiguration that was just created.</param>
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Called when a ComponentConfiguration is removed.  Can be used to clean up leftover properties.
        /// </summary>
        /// <param name="componentConfiguration">The ComponentConfiguration that was just created.</param>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
        }

        /// <summary>
        /// Gets a boolean value indicating whether this app builder supports symbols in the pre-processor definitions specified by the user.
        /// </summary>
        /// <remarks>
        /// Note that some symbols are defined by the execution system, and these should always be applied.
        /// </remarks>
        public override bool SupportsUserDefinedCompilerSymbols
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the type of component this is.
        /// </summary>
        public override ComponentType ComponentType
        {
            get { return ComponentType.ReferenceBased; }
        }

        /// <summary>
        /// Gets the <see cref="IComponentSubtypeSemanticProperties"/> for this component subtype.
        /// </summary>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties { get; } = new Compiler.ApplicationComponentSubtypeSemanticProperties();

        /// <summary>
        /// Gets the additional binding keywords. These will be added to the subkeywords under "ExecutionSystem".
        /// </summary>
        public override IEnumerable<BindingKeyword> AdditionalBindingKeywords
        {
            get { return NativeApplicationExecutionKeyword.ToEnumerable(); }
        }

        /// <inheritdoc />
        public override void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy)
        {
            var targetType = GetTargetType(componentEnvoy);
            switch (targetType)
            {
                // Only Windows targets keep an icon, so other targets have nothing to clear.
                case WindowsTarget:
                    // If an icon file is added to a different component (e.g. a packed library), the path for the
                    // icon can be stored in our component even though the file doesn't appear in our file list.
                    // This is also possible if we're trying to set the icon to a Project or Library file.
                    var properties = componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
                    // No active configuration, or properties of another type, means no icon
                    // reference to clear.
                    if(properties == null)
                    {
                        return;
                    }
                    // Reference comparison; only the exact deleted envoy clears the icon.
                    if (properties.IconFileEnvoy == deletedEnvoy)
                    {
                        properties.IconFileEnvoy = null;
                    }
                    break;
            }
        }

        /// <inheritdoc />
        public override void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor)
        {
            var targetType = GetTargetType(componentEnvoy);
            switch (targetType)
            {
                // Same Windows-only rule as OnFileRemoved: only Windows targets keep an icon.
                case WindowsTarget:
                    // The file could be stored in any file group, not just the main File Group itself, so have
                    // to let DataManager handle refactoring it.  This is a bit of a hack to update our properties
                    // when the file is refactored, which only happens when it's in the File Group so cover both
                    // cases here.
                    var properties = componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
                    if(properties == null)
                    {
                        return;
                    }
                    // Only the icon that pointed at the old envoy is redirected; any other icon
                    // setting is left untouched.
                    if (properties.IconFileEnvoy == originalEnvoyBeforeRefactor)
                    {
                        properties.IconFileEnvoy = newEnvoyForRefactor;
                    }
                    break;
            }
        }

        /// <summary>
        /// Whether the current component configuration supports user icons.
        /// </summary>
        /// <param name="componentConfiguration">The <see cref="ComponentConfiguration"/>.</param>
        /// <returns><c>true</c> if the current component configuration supports user icon; otherwise, <c>false</c>.</returns>
        public override bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            // Reads the target from the referencing envoy, while the extension methods use the
            // service scoping envoy.
            var targetType = GetTargetType(componentConfiguration.ComponentDefinition.ReferencingEnvoy);
            switch (targetType)
            {
                case WindowsTarget:
                    return true;
                case RTTarget:
                    return false;
                default:
                    // Unknown targets defer to the base class rather than choosing a value here.
                    return base.IsUserIconSupported(componentConfiguration);
            }
        }

        /// <summary>
        /// Gets the output file extension for this component subtype.
        /// </summary>
        /// <param name="componentConfiguration">The component configuration.</param>
        /// <returns>The output file extension.</returns>
        protected override string GetOutputFileExtension(ComponentConfiguration componentConfiguration)
        {
            string targetType = GetTargetType(componentConfiguration.ServiceScopingEnvoy);
            switch (targetType)
            {
                // These literals must stay equal to WindowsTarget and RTTarget. RT executables use
                // the Linux extension, which is empty, so they have no file extension.
                case "Windows":
                    return WindowsExecutableFileExtension;
                case "RT":
                    return LinuxExecutableFileExtension;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the first TARGET_TYPE found among nested providers in query order, or
        /// UnknownTarget when none defines it.
        /// </summary>
        internal static string GetTargetType(Envoy componentEnvoy)
        {
            // SymbolTableProvider is pushed at the nested targets and should use the level here in this query.
            var symbolTableProviders = componentEnvoy.QueryInheritedService<ISymbolTableProvider>().Where(p => p.Level == SymbolTableProviderLevel.Nested);

            foreach (var provider in symbolTableProviders)
            {
                if (provider.SymbolTableForAssociatedEnvoy.ContainsSymbol("TARGET_TYPE"))
                {
                    return provider.SymbolTableForAssociatedEnvoy["TARGET_TYPE"].Value;
                }
            }

            return UnknownTarget;
        }
    }
}
