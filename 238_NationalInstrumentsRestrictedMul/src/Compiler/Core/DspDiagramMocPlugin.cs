/*
 * Builds the compiler pipeline for a DSP diagram: the plugin turns a DspDiagramModel into a DFIR
 * graph, attaches a DspDiagramCompileInfo to it, and picks ordered lists of semantic and target
 * transforms that a StandardMocTransformManager runs. The compile mode held in that compile info
 * decides the lists. Behavioral mode gets the behavioral simulation lists, and cycle-accurate mode
 * gets the HLS/FPGA lists. GenerateDfir must run before the private GenerateMocTransformManager,
 * because the latter reads back the compile info that GenerateDfir stored on the root. The nested
 * wrapper adapts a host or HLS ISemanticAnalysisTargetInfo, overriding a few target limits and
 * swapping in an optional syntax checker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.DataTypes;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.Fpga.Compiler.Hls;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Simulation;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using SemanticAnalysisTransform = NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms.SemanticAnalysisTransform;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    /// <summary>
    /// Represents the MOC plugin.
    /// </summary>
    public class DspDiagramMocPlugin : MocPlugin
    {
        /// <summary>
        /// Kept so later steps can reach composition exports; the cycle-accurate target list passes
        /// it to AddDspdTemplateSubVIs.
        /// </summary>
        private readonly ICompositionHost _host;
        /// <summary>
        /// Resolved once from the host in the constructor and passed to every
        /// DspDiagramMocReflector created during DFIR generation.
        /// </summary>
        private readonly IScheduledActivityManager _scheduledActivityManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DspDiagramMocPlugin"/> class.
        /// </summary>
        /// <param name="host">The MEF CompositionHost.</param>
        /// <param name="compilerService">The compiler service.</param>
        public DspDiagramMocPlugin(ICompositionHost host, CompilerService compilerService)
            : base(host, compilerService)
        {
            _host = host;
            _scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        }

        /// <summary>
        /// Gets or sets the dfir name.
        /// </summary>
        public QualifiedName DfirName { get; set; }

        /// <inheritdoc />
        public override bool HasAnyDirtyingTransaction(TransactionPurpose purpose, IEnumerable<TransactionItem> transactions)
        {
            // Materialized once because the sequence is read twice, first by the parse check and
            // then by the semantic filter.
            var transactionItems = transactions.ToArray();

            // If any transactions are found on the parse path, do not rebuild.
            if (IsParseTransaction(transactionItems))
            {
                return false;
            }

            // True only when at least one transaction has the Semantic hint and is not a non-user
            // resolve. For example, a Semantic transaction with a non-User purpose that targets a
            // terminal of a MethodCall is ignored, while the same transaction with User purpose
            // triggers a rebuild.
            return transactionItems.Where(
                transaction => transaction.Hints.Has(TransactionHints.Semantic) &&
                               !IsNonUserResolve(purpose, transaction.TargetElement)).Any();
        }

        /// <summary>
        /// Returns true only for non-User purposes whose target is a MethodCall, or is a
        /// NodeTerminal owned by a MethodCall or owned by nothing; every other target returns
        /// false.
        /// </summary>
        private static bool IsNonUserResolve(TransactionPurpose purpose, object targetElement)
        {
            if (purpose == TransactionPurpose.User)
            {
                return false;
            }

            if (IsMethodCall(targetElement))
            {
                return true;
            }

            var nodeTerminal = targetElement as NodeTerminal;

            if (nodeTerminal == null)
            {
                return false;
            }
            // A terminal with a null owner is treated the same as one on a method call, so it
            // never counts as dirtying for non-user purposes.
            return IsMethodCall(nodeTerminal.Owner) || nodeTerminal.Owner == null;
        }

        private static bool IsMethodCall(object targetElement)
        {
            return targetElement is NationalInstruments.SourceModel.MethodCall;
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManagerAndSourceDfir(DfirCreationArguments creationArguments)
        {
            // Any source model that is not a DspDiagramModel, including null, falls to the else
            // branch and throws.
            var dspModel = creationArguments.SourceModel as DspDiagramModel;
            if (dspModel != null)
            {
                var root = GenerateDfir(creationArguments, dspModel);
                // When DfirName is set, the root is renamed with the compilable definition name
                // built from the model's referencing envoy, not with DfirName itself.
                if (!DfirName.IsEmpty)
                {
                    root.Name = dspModel.ReferencingEnvoy.CreateExtendedQualifiedName().CreateCompilableDefinitionName();
                }

                // Passes the freshly built root to the private overload, which depends on the
                // compile info that GenerateDfir attached to it.
                return GenerateMocTransformManager(creationArguments.CompileSpecification, dspModel, root);
            }
            else
            {
                throw new DspDiagramCompilerException("Attempted to compile a null model.");
            }
        }

        /// <summary>
        /// Generates the DFIR.
        /// </summary>
        /// <param name="creationArguments">The creation arguments.</param>
        /// <param name="dspModel">The dsp model.</param>
        /// <returns>The generated DFIR.</returns>
        public DfirRoot GenerateDfir(DfirCreationArguments creationArguments, DspDiagramModel dspModel)
        {
            // Runs the model's AnalysisStart on the thread that owns the model's dispatcher before
            // any DFIR is built from it.
            GeneralUtilities.InvokeOnOwningThread(dspModel.Host.Dispatcher, () => dspModel.AnalysisStart(), PlatformDispatcherPriority.Normal);
            // The builder later calls this back with itself and the root it is building. The
            // reflector is created inside the callback because it needs the builder's Map, which
            // exists only once the builder does.
            Action<VIDfirBuilder, DfirRoot> prebuildAction = (dfirBuilder, root) =>
            {
                var dspReflector = new DspDiagramMocReflector(
                    dspModel,
                    creationArguments.ReflectionCancellationToken,
                    _scheduledActivityManager,
                    AdditionalErrorTexts,
                    dfirBuilder.Map,
                    creationArguments.BuildSpecSource,
                    creationArguments.CompileSpecification);

                creationArguments.PrebuildTransform(root, dspReflector, this);
            };

            // The compile cancellation token goes to the builder. The reflection cancellation
            // token goes only to the reflector.
            var dspDfirBuilder = new DspDiagramDfirBuilder(creationArguments.CompileCancellationToken, prebuildAction);

            dspDfirBuilder.VisitDspDiagramModel(dspModel);
            var dfirRoot = dspDfirBuilder.GraphRoot;
            // Verifies that visiting the model produced a graph root before compile info is
            // attached to it.
            Verifier.VerifyValueIsNotNull(dfirRoot, "dfirRoot");

            // Takes the first FPGA target information service the target envoy inherits. If there
            // is none, the device characteristics come from Create7975Device instead.
            var fpgaTargetInformationService = dspModel.ReferencingEnvoy.TargetEnvoy.QueryInheritedService<IFpgaTargetInformationService>().FirstOrDefault();
            var deviceInfo = fpgaTargetInformationService != null ? fpgaTargetInformationService.TargetInformation.DeviceInfo : DeviceCharacteristics.Create7975Device();

            // The optimization level is read from the diagram attributes already on the new root,
            // so this must follow the visit that populated the graph.
            var dspCompileInfo = new DspDiagramCompileInfo(
                dspModel,
                creationArguments.BuildSpec,
                deviceInfo,
                creationArguments.BuildSpecSource,
                DspDiagramDfirUtilities.GetDiagramAttributes(dfirRoot).OptimizationLevel);

            // Stores the compile info on the root. GenerateMocTransformManager and the transforms
            // read it back from there.
            DspDiagramCompileInfoAttributeHelper.SetCompileInfo(dfirRoot, dspCompileInfo);
            return dfirRoot;
        }

        /// <inheritdoc />
        public override MocTransformManager GenerateMocTransformManager(CompileSpecification specAndQName, DfirRoot sourceDfir, CompileCancellationToken cancellationToken)
        {
            // This overload does not build a manager. It logs an assertion and returns null, while
            // the private overload taking the DSP model builds the real manager.
            Log.Assert(752187700u, false, "GenerateMocTransformManager(CompileSpecification, DfirRoot, CompileCancellationToken) was called!");
            return null;
        }

        /// <inheritdoc />
        public override DfirRootRuntimeType GetRuntimeType(IReadOnlySymbolTable symbolTable)
        {
            // Every DSP diagram reports the function runtime type, whatever symbol table is
            // passed.
            return DfirRootRuntimeType.FunctionType;
        }

        private MocTransformManager GenerateMocTransformManager(CompileSpecification specAndQName, IDspDiagramModel dspModel, DfirRoot sourceDfir)
        {
            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(sourceDfir);

            // Behavioral mode sets both flags. Cycle-accurate mode clears both. A mode that is
            // neither would pair the cycle-accurate semantic transforms with the behavioral
            // simulation target transforms, because supportsDebugging would still be true.
            var desktopSemantics = compileInfo.CompileMode == CompileMode.Behavioral;
            var supportsDebugging = compileInfo.CompileMode != CompileMode.CycleAccurate;

            // Cache the created SemanticAnalysisTransform in the compile info so that it can be reused across transform sets.
            var semanticAnalysisTransform = CreateStandardSemanticAnalysisTransform(desktopSemantics, supportsDebugging, compileInfo.Host);
            // This assignment must come before the semantic lists are built, because both list
            // builders insert compileInfo.SemanticAnalysisTransform as their first entry.
            compileInfo.SemanticAnalysisTransform = semanticAnalysisTransform;

            // The true argument keeps the cycle-accurate reflection transforms, so schedule and
            // clock results are reported back to the diagram.
            var coreTransforms = desktopSemantics ?
                CreateBehavioralSimulationSemanticTransforms(compileInfo, dspModel) :
                CreateCycleAccurateSemanticTransforms(compileInfo, true);

            // Simulation options are read from the model only when the behavioral simulation
            // target list is chosen.
            var targetTransforms = supportsDebugging ?
                CreateBehavioralSimulationTargetTransforms(
                    SimulationOperations.GetSimulationOptions(dspModel),
                    compileInfo.Host) :
                CreateCycleAccurateTargetTransforms(compileInfo.Host);

            // The manager runs the core list and then the target list against the source DFIR,
            // using a scheduled activity manager fetched again from the host.
            return new StandardMocTransformManager(
                    specAndQName,
                    sourceDfir,
                    coreTransforms,
                    targetTransforms,
                    this._host.GetSharedExportedValue<IScheduledActivityManager>());
        }

        /// <summary>
        /// Desktop semantics pair the native target's semantic info with HostTargetSyntaxChecker.
        /// Otherwise the HLS semantic info is paired with FpgaTargetSyntaxChecker. The debugging
        /// flag goes straight into the wrapper.
        /// </summary>
        internal static SemanticAnalysisTransform CreateStandardSemanticAnalysisTransform(bool desktopSemantics, bool supportsDebugging, ICompositionHost host)
        {
            return new SemanticAnalysisTransform(
                desktopSemantics ?
                    new SemanticAnalysisTargetInfoWrapper(NativeTargetCompiler.GetISemanticAnalysisTargetInfo(host.GetExports<IPropertyNodeDecomposition>()), new HostTargetSyntaxChecker(), supportsDebugging) :
                    new SemanticAnalysisTargetInfoWrapper(HlsVIUtilities.CreateSemanticAnalysisTargetInfo(host), new FpgaTargetSyntaxChecker(), supportsDebugging));
        }

        /// <summary>
        /// Creates the behavioral simulation semantic transforms.
        /// </summary>
        /// <param name="compileInfo">The compile information.</param>
        /// <param name="dspDiagramModel">The DSP diagram model.</param>
        public static IList<IDfirTransformBase> CreateBehavioralSimulationSemanticTransforms(DspDiagramCompileInfo compileInfo, IDspDiagramModel dspDiagramModel)
        {
            // Starts with the cached semantic analysis transform, so
            // compileInfo.SemanticAnalysisTransform must be set before this is called.
            var transforms =
                new List<IDfirTransformBase>
                {
                    compileInfo.SemanticAnalysisTransform,
                    new StandardTypeReflectionTransform(),
                    new ParameterTerminalTransform(false),
                    new ReflectCalculatedTokenCountsTransform()
                };

            // The same error reflection helper is inserted at three points in this list, each
            // after a group of transforms, so errors are reported in stages.
            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);

            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            // MarkDfirErrorsOntoCompileInfoTransform is placed after several individual stages,
            // between the structure, wiring and port steps.
            transforms.Add(new DisableStructureDecompositionForMrd());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new BranchedWireTransform());
            transforms.Add(new ParameterPortTransform());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new BehavioralSimulationElementsPerTokenTransform());

            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);

            // The clumping stages run after dead code removal and before the consistency and
            // deadlock checks. The false argument selects the behavioral variant of deadlock
            // checking.
            transforms.Add(new DeadCodeRemoverTransform());
            transforms.Add(new ConstantAndBranchClumpingTransform());
            transforms.Add(new UnwiredActorClumpingTransform());
            transforms.Add(new HomogeneousClumpingTransform());
            transforms.Add(new ConsistencyTransform());
            transforms.Add(new ConsistencyReflectionTransform());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new UpdateDeferredActorMocTransform());
            transforms.Add(new DeadlockCheckingTransform(false));

            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);
            // Runs after the last error reflection, using the model's connector pane, and is
            // followed only by the analysis-complete reflection.
            transforms.Add(new UpdateInterfaceForBrokenDiagramTransform(dspDiagramModel.ConnectorPane));
            transforms.Add(new AnalysisCompleteReflectionTransform());

            return transforms;
        }

        /// <summary>
        /// Creates the cycle accurate semantic transforms.
        /// </summary>
        /// <param name="compileInfo">The compile information.</param>
        /// <param name="includeReflectionTransforms">if set to <c>true</c> [include reflection transforms].</param>
        public static IList<IDfirTransformBase> CreateCycleAccurateSemanticTransforms(DspDiagramCompileInfo compileInfo, bool includeReflectionTransforms)
        {
            // Shares its first stages with the behavioral list, except that
            // ParameterTerminalTransform gets true. It then adds HLS and buddy clumping, execution
            // estimation, static scheduling, buffer depth and deadlock checking with true.
            var transforms = new List<IDfirTransformBase>();
            var typeReflectionTransform = new StandardTypeReflectionTransform();

            transforms.Add(compileInfo.SemanticAnalysisTransform);
            transforms.Add(typeReflectionTransform);
            transforms.Add(new ParameterTerminalTransform(true));
            transforms.Add(new ReflectCalculatedTokenCountsTransform());

            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);

            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new DisableStructureDecompositionForMrd());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new BranchedWireTransform());
            transforms.Add(new ParameterPortTransform());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new BehavioralSimulationElementsPerTokenTransform());

            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);

            transforms.Add(new DeadCodeRemoverTransform());
            transforms.Add(new ConstantAndBranchClumpingTransform());
            transforms.Add(new UnwiredActorClumpingTransform());
            transforms.Add(new HLSClumpingTransform());
            transforms.Add(new UpdateDeferredActorMocTransform());
            transforms.Add(new HomogeneousBuddyClumpingTransform());
            transforms.Add(new ConsistencyTransform());
            transforms.Add(new ConsistencyReflectionTransform());
            transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());
            transforms.Add(new NodeExecutionPropertiesEstimationTransform());
            transforms.Add(new ReflectCalculatedActorMocsTransform());
            transforms.Add(new StaticScheduleClumpingTransform());
            transforms.Add(new BufferDepthTransform());
            transforms.Add(new BufferDepthReflectionTransform());
            transforms.Add(new DeadlockCheckingTransform(true));

            // SemanticAnalysis cannot be run twice without updating the transform.
            transforms.Add(compileInfo.SemanticAnalysisTransform);

            // With reflection enabled, clock estimation, schedule calculation and data
            // dependencies are computed and reflected back, followed by a final error pass and
            // analysis completion.
            if (includeReflectionTransforms)
            {
                transforms.Add(new MinimumClockEstimationTransform());
                transforms.Add(new CalculateScheduleTransform());
                transforms.Add(new CalculateScheduleReflectionTransform());
                transforms.Add(new ReflectDataDependenciesTransform());
                transforms.Add(new MinimumClockEstimationReflectionTransform());
                transforms.Add(new MarkDfirErrorsOntoCompileInfoTransform());

                ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.SemanticAnalysis);

                transforms.Add(new AnalysisCompleteReflectionTransform());
            }
            else
            {
                // Removes every entry implementing IDfirReflectionTransform, including any added
                // earlier in the list, and keeps only the transforms that change the graph.
                transforms.RemoveAll(transform => transform is IDfirReflectionTransform);
            }

            return transforms;
        }

        /// <summary>
        /// Builds a new semantic analysis pass over the native target info, with no custom syntax
        /// checker and debugging enabled. It runs after the main simulation transform, the numeric
        /// profiling reflection and the case-tunnel default step.
        /// </summary>
        private static IList<IDfirTransformBase> CreateBehavioralSimulationTargetTransforms(ISimulationOptions simulationOptions, ICompositionHost host)
        {
            var wrapper = new SemanticAnalysisTargetInfoWrapper(NativeTargetCompiler.GetISemanticAnalysisTargetInfo(host.GetExports<IPropertyNodeDecomposition>()), null, true);

            var transforms = new List<IDfirTransformBase>
            {
                new BehavioralSimulationMainTransform(simulationOptions),
                new NumericProfilingReflectionTransform(),
                new SetUseDefaultIfUnwiredOnCaseOutputTunnels(),
                new SemanticAnalysisTransform(wrapper),
                new BehavioralSimulationFinalTransform()
            };

            // Error reflection for the target compile phase is appended after
            // BehavioralSimulationFinalTransform.
            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.TargetCompile);
            return transforms;
        }

        /// <summary>
        /// The first stage of the cycle-accurate target list: method call decomposition, dead code
        /// removal, parameter terminals, consistency and buffer depth run before the initial DSPD
        /// transform.
        /// </summary>
        internal static IEnumerable<IDfirTransformBase> CreateCyclePreHarnessingTargetTransforms()
        {
            return new List<IDfirTransformBase>
            {
                new DecomposeMethodCallNodesTransform(),
                new DeadCodeRemoverTransform(),
                new ParameterTerminalTransform(true),
                new ConsistencyTransform(),
                new BufferDepthTransform(),
                new InitialDSPDTransform()
            };
        }

        /// <summary>
        /// The caller's semantic analysis instance is reused here and again in the HLS stage, so
        /// the same transform object appears twice in the final list.
        /// </summary>
        private static IEnumerable<IDfirTransformBase> CreateCycleCoreTargetTransforms(SemanticAnalysisTransform targetSemanticAnalysisTransform)
        {
            return new List<IDfirTransformBase>
            {
                new RemoveInternalFeedbackNodesTransform(),
                new PutClumpsBehindMethodCallTransform(),
                new SDFHarnessingTransform(),
                new WireAndPortHandlingTransform(),

                // Must be run again as WireAndPortHandlingTransform changed wiring between params, etc. 
                targetSemanticAnalysisTransform,
                new EmbedInSCTLTransform()
            };
        }

        private IList<IDfirTransformBase> CreateCycleAccurateTargetTransforms(ICompositionHost host)
        {
            // HLS clocks palette adds instances of DSPDGetClockStatus node, today. We need this SemanticAnalysis transform
            // to pick up on it. If Hls knows about clocks, maybe the check should be in HlsPasses. Today, Hls does not know
            // about clocks, so we have the check here.
            var targetSemanticAnalysisTransform = new SemanticAnalysisTransform(new SemanticAnalysisTargetInfoWrapper(
                HlsVIUtilities.CreateSemanticAnalysisTargetInfo(host),
                null,
                false));

            var preHarnessingTransforms = CreateCyclePreHarnessingTargetTransforms();
            var coreTargetTransforms = CreateCycleCoreTargetTransforms(targetSemanticAnalysisTransform);

            // The last stage adds the DSPD template subVIs using the host, finishes DSPD, and then
            // re-runs the shared target semantic analysis.
            var hlsTransforms = new List<IDfirTransformBase>
            {
                new AddDspdTemplateSubVIs(_host),
                new FinalDSPDTransform(),
                targetSemanticAnalysisTransform
            };

            // The order is fixed: pre-harnessing, then core harnessing, then HLS, followed by
            // target-compile error reflection over the whole list.
            var transforms = new List<IDfirTransformBase>();
            transforms.AddRange(preHarnessingTransforms);
            transforms.AddRange(coreTargetTransforms);
            transforms.AddRange(hlsTransforms);

            ReflectErrorsTransform.AddErrorReflection(transforms, CompilePhase.TargetCompile);
            return transforms;
        }

        /// <summary>
        /// Registers the abandon compile request.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        public static void RegisterAbandonCompileRequest(DfirRoot dfirRoot)
        {
            // Sets an abandon flag on the root's compile info that ShouldAbandonCompile reads.
            DspDiagramCompileInfo.SetAbandonCompile(dfirRoot);
        }

        /// <summary>
        /// Checks for cancellations, and returns true if the transform should abort because another transform told it to abandon the compilation request.
        /// This method is used to gracefully cancel the build when multiple transforms are happening concurrently.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>True if compilation should be abandoned.</returns>
        public static bool ShouldAbandonCompile(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // A cancelled token throws before the abandon flag is read, so cancellation wins over
            // a graceful abandon.
            cancellationToken.ThrowIfCanceled();
            return DspDiagramCompileInfo.ShouldAbandonCompile(dfirRoot);
        }

        /// <summary>
        /// Forwards target kind, numeric defaults, name conversion, reserved names, copy comparison
        /// and type serialization to the wrapped info. It supplies its own values for recursion,
        /// array limits, feedback promotion, property node error terminals, debugging and node
        /// checking.
        /// </summary>
        internal class SemanticAnalysisTargetInfoWrapper : ISemanticAnalysisTargetInfo
        {
            private readonly bool _supportsDebugging;
            private readonly TargetSyntaxChecker _customSyntaxChecker;
            private readonly ISemanticAnalysisTargetInfo _semanticAnalysisTargetInfoToWrap;

            public SemanticAnalysisTargetInfoWrapper(ISemanticAnalysisTargetInfo semanticAnalysisTargetInfoToWrap, TargetSyntaxChecker customSyntaxChecker, bool supportsDebugging)
            {
                _semanticAnalysisTargetInfoToWrap = semanticAnalysisTargetInfoToWrap;
                _customSyntaxChecker = customSyntaxChecker;
                _supportsDebugging = supportsDebugging;
            }

            public string TargetKind
            {
                get { return _semanticAnalysisTargetInfoToWrap.TargetKind; }
            }

            public ValriTor GetDefaultNumericType(Terminal terminal, ValriTor defaultType)
            {
                return _semanticAnalysisTargetInfoToWrap.GetDefaultNumericType(terminal, defaultType);
            }

            public string ConvertToValidCompiledName(string name)
            {
                return _semanticAnalysisTargetInfoToWrap.ConvertToValidCompiledName(name);
            }

            public IEnumerable<string> GetReservedPropertyNames()
            {
                return _semanticAnalysisTargetInfoToWrap.GetReservedPropertyNames();
            }

            /// <summary>
            /// Runs only the custom checker, synchronously, and never calls the wrapped info's node
            /// check. With a null checker, nodes are not checked at all.
            /// </summary>
            public Task TargetCheckNodeAsync(Node targetDfirNode)
            {
                _customSyntaxChecker?.CheckSyntax(targetDfirNode);
                return AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// Recursion is reported unsupported for every target this wrapper serves.
            /// </summary>
            public bool IsRecursionSupported()
            {
                return false;
            }

            /// <summary>
            /// Caps the inferred size of fixed-size arrays at 32768 elements for all wrapped
            /// targets.
            /// </summary>
            public int MaximumInferredFixedSizeArraySize
            {
                get { return 32768; }
            }

            /// <summary>
            /// Uninitialized feedback nodes keep fixed-size array types rather than being promoted
            /// to variable arrays.
            /// </summary>
            public bool UninitializedFeedbackNodesPromotesFixedSizedArrayTypeToVariableArray
            {
                get { return false; }
            }

            public CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType)
            {
                return _semanticAnalysisTargetInfoToWrap.CompareTypesForCopy(sourceType, destinationType);
            }

            public bool SupportsErrorTerminalsOnPropertyNode
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Comes from the constructor. It is false for cycle-accurate semantic and target
            /// analysis and true for behavioral simulation target analysis.
            /// </summary>
            public bool SupportsDebugging
            {
                get { return _supportsDebugging; }
            }

            public ITargetTypeSerializer TargetTypeSerializer
            {
                get { return _semanticAnalysisTargetInfoToWrap.TargetTypeSerializer; }
            }
        }
    }
}
