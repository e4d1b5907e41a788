/*
 * Compiles a DFIR root for the Vireo target into a built package and a compile cache entry. A
 * compile signature is built from the connector pane first. For function roots that have a build
 * spec, the ordered transform pipeline from DefaultDfirTransforms is applied. If that fails, an
 * error cache entry is returned with a null signature. Otherwise an allocator pass and a code
 * generation pass fill a VI builder, which is serialized to VIA text with data item defaults and
 * enabled dependencies. Every other root gets an empty package. Both paths then add signature
 * dependencies, cache the package and return the entry with the signature.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.FeatureToggles;
using NationalInstruments.LabVIEW.VireoTarget.Compiler.DfirTransforms;
using NationalInstruments.Vireo.Compiler.Transforms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Handler that the factory creates for the Vireo target. Its base supplies the Compiler and
    /// the ScheduledActivityManager used to schedule transforms.
    /// </summary>
    public class VireoVICompileHandler : TargetCompileHandler
    {
        public VireoVICompileHandler(VireoTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
            : base(parent, scheduledActivityManager)
        {
        }

        public override Boolean CanHandleThis(DfirRootRuntimeType runtimeType)
        {
            // Accepts function, type and shared library roots. Only function roots with a build
            // spec get code generated in CompileCoreAsync; the others receive an empty package.
            return runtimeType == DfirRootRuntimeType.FunctionType
                || runtimeType == DfirRootRuntimeType.TypeType
                || runtimeType == SharedLibraryMocIdentifiers.SharedLibraryRuntimeType;
        }

        public override Boolean IsDefaultBuildSpecEager()
        {
            return true;
        }

        public override async Task<Tuple<CompileCacheEntry, CompileSignature>> CompileCoreAsync(CompileSpecification specAndQName, DfirRoot targetDfir, CompileCancellationToken cancellationToken, ProgressToken progressToken, CompileThreadState compileThreadState)
        {
            // Built before any transform runs and returned only on success; the error path returns
            // null in its place.
            var topSignature = new CompileSignature(targetDfir.Name,
                GenerateParameters(targetDfir),
                DeclaringTypeHelper.GetDeclaringType(targetDfir),
                targetDfir.Reentrancy,
                false, // isYielding
                false, // isFunctional
                ThreadAffinity.Standard,
                false, // shouldAlwaysInline
                false, // mayWantToInline
                ExecutionPriority.Normal,
                System.Runtime.InteropServices.CallingConvention.StdCall);

            var buildSpec = specAndQName.BuildSpec;
            IBuiltPackage builtPackage;
            BuiltPackageToken builtPackageToken;
            // Type roots, shared library roots and any compile without a build spec skip code
            // generation and fall to the empty package below.
            if (buildSpec != null && targetDfir.RuntimeType == DfirRootRuntimeType.FunctionType)
            {
                var successfulTransform = await ApplyTransformsAsync(targetDfir, buildSpec, cancellationToken, progressToken);
                // Both a broken root and a pipeline aborted by errors land here. Their errors are
                // reflected into an error cache entry rather than thrown.
                if (!successfulTransform)
                {
                    var errorCacheEntry = await ReflectErrorsAndCreateErrorCacheEntryAsync(targetDfir, cancellationToken, progressToken, compileThreadState);
                    return new Tuple<CompileCacheEntry, CompileSignature>(errorCacheEntry, null);
                }

                // The allocator pass must run first, because it creates the VI builder that the
                // code generation visitor then fills in.
                var allocatorVisitor = new AllocatorVisitor(targetDfir.Name.SourceName);
                targetDfir.AcceptVisitor(allocatorVisitor);

                var vireoBuilder = allocatorVisitor.VIBuilder;
                var executionVisitor = new ViaCodeGenVisitorExt() {VIBuilder = vireoBuilder};
                targetDfir.AcceptVisitor(executionVisitor);
                vireoBuilder.RootClump.FireCount = 1;

                // A root without a front panel provider yields a null panel, which is passed on to
                // the package as is.
                var frontPanel = RuntimeFrontPanelCompileHelper.GetRuntimeFrontPanelProvider(targetDfir)?.RuntimeFrontPanel;

                // The indexer is used rather than Add, so when two data items share a compiled
                // name, the later default value overwrites the earlier one.
                Dictionary<string, object> databindings = new Dictionary<string, object>(targetDfir.DataItems.Count);

                foreach (var dataItem in targetDfir.DataItems)
                {
                    databindings[dataItem.CompiledName] = dataItem.DefaultValue;
                }

                var moduleBuilder = new ModuleBuilder(vireoBuilder);

                // Only enabled dependencies are kept and repeated compile specifications are
                // dropped. The rest are ordered by name in descending order; for example, names A,
                // C, B become C, B, A.
                var dependencies = DependencyStatusUtilities.EvaluateStatusOfDependencies(targetDfir)
                    .Where(dep => dep.DependencyStatus == DependencyStatus.Enabled)
                    .Select(dep => dep.CompileSpecification)
                    .Distinct()
                    .OrderByDescending(saqn => saqn.Name);

                builtPackage = BuildPackage(moduleBuilder, frontPanel, specAndQName,
                    databindings,
                    dependencies);
            }
            else
            {
                // Roots without generated code still get a package, so a package token and a cache
                // entry exist. The package has no panel, empty VIA text, no data items and no
                // dependencies.
                builtPackage = new VireoBuiltPackage(frontPanel: null, via: String.Empty, viaClosingText: String.Empty, identity: specAndQName, targetIdentity: Compiler.TargetName, dataItems: new Dictionary<string, Object>(), dependencies: Enumerable.Empty<CompileSpecification>());
            }

            // Runs for both branches. Each compile invalidation dependency whose dependee has a
            // signature gains a signature dependency; a null signature is skipped. ToList takes a
            // snapshot first, because AddDependency writes to the root's dependencies while the
            // loop runs.
            foreach (var dependency in targetDfir.Dependencies.OfType<CompileInvalidationDfirDependency>().ToList())
            {
                var signature = await Compiler.GetCompileSignatureAsync(dependency.DependeeName, cancellationToken, progressToken, compileThreadState);
                if (signature != null)
                {
                    targetDfir.AddDependency(targetDfir, new CompileSignatureDependency(dependency.DependeeName, signature));
                }
            }

            // The package is cached before the entry is created, because the cache entry refers to
            // the token returned here.
            builtPackageToken = Compiler.AddToBuiltPackagesCache(builtPackage);

            var cacheEntry = await Compiler.CreateStandardCompileCacheEntryFromDfirRootAsync(CompileState.Complete, targetDfir, builtPackageToken, compileThreadState);
            return new Tuple<CompileCacheEntry, CompileSignature>(cacheEntry, topSignature);
        }

        /// <summary>
        /// Lazily yielded pipeline consumed by ApplyTransformsAsync. Between the start and end
        /// transforms, most steps are followed by a semantic analysis pass named after them, and a
        /// few analysis passes stand alone. Steps after the end transform run without such passes.
        /// Feature toggles are read each time the sequence is enumerated. The method is virtual so
        /// that a subclass can supply a different pipeline; buildSpec and progressToken are unused
        /// here.
        /// </summary>
        protected virtual IEnumerable<IDfirTransformBase> DefaultDfirTransforms(BuildSpec buildSpec, ProgressToken progressToken)
        {
            // The cast means Compiler must be a VireoTargetCompiler, or enumeration throws at this
            // first step.
            yield return new TransformSemanticAnalysisStartTransform(Compiler, ((VireoTargetCompiler)Compiler).Host);
            yield return new DisableStructureDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(DisableStructureDecomposition));

            yield return new PolymorphicDecomposer();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(PolymorphicDecomposer));

            // First coercion pass: inserts explicit coercions and takes array size coercion into
            // account.
            yield return CoercionNodeDecomposition.CreateForExplicitCoercionInsertion(Compiler, considerArraySizeCoercion: true);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeDecomposition));

            yield return new TransformSemanticAnalysisPerformingTransform(false, "Plugin Node Decomposition");
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(NativeMethodCallPreambleDfirTransform));

            yield return new ComplexAbsoluteValueTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ComplexAbsoluteValueTransform));

            yield return new PolymorphicDecomposerDfirTransform(new TransformSemanticAnalysisPerformingTransform(false, nameof(PolymorphicDecomposerDfirTransform)));

            yield return new WebConfigurableDataTypeConversionInserterTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, "WebConfigurableDataTypeConversionInserterTransform");

            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundDecomposition));
            yield return new UnwiredShiftRegistersForLoopTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(UnwiredShiftRegistersForLoopTransform));

            yield return new ForLoopWireNTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ForLoopWireNTransform));

            yield return new ForLoopHandleZeroNTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ForLoopHandleZeroNTransform));

            yield return new LoopConditionInfiniteModeTransform();
            // Feedback node decomposition and its analysis pass are added only while the toggle is
            // on.
            if (VireoTargetFeatureToggles.IsFeedbackNodeEnabled)
            {
                yield return new FeedbackNodeDecomposition();
                yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(FeedbackNodeDecomposition));
            }
            yield return new PropertyNodeModeDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(PropertyNodeModeDecomposition));
            yield return new WireInstanceOutAroundReadPropertyNodeTransform<PropertyNode>();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(WireInstanceOutAroundReadPropertyNodeTransform<PropertyNode>));

            yield return new CompoundArithmeticSimplificationDfirTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CompoundArithmeticSimplificationDfirTransform));

            yield return new SquareSimplificationTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(SquareSimplificationTransform));

            // Second coercion pass, created with false and true. The pass after the end transform
            // uses false and false.
            yield return CoercionNodeDecomposition.CreateForCoercionDecomposition(Compiler, false, true);
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeDecomposition));

            yield return new CoercionNodeSimplification();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(CoercionNodeSimplification));

            yield return new ComplexFixedPointSimplificationDfirTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(ComplexFixedPointSimplificationDfirTransform));

            yield return new FixedPointIntegerConversionWordLengthReductionModeTransform();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(FixedPointIntegerConversionWordLengthReductionModeTransform));

            // Splits array index nodes that have more than one chunk and removes each original
            // afterward; single-chunk nodes are left as they are.
            yield return new GrowableArrayIndexDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(GrowableArrayIndexDecomposition));

            yield return new GrowableReplaceArraySubsetDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(GrowableReplaceArraySubsetDecomposition));

            yield return new GrowableInsertIntoArrayDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(GrowableInsertIntoArrayDecomposition));

            yield return new UnwiredStackedStructureTunnelDecomposition();
            yield return new TransformSemanticAnalysisPerformingTransform(false, nameof(UnwiredStackedStructureTunnelDecomposition));

            yield return new TransformSemanticAnalysisEndTransform();

            // Allow implicit coercion nodes to remain during codegen, if possible.
            yield return CoercionNodeDecomposition.CreateForCoercionDecomposition(Compiler, false, false);
            yield return new CoercionNodeForJSTypesDecomposition();

            // The error handling wrapper and the case structure wrapping that follows it are added
            // together, and only when the toggle is on.
            if (VireoTargetFeatureToggles.IsUnhandledErrorPrintingEnabled)
            {
                yield return new Transforms.AutomaticErrorHandlingDecomposition(((VireoTargetCompiler)Compiler).IsInByReferenceComponentDelegate);
                yield return new WrapAutomaticErorrHandlerNodeInCaseStructureDecomposition();
            }

            // Clumping comes after every decomposition in the list, so it works on the graph those
            // steps leave behind.
            yield return new ClumperTransform(new ViaSetNodeClumpStartVisitor());

            yield return new EventDataNodeForWebVITransform();
        }

        public override CompileSignature PredictCompileSignatureCore(DfirRoot targetDfir, CompileSignature previousSignature)
        {
            // Makes no prediction: returns null whatever the previous signature is.
            return null;
        }

        private IEnumerable<CompileSignatureParameter> GenerateParameters(DfirRoot dfirRoot)
        {
            // Capacity is sized to all data items, but only those on the connector pane become
            // parameters, ordered by direction and then by call index.
            var parameters = new List<CompileSignatureParameter>(dfirRoot.DataItems.Count);
            //order the parameters by callIndex
            foreach (var dataItem in dfirRoot.DataItems.Where(p => p.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None).OrderByDirectionThenByCallIndex())
            {
                var parameter = dataItem.ConvertToParameter();
                parameters.Add(parameter);
            }
            return parameters;
        }

        private async Task<Boolean> ApplyTransformsAsync(DfirRoot dfirRoot, BuildSpec buildSpec, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            var success = true;

            // A root that is already broken is reported as a failure without running any
            // transform.
            if (DfirMessageHelper.CalculateIsBroken(dfirRoot))
            {
                return false;
            }

            try
            {
                // The whole pipeline runs on this one root through the scheduler. An abort due to
                // errors becomes a false result; other exception types propagate to the caller.
                await DfirTransformSchedulerHelper.ApplyTransformsAsync(
                    new[] { dfirRoot },
                    DefaultDfirTransforms(buildSpec,
                    progressToken),
                    cancellationToken,
                    progressToken,
                    ScheduledActivityManager);
            }
            catch (TargetCompileAbortedDueToErrorException)
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Collects the T nodes on this diagram first, then those on the diagrams of every nested
        /// structure at any depth. A structure that is itself a T is both added and searched.
        /// </summary>
        public IEnumerable<T> FindAllNodeInstances<T>(Diagram diagram)
        {
            var nodes = new List<T>();
            foreach (T node in diagram.Nodes.OfType<T>())
                nodes.Add(node);
            foreach (var structure in diagram.Nodes.OfType<Structure>())
                nodes.AddRange(FindAllNodeInstances<T>(structure));
            return nodes;
        }

        /// <summary>
        /// Concatenates the results from each of the structure's diagrams in order; a structure
        /// with no diagrams yields an empty list.
        /// </summary>
        public IEnumerable<T> FindAllNodeInstances<T>(Structure structure)
        {
            var nodes = new List<T>();
            foreach (var diagram in structure.Diagrams)
                nodes.AddRange(FindAllNodeInstances<T>(diagram));
            return nodes;
        }

        private VireoBuiltPackage BuildPackage(ModuleBuilder moduleBuilder, ICompiledPanel frontPanel, CompileSpecification specAndQName, Dictionary<string, object> dataItemDefaultValues, IEnumerable<CompileSpecification> dependencies)
        {
            // Serializes the module into a main VIA text and a closing text. Both are stored in
            // the package with the panel, identity, target name, defaults and dependencies.
            var writer = new ViaStreamBuilder(moduleBuilder);

            var contents = writer.GenerateContents();

            var closingContents = writer.GenerateClosingContents();

            return new VireoBuiltPackage(frontPanel: frontPanel, via: contents, viaClosingText: closingContents, identity: specAndQName, targetIdentity: Compiler.TargetName, dataItems: dataItemDefaultValues, dependencies: dependencies);
        }
    }
}
