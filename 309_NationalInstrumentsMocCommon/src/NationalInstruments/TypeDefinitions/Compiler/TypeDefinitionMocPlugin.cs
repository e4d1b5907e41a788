using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// This class is responsible for generating the source DFIR and the transform manager for a type
    /// definition.
    /// </summary>
    public abstract class TypeDefinitionMocPlugin : MocPlugin
    {
        private readonly ICompositionHost _host;
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Construct an instance of the <see cref="TypeDefinitionMocPlugin"/> class.
        /// </summary>
        /// <param name="host">A reference to the host application provider</param>
        /// <param name="compilerService">A reference to the instance of <see cref="CompilerService"/> that is requesting this <see cref="MocPlugin"/> instance.</param>
        protected TypeDefinitionMocPlugin(ICompositionHost host, CompilerService compilerService) : base(host, compilerService)
        {
            _host = host;
            // The scheduled activity manager is resolved once here and shared by every reflector
            // and transform manager this plugin creates.
            _scheduledActivityManager = _host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            Verifier.VerifyArgumentIsNotNull(creationArguments.BuildSpec, "BuildSpec");
            Verifier.VerifyArgumentIsNotNull(creationArguments.SourceModel, "SourceModel");

            var dfirRoot = DfirRoot.Create(creationArguments.CompileSpecification);
            dfirRoot.RuntimeType = GetRuntimeType(creationArguments.BuildSpec.CompilerSymbols);

            // The reflector is created before the prebuild transform runs because that transform
            // receives it along with the new root.
            var reflector = new TypeDefinitionMocReflector(creationArguments.SourceModel, creationArguments.ReflectionCancellationToken, _scheduledActivityManager, AdditionalErrorTexts, creationArguments.BuildSpecSource, creationArguments.CompileSpecification);
            
            creationArguments.PrebuildTransform(dfirRoot, reflector, this);  
            
            // This cast throws if the source model is not a TypeDefinition, so the plugin must
            // only be registered for type definition models.
            var typeDefinition = (TypeDefinition)creationArguments.SourceModel;

            DfirSourceModelUtilities.SetSourceModelIds(dfirRoot, typeDefinition);
            // The read lock keeps dependency model caches from changing while the type, its
            // validity, dependencies and default value are read, so they describe one consistent
            // snapshot.
            using (AcquireReadLockOnDependencies(typeDefinition))
            {
                dfirRoot.SetTypeDefinitionDfirRootType(typeDefinition.CreateType());
                dfirRoot.SetIsTypeDefinitionTypeValid(typeDefinition.IsValid);
                SetDependencies(typeDefinition, dfirRoot);

                // The unset sentinel means no default value; in that case no default is written to
                // the root.
                if (typeDefinition.DefaultValue != DataValueSerializer.UnsetValue)
                {
                    dfirRoot.SetTypeDefinitionDefaultValue(typeDefinition.DefaultValue);
                }

                SetInitialMessagesForDefinition(typeDefinition, dfirRoot);
            }

            // Marking the build category changed makes any messages set above visible to error
            // reporting.
            dfirRoot.MarkErrorCategoryChanged(BuiltInMessageCategory.DfirBuild);

            return GenerateMocTransformManagerCore(creationArguments.CompileSpecification, dfirRoot);
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification compileSpecification, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

            return GenerateMocTransformManagerCore(compileSpecification, sourceDfir);
        }

        private MocTransformManager GenerateMocTransformManagerCore(CompileSpecification compileSpecification, DfirRoot sourceDfir)
        {
            Verifier.VerifyArgumentIsNotNull(sourceDfir, nameof(sourceDfir));
            Verifier.VerifyArgumentIsNotNull(compileSpecification.BuildSpec, "BuildSpec");

            // Error reflection is appended after any derived-class transforms, so those
            // transforms' messages are reflected in semantic analysis.
            var semanticAnalysisTransforms = GetAdditionalSemanticAnalysisTransforms().ToList();
            ReflectErrorsTransform.AddErrorReflection(semanticAnalysisTransforms, CompilePhase.SemanticAnalysis);

            var toTargetDfirTransforms = GetAdditionalToTargetDfirTransforms().ToList();

            return new StandardMocTransformManager(compileSpecification, sourceDfir, semanticAnalysisTransforms, toTargetDfirTransforms, _scheduledActivityManager);
        }

        /// <summary>
        /// Retrieves a list of transforms invoked during the semantic analysis phase of compilation.
        /// </summary>
        /// <returns>An enumerable containing <see cref="IDfirTransformBase"/>'s.</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalSemanticAnalysisTransforms()
        {
            return Enumerable.Empty<IDfirTransform>();
        }

        /// <summary>
        /// Retrieves a list of transforms invoked when converting to target DFIR.
        /// </summary>
        /// <returns>An enumerable of all target DFIR transforms.</returns>
        protected virtual IEnumerable<IDfirTransformBase> GetAdditionalToTargetDfirTransforms()
        {
            return Enumerable.Empty<IDfirTransformBase>();
        }

        /// <summary>
        /// Retrieves the expected runtime type for the specified compiler symbol table.
        /// </summary>
        /// <param name="symbolTable">The symbol table.</param>
        /// <returns>
        /// A <see cref="DfirRootRuntimeType"/> specifying the runtime type.
        /// </returns>
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            return DfirRootRuntimeType.TypeType;
        }

        /// <summary>
        /// Acquires a read lock on the model caches of the definition's dependencies.
        /// </summary>
        /// <param name="definition">The definition to lock.</param>
        /// <returns>A disposable object that unlocks the lock when disposed.</returns>
        protected IDisposable AcquireReadLockOnDependencies(Definition definition)
        {

            // Dependencies whose target export is not a BasicCacheService, or has no cache, are
            // skipped and are not locked.
            return new SourceModelHierarchyLockingManager(
                    definition
                        .AllDependencies
                        .OfType<Dependency>()
                        .Select(dependency => (dependency.SelectedDependencyTargetExport as BasicCacheService)?.BasicModelCache)
                        .Where(cache => cache is not null));
        }

        /// <summary>
        /// Sets the DFIR dependencies of the type definition on the DFIR root.
        /// </summary>
        /// <param name="typeDefinition">The type definition.</param>
        /// <param name="dfirRoot">The dfirRoot.</param>
        public virtual void SetDependencies(TypeDefinition typeDefinition, DfirRoot dfirRoot)
        {
            var codeDeps = new List<DfirDependency>();
            var type = dfirRoot.GetTypeDefinitionDfirRootType();
            // Code dependencies carrying semantic revision ids are only recorded when the
            // definition itself is a typedef; otherwise only the type's own dependencies are
            // added.
            bool thisIsATypedef = type.IsTypedef();

            var deps = type.GetDfirDependenciesForType(typeDefinition, dfirRoot, true, (dependency, dfirDependency) =>
                    {
                        // Create SemanticRevisionIds for type def / typedef dependencies. This is how we make sure that 
                        // typedef changes invalidate other LVTD files that depend on that typedef.
                        if (thisIsATypedef)
                        {
                            // The Dependency and/or the Definition for this dependency will be null if the dependency doesn't resolve
                            // But if the dependency was pulled out of the type we should always be able to get a reference to the envoy.
                            var semanticRevisionId = SemanticRevisionId.Invalid;
                            CompileSpecification deploymentSpecification = null;
                            var depEnvoy = dependency?.SelectedTargetEnvoy;
                            // An unresolved dependency has no envoy, so the dependee's qualified
                            // name is resolved through the project instead, taking the first
                            // match.
                            if (dependency is null)
                            {
                                var depEnvoys = typeDefinition.ReferencingEnvoy.Project
                                    .Resolve(dfirDependency.DependeeName.QualifiedName, new ResolveOptions(AutoResolveModes.NonAuthoritySpecificInformationOnly));
                                depEnvoy = depEnvoys.FirstOrDefault();
                            }
                            // When nothing resolves, the code dependency keeps an invalid revision
                            // id and no deployment specification.
                            if (depEnvoy != null)
                            {
                                var compilerService = depEnvoy.QueryService<CompilerService>().First();
                                semanticRevisionId = compilerService.GetCurrentSemanticRevisionId(dfirDependency.DependeeName);
                                deploymentSpecification = compilerService.DefaultCompileSpecification;
                            }

                            var codeDep = new CodeDependency(dfirDependency.DependeeName, semanticRevisionId, deploymentSpecification);
                            codeDeps.Add(codeDep);
                        }
                    });

            // Code dependencies are listed ahead of the type-derived dependencies.
            dfirRoot.AddDependencies(dfirRoot, codeDeps.Concat(deps));
        }

        /// <summary>
        /// Adds messages from the source model to the DFIR root.
        /// </summary>
        /// <param name="typeDefinition">The type definition.</param>
        /// <param name="dfirRoot">The dfirRoot.</param>
        protected virtual void SetInitialMessagesForDefinition(TypeDefinition typeDefinition, DfirRoot dfirRoot)
        {
            
        }
    }
}
