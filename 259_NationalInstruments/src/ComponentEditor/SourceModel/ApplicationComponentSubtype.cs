/*
 * Defines the Application component subtype, exported through MEF as a shared part so one instance
 * serves every importer in a container. Target-dependent behavior hangs on GetTargetType, which
 * reads the TARGET_TYPE symbol from the target-level symbol tables inherited by the component
 * envoy and falls back to UnknownTarget. The result picks the output extension (".exe" for
 * Windows, none otherwise) and decides user icon support. It also gates the file removal and
 * refactor hooks, which on a Windows target keep the icon file reference in the active
 * configuration's native application properties in step with removed or renamed files.
 * GetConfigurationFilePath derives the configuration file name from the executable's extension
 * alone.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.Linq;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Builds an executable program (e.g. *.exe).
    /// </summary>
    [ExportComponentSubtype("Application", ComponentType.Application)]
    [Export(typeof(ApplicationComponentSubtype))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{F8D6F912-34FA-4E16-9805-FB19978D738D}")]
    public class ApplicationComponentSubtype : NativeBuildableComponentSubtype
    {
        private static readonly string WindowsExecutableFileExtension = ".exe";
        /// <summary>
        /// RT builds produce an executable with no extension, so GetOutputFileExtension returns
        /// this empty string for the RT target.
        /// </summary>
        private static readonly string LinuxExecutableFileExtension = string.Empty;
        private const string WindowsConfigurationFileExtension = ".ini";
        private const string RTConfigurationFileExtension = ".conf";
        private const string WindowsTarget = "Windows";
        private const string RTTarget = "RT";
        /// <summary>
        /// Returned by GetTargetType when no target-level provider defines TARGET_TYPE; it matches
        /// neither case in the switches below, so it falls to their default branches.
        /// </summary>
        private const string UnknownTarget = "UnknownTarget";

        /// <summary>
        /// The identifier for this component subtype
        /// </summary>
        public new const string Identifier = "Application";

        /// <inheritdoc/>
        public override IComponentSubtypeSemanticProperties ComponentSubtypeSemanticProperties
        {
            get
            {
                return _semanticProperties;
            }
        }

        /// <summary>
        /// Gets the configuration file path for the given application path: beside a Windows application (".exe") its
        /// ".ini", beside any other its ".conf" (the names the native compile handlers write; 313's other version of this
        /// class holds the same member).
        /// </summary>
        /// <param name="applicationPath">The application path.</param>
        /// <returns>The configuration file path.</returns>
        public static string GetConfigurationFilePath(string applicationPath)
        {
            // The extension is matched against ".exe" with an ordinal, case-sensitive Equals:
            // "App.exe" gives "App.ini", while "App" (no extension) and "APP.EXE" both give
            // ".conf" names.
            return LongPath.ChangeExtension(applicationPath,
                LongPath.GetExtension(applicationPath).Equals(WindowsExecutableFileExtension) ? WindowsConfigurationFileExtension : RTConfigurationFileExtension);
        }

        public static string GetTargetType(Envoy componentEnvoy)
        {
            // Only providers at Target level are consulted; the first one, in query order, whose
            // symbol table holds TARGET_TYPE supplies the value, so a later provider's value is
            // never read.
            var providers = componentEnvoy.QueryInheritedService<ISymbolTableProvider>().Where(p => p.Level == SymbolTableProviderLevel.Target);
            foreach (var provider in providers)
            {
                if (provider.SymbolTableForAssociatedEnvoy.ContainsSymbol("TARGET_TYPE"))
                {
                    return provider.SymbolTableForAssociatedEnvoy["TARGET_TYPE"].Value;
                }
            }

            return ApplicationComponentSubtype.UnknownTarget;
        }

        /// <summary>
        /// One semantic properties object, created at type initialization, is returned by
        /// ComponentSubtypeSemanticProperties for every instance.
        /// </summary>
        private static readonly IComponentSubtypeSemanticProperties _semanticProperties = new ApplicationComponentSubtypeSemanticProperties();

        /// <inheritdoc/>
        public override string XmlName
        {
            get { return Identifier; }
        }

        /// <inheritdoc/>
        public void AddRightRailContent(ICommandPresentationContext context, ComponentConfiguration componentConfiguration)
        {
            // No content by default
        }

        /// <inheritdoc/>
        public IDocumentType CustomPropertiesDocument
        {
            get { return null; }
        }

        /// <inheritdoc/>
        public override IProvideComponentProperties CreateComponentSubtypeProperties()
        {
#pragma warning disable 618
            // CS0618, the obsolete-member warning, is suppressed only around this call to Create.
            return NativeApplicationComponentSubtypeProperties.Create(ElementCreateInfo.ForNew);
#pragma warning restore 618
        }

        /// <inheritdoc/>
        public override void Initialize(ComponentConfiguration componentConfiguration)
        {
            // no-op.
        }

        /// <inheritdoc/>
        public override void Cleanup(ComponentConfiguration componentConfiguration)
        {
            // no-op.
        }

        /// <inheritdoc/>
        public override bool SupportsUserDefinedCompilerSymbols
        {
            get { return true;  }
        }

        /// <inheritdoc/>
        public override ComponentType ComponentType
        {
            get
            {
                return ComponentType.Application;
            }
        }

        /// <inheritdoc />
        public override void OnFileRemoved(Envoy componentEnvoy, Envoy deletedEnvoy)
        {
            // Only a Windows target carries an icon file, so other targets ignore removals. The
            // null-conditional and the as cast make the method return when there is no active
            // configuration or its subtype properties are not native application properties; the
            // icon reference is cleared only if the removed envoy is the icon itself.
            var targetString = ApplicationComponentSubtype.GetTargetType(componentEnvoy);
            if (targetString == ApplicationComponentSubtype.WindowsTarget)
            {
                var nativeApplicationComponentSubtypeProperties = componentEnvoy.GetActiveComponentConfiguration()
                    ?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
                if (nativeApplicationComponentSubtypeProperties == null)
                {
                    return;
                }
                if (nativeApplicationComponentSubtypeProperties.IconFileEnvoy == deletedEnvoy)
                {
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy = null;
                }
            }
        }

        /// <inheritdoc />
        public override void OnFileRefactored(Envoy componentEnvoy, Envoy originalEnvoyBeforeRefactor, Envoy newEnvoyForRefactor)
        {
            // Mirrors OnFileRemoved: on a Windows target, a rename or move of the icon file
            // repoints IconFileEnvoy at the refactored envoy instead of clearing it; other files
            // and targets are left alone.
            var targetString = GetTargetType(componentEnvoy);
            if (targetString == ApplicationComponentSubtype.WindowsTarget)
            {
                var nativeApplicationComponentSubtypeProperties = componentEnvoy.GetActiveComponentConfiguration()
                    ?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
                if (nativeApplicationComponentSubtypeProperties == null)
                {
                    return;
                }
                if (nativeApplicationComponentSubtypeProperties.IconFileEnvoy == originalEnvoyBeforeRefactor)
                {
                    nativeApplicationComponentSubtypeProperties.IconFileEnvoy = newEnvoyForRefactor;
                }
            }
        }

        /// <inheritdoc />
        public override bool IsUserIconSupported(ComponentConfiguration componentConfiguration)
        {
            // Windows and RT give a fixed answer; UnknownTarget or any other TARGET_TYPE value
            // defers to the base class. The target is looked up from the definition's referencing
            // envoy.
            var targetString = GetTargetType(componentConfiguration.ComponentDefinition.ReferencingEnvoy);
            switch (targetString)
            {
                case ApplicationComponentSubtype.WindowsTarget:
                    return true;
                case ApplicationComponentSubtype.RTTarget:
                    return false;
                default:
                    return base.IsUserIconSupported(componentConfiguration);
            }
        }

        /// <summary>
        /// Gets the output file extension for the given component configuration.
        /// </summary>
        /// <param name="componentConfiguration">Current component configuration.</param>
        /// <returns>Extension of output file.</returns>
        protected override string GetOutputFileExtension(ComponentConfiguration componentConfiguration)
        {
            // Here the target comes from the configuration's service scoping envoy. Windows gives
            // ".exe"; RT and any unrecognized target both give an empty extension.
            var targetString = GetTargetType(componentConfiguration.ServiceScopingEnvoy);
            switch (targetString)
            {
                case ApplicationComponentSubtype.WindowsTarget:
                    return WindowsExecutableFileExtension;
                case ApplicationComponentSubtype.RTTarget:
                    return LinuxExecutableFileExtension;
                default:
                    return string.Empty;
            }
        }
    }
}
