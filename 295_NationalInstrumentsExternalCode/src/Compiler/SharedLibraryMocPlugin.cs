/*
 * Wires shared-library compilation into the compiler. An exported factory creates the compiler
 * service through the host, and the service builds its plugin only when composition reports that
 * its imports are satisfied. MocPlugin returns null until that happens. The plugin reports one
 * fixed runtime type for every graph, adds a check for duplicate entry-point names to semantic
 * analysis, and attaches the library's path information to each graph.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;

namespace NationalInstruments.ExternalCode.Compiler
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("SharedLibrary.Moc", "http://www.ni.com/ExternalCode")]
    [PartMetadata("ExportIdentifier", "{B3C96045-9F33-40DB-81F1-2E2B77515E3D}")]
    [BindOnTargeted]
    class SharedLibraryCompilerServiceInitialization : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            // Creating the service through the host lets composition satisfy its imports, which
            // triggers OnImportsSatisfied and builds the plugin.
            return Host.CreateInstance<SharedLibraryCompilerService>();
        }
    }
    class SharedLibraryCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        public SharedLibraryCompilerService()
        {
        }

        MocPlugin _mocPlugin;

        public void OnImportsSatisfied()
        {
            _mocPlugin = new SharedLibraryMocPlugin(Host, this);
        }

        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        protected override bool IsDependencyInitializationDeferralEnabled
        {
            get { return false; }
        }
    }
    class SharedLibraryMocPlugin : ExternalLibraryMocPlugin
    {
        internal SharedLibraryMocPlugin(ICompositionHost host, CompilerService compilerService) :
            base(host, compilerService)
        {
        }

        /// <summary>
        /// The symbol table is ignored, so every graph gets the same shared-library runtime type.
        /// </summary>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return SharedLibraryMocIdentifiers.SharedLibraryRuntimeType;
        }

        protected override IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
        {
            return new SharedLibrarySemanticAnalysisTransform().ToEnumerable();
        }

        protected override void SetLibraryDfirAttributes(
            ExternalLibraryDefinition libraryDefinition,
            DfirRoot graph)
        {
            // The base attributes are set first, and the shared-library information is then added
            // on top of them.
            base.SetLibraryDfirAttributes(libraryDefinition, graph);

            // The cast requires a SharedLibraryDefinition. A null path becomes an empty string,
            // which is not rooted, so ShouldLibraryBeCopiedOnDeploy ends up false.
            var attribute =
                new SharedLibraryInformation(
                    ((SharedLibraryDefinition) libraryDefinition).PlatformSpecificPathToLibrary ?? string.Empty);

            graph.SetSharedLibraryInformation(attribute);
        }        
    }
}
