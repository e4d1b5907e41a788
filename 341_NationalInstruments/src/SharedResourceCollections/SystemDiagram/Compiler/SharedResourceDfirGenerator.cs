using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Compiler;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.DfirBuilder;
using NationalInstruments.SystemModel.Envoys;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A dfir generator that can build a <see cref="Dfir.DfirRoot"/> for a process within a <see cref="SharedResourceCollection"/>.
    /// </summary>
    internal class SharedResourceDfirGenerator : IDfirGenerator
    {
        /// <summary>
        /// Passed to each RootProcessDfirBuilder this generator creates.
        /// </summary>
        private readonly IDfirBuilderRegistry _dfirBuilderRegistry;
        /// <summary>
        /// Info severity, so a resource being renamed is reported without being treated as a build
        /// error.
        /// </summary>
        private static readonly DfirMessage RenameInProgressMessage = new DfirMessage(MessageSeverity.Info,
            BuiltInMessageCategory.DfirBuild, SourceModel.SharedResourceCollectionErrorMessage.ResourceRenameInProgress);

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="registry">The DFIR builder registry used to build the Dfir.</param>
        public SharedResourceDfirGenerator(IDfirBuilderRegistry registry)
        {
            _dfirBuilderRegistry = registry;
        }

        /// <inheritdoc />
        public void Generate(DfirRoot dfirRoot,
                             ICompilableModel sourceModel,
                             BuildSpec buildSpec,
                             CompileCancellationToken cancellationToken)
        {
            // The source model is expected to be both Content and IProcess; any other model fails
            // at these casts.
            var content = (Content)sourceModel;
            var process = (IProcess) sourceModel;

            // Source model ids are set before anything else so that even a graph left empty during
            // a rename can be traced to the process.
            Initialize(dfirRoot, process);

            // While a rename is in progress the graph is left unbuilt; the rename-in-progress
            // message explains why.
            bool isRenameInProgress = IsRenameInProgress(sourceModel, process);

            if (isRenameInProgress)
            {
                AddRenameInProgressMessage(dfirRoot);
            }

            RootProcessDfirBuilder builder = CreateDfirBuilder(sourceModel);

            // The typedef dependencies must be added before Build, and the parent dependency after
            // it, as the last step.
            if (builder.IsOwningTargetValid && !isRenameInProgress && content.Definition.ReferencingEnvoy.IsSupportedUnderScope())
            {
                AddTypedefDependencyForResource(process, dfirRoot, cancellationToken);

                builder.Build(dfirRoot);

                AddSharedResourceCollectionDependency(process, dfirRoot);
            }
        }

        /// <summary>
        /// Initialize this instance with the specified SystemDiagram Dfir root and SourceModel system
        /// model.
        /// </summary>
        private static void Initialize(DfirRoot dfirRoot, IProcess process)
        {
            // The id is the graph's name extended by the process identifier, and both the root and
            // its block diagram get it.
            ExtendedQualifiedName name = dfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(process.Identifier);

            dfirRoot.SetSourceModelIds(name);
            dfirRoot.BlockDiagram.SetSourceModelIds(name);
        }

        /// <summary>
        /// Returns true if this process is going through a rename operation.
        /// </summary>
        private static bool IsRenameInProgress(ICompilableModel sourceModel, IProcess process)
        {
            // A rename is in progress while the model reference's last name segment still differs
            // from the process alias.
            return sourceModel.ModelReference.Name.Last != process.AliasName;
        }
        
        private RootProcessDfirBuilder CreateDfirBuilder(ICompilableModel sourceModel)
        {
            var trueTargetScope = sourceModel.ModelReference.GetOwningTrueTargetScope();
            // A mirrored scope stands in for the true target scope when there is one, so the root
            // process comes from the matching envoy.
            var matchingProcessEnvoy = ((IQualifiedScopeService) trueTargetScope.MirroredScope ?? trueTargetScope).Envoy;
            IProcess rootProcess = (IProcess)matchingProcessEnvoy.GetAssociatedContent();

            return new RootProcessDfirBuilder((IProcess) sourceModel, rootProcess, _dfirBuilderRegistry);
        }

        private static void AddTypedefDependencyForResource(IProcess process, DfirRoot resourceDfirRoot, CompileCancellationToken cancellationToken)
        {
            // Each type-definition dependency is matched by qualified name to one of the
            // resource's top-level type definitions; when none matches, the match is null.
            IEnumerable<TypeDefinitionDependency> allTypeDefDependencies = process.AllDependencies.OfType<TypeDefinitionDependency>();

            // Want to get all type defs of particular resource.
            process.TryGetValue(NationalInstruments.SystemModel.Symbols.DataType, out ValriTor dataType);
            IList<ValriTor> allTypeDefinitions = dataType.FindAllTopLevelTypeDefinitions().ToList();

            List<DfirDependency> codeDependencies = new List<DfirDependency>();
            foreach (var dependency in allTypeDefDependencies)
            {
                // Cancellation is checked once per dependency, so a cancelled compile stops
                // between dependencies.
                cancellationToken.ThrowIfCanceled();
                var matchingTypeDef = allTypeDefinitions.FirstOrDefault(x => x.GetTypeDefinitionQualifiedName() == dependency.Target);
                var dependencySignature = DfirSourceModelUtilities.GetSignatureFromQualifiedDependency(dependency, matchingTypeDef);
                var dfirDependency = DfirSourceModelUtilities.CreateDfirDependencyFromQualifiedDependency(dependency, dependencySignature, resourceDfirRoot.BuildSpec);

                codeDependencies.Add(dfirDependency);

                // The Process Connection Terminal references the existence of its DataType
                codeDependencies.Add(new RunnableExistenceDependency(dfirDependency.DependeeName));

                // May add a third dependency, but only when the initial value is the default and
                // its type is this typedef.
                AddCodeDependency(process, dependency, dependencySignature, dfirDependency, codeDependencies);
            }

            // All the dependencies are added in one call after the loop, so a cancellation inside
            // the loop adds none of them.
            resourceDfirRoot.AddDependencies(resourceDfirRoot, codeDependencies);
        }

        private static void AddCodeDependency(IProcess process, TypeDefinitionDependency dependency, ValriTor signature, DfirDependency dfirDependency, List<DfirDependency> codeDependencies)
        {
            if (ResourceUsesTypedefForInitialValue(process, signature))
            {
                SemanticRevisionId id;
                CompileSpecification compileSpecification = null;

                if (dependency.SelectedTargetEnvoy != null)
                {
                    var compilerService = dependency.SelectedTargetEnvoy.QueryService<CompilerService>().First();
                    id = compilerService.GetCurrentSemanticRevisionId(dfirDependency.DependeeName);
                    compileSpecification = compilerService.DefaultCompileSpecification;
                }
                else
                {
                    // With no selected target there is no compiler service to ask, so the code
                    // dependency gets an invalid revision and a null compile specification.
                    id = SemanticRevisionId.Invalid;
                }

                var codeDependency = new CodeDependency(dfirDependency.DependeeName, id, compileSpecification);
                codeDependencies.Add(codeDependency);
            }
        }

        private static bool ResourceUsesTypedefForInitialValue(IProcess process, ValriTor typedefDataType)
        {
            // Both conditions must hold: the resource uses the default initial value, and that
            // value's type is this typedef.
            return ResourceHasDefaultInitialValue(process) && ResourceInitialValueTypeIsTypedef(process, typedefDataType);
        }


        private static bool ResourceInitialValueTypeIsTypedef(IProcess process, ValriTor typedefDataType)
        {
            // The cast assumes the process is the concrete Process type.
            return typedefDataType == ((Process)process).GetOwnedDataType(Symbols.InitialValue);
        }

        private static bool ResourceHasDefaultInitialValue(IProcess process)
        {
            // If the flag is absent, TryGetValue leaves useDefault false, so the resource counts
            // as not using the default.
            process.TryGetValue(SharedResourceSymbols.UseInitialValueDefault, out bool useDefault);
            return useDefault;
        }

        private void AddSharedResourceCollectionDependency(IProcess process, DfirRoot resourceDfirRoot)
        {
            var processDefinitionName = ((Element)process).Definition.ReferencingEnvoy.GetCompilableDefinitionName();

            // Similar to a ProcessPassthroughDfirBuilder, the object of the parent (the resource collection dfir dependency) is to make an
            // "always succeed" dependency for the child. This means that there never needs to be an automatically created
            // dependency for any of the children because the parent and the children are now disconnected. The parent
            // is no longer a pass through and solely exists to say "everything needed for me is there" when the children
            // (resouces) are getting built.
            BuildSpec childBuildSpec = SemanticRevisionIdHelper.GetDefaultBuildSpec(resourceDfirRoot).CreateChildBuildSpec(processDefinitionName);
            // The dependency names the resource's own definition under a child build spec of the
            // default build spec.
            var alwaysSucceedChildDependency = new ExistenceDependency(
                DfirDependencyName.CreateFromCompilableDefinitionName(processDefinitionName,childBuildSpec));
            
            // Don't need to create a BatchTransaction because this is a unique dependency that never
            // should exist already. It just needs to be the only dependency that exists on this resource
            // or compilation of these resources will result in a cyclical dependency.
            resourceDfirRoot.AddDependency(resourceDfirRoot, alwaysSucceedChildDependency);
        }
        
        /// <summary>
        /// The message is shared and static, so every renaming resource reports the same instance.
        /// </summary>
        private void AddRenameInProgressMessage(DfirRoot dfirRoot)
        {
            DfirMessageHelper.SetDfirMessage(dfirRoot, RenameInProgressMessage);
        }
    }
}
