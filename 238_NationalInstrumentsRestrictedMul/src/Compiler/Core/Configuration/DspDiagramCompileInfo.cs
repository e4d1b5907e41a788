/*
 * Gathers the settings one DSP diagram compile needs from the diagram model, the build spec and
 * the composition host, chooses a CompileMode from them, and then holds the analysis results that
 * later steps fill in. DspDiagramCompileInfoAttributeHelper stores the instance as a sparse
 * attribute on a DfirRoot, and CopyAttributeFieldsTo carries it to a copied root.
 * SetAbandonCompile and ShouldAbandonCompile read and write a flag on whatever info is attached to
 * a root. The template loaders turn every load failure into a DspDiagramCompilerException. The
 * tuple overload turns that exception into the abandon flag and a false result. The shared
 * exported ForceCycleAccurateSemantics part is read by the constructor when it chooses the mode.
 */
using NationalInstruments.Restricted.Fpga.Dfir;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using ITemplateRepository = NationalInstruments.Dfir.ITemplateRepository;
using TemplateRepositoryExtensions = NationalInstruments.Restricted.Fpga.Dfir.TemplateRepositoryExtensions;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration
{
    public class DspDiagramCompileInfo : CompileInfoBase, IAttributeCopier<DspDiagramCompileInfo>
    {
        /// <summary>
        /// Chains with no model, no build spec and zero, so Host and services stay null, the mode
        /// falls to CycleAccurate, and CalculatedTokenCounts starts as an empty dictionary.
        /// </summary>
        public DspDiagramCompileInfo() : this(null, null, null, null, 0)
        { }

        /// <summary>
        /// With a null build spec and envoy, the constructor takes its CycleAccurate branch.
        /// </summary>
        public static DspDiagramCompileInfo CreateCompileInfoForTest(IDspDiagramModel dspModel, DeviceCharacteristics device)
        {
            return new DspDiagramCompileInfo(dspModel, null, device, null, 0);
        }

        public DspDiagramCompileInfo(
            IDspDiagramModel dspModel, BuildSpec buildSpec, DeviceCharacteristics device,
            Envoy envoy, int optimizationLevel)
        {
            if (dspModel != null)
            {
                // Only Project is null-checked, so Host and PersistentCache can end up null while
                // ReferencingEnvoy must be non-null.
                Host = dspModel.ReferencingEnvoy.Project?.Host;
                PersistentCache = dspModel.ReferencingEnvoy.Project?.GetPersistentCache();

                // Without a host the three services stay null. GetDfirFromTemplateAsync then
                // throws, because TemplateRepository is null.
                if (Host != null)
                {
                    TemplateRepository = Host.GetSharedExportedValue<ITemplateRepository>();
                    SourceModelLoader = Host.GetSharedExportedValue<ISourceModelLoader>();
                    ScheduledActivityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                }

                SelectedClockFrequencyHertz = dspModel.DesignClockFrequencyHertz;
                // ToArray takes a snapshot, so later changes to the model's sequence do not reach
                // this compile.
                PortCompileData = dspModel.PortCompileData.ToArray();
                AccessPatternTestEnable = dspModel.AccessPatternTestEnable;
            }

            // Use FPGA CompileModes anytime we are targeting FPGA
            if (buildSpec != null && buildSpec.TargetCompiler != null)
            {
                // These four values are stored only when a target compiler exists; in the else
                // branch they keep their defaults.
                BuildSpec = buildSpec;
                Device = device;
                Envoy = envoy;
                OptimizationLevel = optimizationLevel;

                // An FPGA target compiler selects AutomaticFpga, and any other target compiler
                // selects CycleAccurate; the next check may still override either.
                CompileMode = FpgaCompilerKinds.IsFpgaCompiler(buildSpec.TargetCompiler) ?
                    CompileMode.AutomaticFpga : CompileMode.CycleAccurate;

                // BehavioralFpga wins when the host's shared flag is set, or when the target kind
                // is the FPGA simulation kind and no compiler symbol has the named value. For
                // example, a simulation target whose symbols lack that name becomes
                // BehavioralFpga, while adding the symbol keeps the mode chosen above.
                if (ForceCycleAccurateSemantics(Host) || (buildSpec.TargetCompiler.TargetKind == "NationalInstruments.Target.FPGASimulation" && 
                    buildSpec.CompilerSymbols.All(p => p.Name != "CompileDspDiagramForFpgaCycleAccurateSimulation")))
                {
                    CompileMode = CompileMode.BehavioralFpga;
                }
            }
            else
            {
                // No build spec, or one without a target compiler, always compiles as
                // CycleAccurate.
                CompileMode = CompileMode.CycleAccurate;
            }

            // Each instance starts with a fresh token-count map, abandon cleared and no
            // semantic-analysis transform.
            CalculatedTokenCounts = new Dictionary<Terminal, ITokenCount>();
            DebugIsTargetTransformScheduleComplete = false;
            AbandonCompile = false;
            SemanticAnalysisTransform = null;
        }

        /// <summary>
        /// Returns false when there is no host or no IForceCycleAccurateSemantics export. The
        /// lookup goes through the Host property, which is the same value the constructor passes
        /// in.
        /// </summary>
        private bool ForceCycleAccurateSemantics(ICompositionHost host)
        {
            if (host == null)
            {
                return false;
            }

            var forceCycleAccurateSemantics = Host.GetSharedExportedValueOrDefault<IForceCycleAccurateSemantics>();
            return forceCycleAccurateSemantics != null && forceCycleAccurateSemantics.ForceCycleAccurateSemantics;
        }

        /// <summary>
        /// References are shared with the destination, except PortCompileData, which gets its own
        /// array. AbandonCompile is not copied, so the destination keeps its own flag.
        /// </summary>
        public void CopyAttributeFieldsTo(DspDiagramCompileInfo destination, NodeCopyInfo copyInfo)
        {
            destination.Host = Host;
            destination.TemplateRepository = TemplateRepository;
            destination.SourceModelLoader = SourceModelLoader;
            destination.ScheduledActivityManager = ScheduledActivityManager;
            destination.BuildSpec = BuildSpec;
            destination.Device = Device;
            destination.PersistentCache = PersistentCache;
            destination.OptimizationLevel = OptimizationLevel;
            destination.Envoy = Envoy;
            destination.PortCompileData = PortCompileData.ToArray();
            destination.SelectedClockFrequencyHertz = SelectedClockFrequencyHertz;
            destination.SemanticAnalysisTransform = SemanticAnalysisTransform;
            destination.CompileMode = CompileMode;

            //Analysis Results
            destination.ConsistencyResult = ConsistencyResult;
            destination.BufferDepthResult = BufferDepthResult;
            destination.MinimumClockFrequencyHertz = MinimumClockFrequencyHertz;
            destination.ScheduleResult = ScheduleResult;
            destination.CalculatedTokenCounts = CalculatedTokenCounts; //may be shallow copy

            destination.DebugImplementationDfirForDspDiagram = DebugImplementationDfirForDspDiagram;
            destination.DebugIsTargetTransformScheduleComplete = DebugIsTargetTransformScheduleComplete;

            destination.AccessPatternTestEnable = AccessPatternTestEnable;
            destination.CoreDspImplementationForFpga = CoreDspImplementationForFpga;
        }

        public ICompositionHost Host { get; private set; }
        public ITemplateRepository TemplateRepository { get; private set; }
        public ISourceModelLoader SourceModelLoader { get; private set; }

        public IScheduledActivityManager ScheduledActivityManager { get; private set; }

        public BuildSpec BuildSpec { get; private set; }

        public DeviceCharacteristics Device { get; private set; }

        public IPersistentCache PersistentCache { get; private set; }

        /// <summary>
        /// Set to true when we should bail out of compile
        /// </summary>
        public bool AbandonCompile { get; private set; }

        /// <summary>
        /// Unlike most settings, this one and the clock frequency have public setters, so later
        /// stages can change them after construction.
        /// </summary>
        public int OptimizationLevel { get; set; }

        public Envoy Envoy { get; private set; }

        /// <summary>
        /// PortCompileData, which comes from the model.
        /// </summary>
        public IEnumerable<IPortCompileData> PortCompileData { get; private set; }

        public ulong SelectedClockFrequencyHertz { get; set; }

        /// <summary>
        /// Store the transform used in semantic analysis so that it is easy to 
        /// query later for expected target transforms.
        /// </summary>
        public SemanticAnalysisTransform SemanticAnalysisTransform { get; set; }

        public CompileMode CompileMode { get; private set; }

        public IModelValidityResult<Node, Wire> ConsistencyResult { get; set; }

        public IBufferDepthResult<Wire> BufferDepthResult { get; set; }

        public int MinimumClockFrequencyHertz { get; set; }

        public IDictionary<IDictionary<ContentId, int>, IScheduleResult<Node>> ScheduleResult { get; set; }

        /// <summary>
        /// The setter is private, so callers fill this map through the returned dictionary, and
        /// copies made by CopyAttributeFieldsTo see the same entries.
        /// </summary>
        public Dictionary<Terminal, ITokenCount> CalculatedTokenCounts { get; private set; }

        public DfirRoot DebugImplementationDfirForDspDiagram { get; set; }

        public bool DebugIsTargetTransformScheduleComplete { get; set; }

        public bool AccessPatternTestEnable { get; private set; }
        public DfirRoot CoreDspImplementationForFpga { get; set; }

        /// <summary>
        /// Does nothing when the root has no compile info attached.
        /// </summary>
        public static void SetAbandonCompile(DfirRoot dfirRoot)
        {
            DspDiagramCompileInfo compileInfo;
            if (DspDiagramCompileInfoAttributeHelper.TryGetCompileInfo(dfirRoot, out compileInfo))
            {
                compileInfo.AbandonCompile = true;
            }
        }

        /// <summary>
        /// A root with no compile info attached reports false, so compiles without this attribute
        /// never abandon.
        /// </summary>
        public static bool ShouldAbandonCompile(DfirRoot dfirRoot)
        {
            DspDiagramCompileInfo compileInfo;
            return DspDiagramCompileInfoAttributeHelper.TryGetCompileInfo(dfirRoot, out compileInfo) && compileInfo.AbandonCompile;
        }

        /// <summary>
        /// Only DspDiagramCompilerException is caught. It marks abandonDfirRoot, which need not be
        /// a root this info belongs to, and returns false with a null root; any other exception
        /// propagates.
        /// </summary>
        public async Task<Tuple<bool, DfirRoot>> GetDfirFromTemplateAsync(string name, Diagram diagram, DfirRoot abandonDfirRoot)
        {
            DfirRoot templateRoot = null;
            try
            {
                templateRoot = await GetDfirFromTemplateAsync(name, diagram);
            }
            catch(DspDiagramCompilerException)
            {
                SetAbandonCompile(abandonDfirRoot);
                return new Tuple<bool, DfirRoot>(false, templateRoot);
            }
            
            return new Tuple<bool, DfirRoot>(true, templateRoot);
        }
        /// <summary>
        /// Wraps the plain string in a QualifiedName and defers to the overload below.
        /// </summary>
        public async Task<DfirRoot> GetDfirFromTemplateAsync(string name, Diagram diagram)
        {
            return await GetDfirFromTemplateAsync(new QualifiedName(name), diagram);
        }

        /// <summary>
        /// CycleAccurate mode loads the regular template for the build spec's target compiler, and every
        /// other mode loads the simulation template. Each call passes a fresh
        /// CompileCancellationToken. This never returns null: a missing repository, a null template
        /// or an InvalidOperationException all become a DspDiagramCompilerException.
        /// </summary>
        public async Task<DfirRoot> GetDfirFromTemplateAsync(QualifiedName name, Diagram diagram)
        {
            try
            {
                if (TemplateRepository != null)
                {
                    var templateRoot = CompileMode == CompileMode.CycleAccurate
                        ? await TemplateRepository.GetTargetDfirAsync(
                            name,
                            diagram,
                            new CompileCancellationToken(),
                            BuildSpec?.TargetCompiler)
                       : await TemplateRepository.GetSimulationTemplateDfirRootAsync(
                           name,
                           diagram,
                           new CompileCancellationToken());

                    if (templateRoot != null)
                    {
                        return templateRoot;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from the repository is replaced by the same
                // compiler exception that the null cases raise.
                throw new DspDiagramCompilerException("Could not get Dfir from template, abandoning compile.");
            }
            
            // Reached when the repository is missing or the repository returned a null template.
            throw new DspDiagramCompilerException("Could not get Dfir from template, abandoning compile.");
        }
    }

    public static class DspDiagramCompileInfoAttributeHelper
    {
        /// <summary>
        /// One shared descriptor makes every helper method address the same named attribute slot on
        /// any root.
        /// </summary>
        private static readonly AttributeDescriptor _tokenDescriptor = new AttributeDescriptor("NI.DspDiagram.CompileInfo", true);

        /// <summary>
        /// The token lookup can create a token, so the storage check is what tells an absent
        /// attribute from a present one.
        /// </summary>
        public static bool TryGetCompileInfo(DfirRoot root, out DspDiagramCompileInfo compileInfo)
        {
            var compileInfoAttributeToken = root.GetOrCreateNamedSparseAttributeToken<DspDiagramCompileInfo>(_tokenDescriptor);

            if (!root.HasAttributeStorage(compileInfoAttributeToken))
            {
                compileInfo = null;
                return false;
            }

            compileInfo = root.GetAttribute(compileInfoAttributeToken);
            return true;
        }

        /// <summary>
        /// Gets the compile info from the DFIR root.
        /// </summary>
        public static DspDiagramCompileInfo GetCompileInfo(this DfirRoot dfirRoot)
        {
            DspDiagramCompileInfo compileInfo;
            if (!TryGetCompileInfo(dfirRoot, out compileInfo))
                throw new InvalidOperationException("Attempted to get DspDiagramCompileInfo attribute before it was set.");

            return compileInfo;            
        }

        /// <summary>
        /// Stores the info under the same token that TryGetCompileInfo and ClearCompileInfo
        /// resolve.
        /// </summary>
        public static void SetCompileInfo(this DfirRoot dfirRoot, DspDiagramCompileInfo info)
        {
            var compileInfoAttributeToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<DspDiagramCompileInfo>(_tokenDescriptor);
            dfirRoot.SetAttribute(compileInfoAttributeToken, info);
        }

        /// <summary>
        /// Resolves the shared token the same way as the getters, then clears that attribute.
        /// </summary>
        public static void ClearCompileInfo(this DfirRoot dfirRoot)
        {
            var compileInfoAttributeToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<DspDiagramCompileInfo>(_tokenDescriptor);
            dfirRoot.ClearAttribute(compileInfoAttributeToken);
        }
    }

    /// <summary>
    /// The shared creation policy gives one instance per composition container, so setting its flag
    /// affects every compile info built afterward with that host.
    /// </summary>
    [Export(typeof (IForceCycleAccurateSemantics))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ForceCycleAccurateSemanticsImplementation : IForceCycleAccurateSemantics
    {
        /// <summary>
        /// Defaults to false; while it is true, the constructor picks BehavioralFpga for any build
        /// spec that has a target compiler.
        /// </summary>
        public bool ForceCycleAccurateSemantics { get; set; }
    }
}
