/*
 * Builds the DFIR for an external file and the transform manager that processes it.
 * GenerateMocTransformManagerAndSourceDfir creates a root that invokes nothing, sets its runtime
 * type and source-model id, and runs the prebuild step with an ExternalFileMocReflector. When the
 * external-file compile toggle is on, it also stores the file's relative path on the root for
 * ExternalFileCompileHandler to read. The root then goes to GenerateMocTransformManager, whose
 * only transform reflects errors at semantic analysis.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Moc Plugin for External File compilation.
    /// </summary>
    public sealed class ExternalFileMocPlugin : MocPlugin
    {
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <inheritdoc/>
        public ExternalFileMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }


        /// <inheritdoc/>
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // No code-generating transforms are added; an empty root needs only its errors
            // reflected.
            var symbolTransformations = new List<IDfirTransformBase>();    

            // Reflect any errors
            ReflectErrorsTransform.AddErrorReflection(symbolTransformations, CompilePhase.SemanticAnalysis);

            // The second transform list is empty, so error reflection is the only work the manager
            // does.
            return new StandardMocTransformManager(compileSpecification, sourceDfir, symbolTransformations, new IDfirTransformBase[]{}, _scheduledActivityManager);
        }


        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // A null source model fails here, before both the reflector and the cast below use it.
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "creationArguments.SourceModel");

            // Create a dfir root that invokes nothing.
            var dfirRoot = DfirRoot.Create(creationArguments.CompileSpecification);
            // GetRuntimeType ignores the symbol table; the result depends only on the compile
            // toggle.
            dfirRoot.RuntimeType = GetRuntimeType(dfirRoot.BuildSpec.CompilerSymbols);
            // The root's own name, converted to an extended qualified name, serves as its
            // source-model id.
            dfirRoot.SetSourceModelIds(dfirRoot.Name.CreateExtendedQualifiedName());

            // Run reflectors
            var mocReflector = new ExternalFileMocReflector((SourceModel.IReflectableModel)creationArguments.SourceModel, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
            // The prebuild step runs before the path attribute is set.
            creationArguments.PrebuildTransform(dfirRoot, mocReflector, this);

            // This is the same toggle GetRuntimeType reads, so the path is stored exactly when the
            // root's type is ExternalFileType.
            if (NationalInstruments.Restricted.FeatureToggles.CompilerFeatureToggles.IsExternalFileCompileEnabled)            
            {
                // A direct cast: a source model of any other type throws here instead of being
                // skipped.
                var externalFile = (NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType)creationArguments.SourceModel;
                SetExternalFileDfirAttributes(externalFile, dfirRoot);
            }

            return GenerateMocTransformManager(creationArguments.CompileSpecification, dfirRoot, creationArguments.CompileCancellationToken);
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            if (NationalInstruments.Restricted.FeatureToggles.CompilerFeatureToggles.IsExternalFileCompileEnabled)
                return DfirRootRuntimeType.ExternalFileType;

            // With the toggle off, external files get a runtime type that no compile handler in
            // this code claims.
            return DfirRootRuntimeType.NonCompilingType;
        }

        private void SetExternalFileDfirAttributes(NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType externalFile, DfirRoot dfirRoot)
        {
            // The storage path the file's reference keeps (relative to the project when it was made so); the external
            // file's own relative path when its envoy has no source file reference.
            var referencedFileService = externalFile.ReferencingEnvoy.GetReferencedFileService();
            // The `as` cast yields null for any other referenced-file service. In that case, or
            // when RelativeStoragePath is null, the external file's own RelativePath is used.
            string relativePath = (referencedFileService as NationalInstruments.SourceModel.Envoys.SourceFileReferencedFileService)?.RelativeStoragePath
                ?? externalFile.RelativePath;
            // Stored as a named sparse attribute, which CompileCoreAsync reads back through
            // GetPathRelativeToComponentRoot.
            dfirRoot.SetPathRelativeToComponentRoot(relativePath);
        }

        /// <summary>
        /// Adds no reflection behaviour of its own; it exists so the reflector passed to the
        /// prebuild step has its own type that copies keep.
        /// </summary>
        private sealed class ExternalFileMocReflector : MocReflector
        {
            /// <inheritdoc/>
            public ExternalFileMocReflector(SourceModel.IReflectableModel reflectableModel, ReflectionCancellationToken reflectionCancellationToken, IScheduledActivityManager scheduledActivityManager, SourceModel.IMessageDescriptorTranslator additionalErrorTexts, SourceModel.Envoys.Envoy buildSpecSource, CompileSpecification compileSpecification) :
                base(reflectableModel, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
            {
            }

            private ExternalFileMocReflector(ExternalFileMocReflector reflectorToCopy) : base(reflectorToCopy)
            {
            }

            /// <inheritdoc />
            protected internal override MocReflector CopyMocReflector()
            {
                // Copies through the private copy constructor, so a copied reflector is still an
                // ExternalFileMocReflector rather than a plain MocReflector.
                return new ExternalFileMocReflector(this);
            }
        }
    }
}
