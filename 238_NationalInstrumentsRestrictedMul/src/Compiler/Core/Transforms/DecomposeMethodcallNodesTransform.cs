/*
 * Inlines every subdiagram call in a DFIR graph into its calling diagram. For each SubdiagramNode,
 * the callee's source is loaded and turned into DFIR, and the cycle-accurate semantic transforms
 * are run on it using the caller's clock and optimization settings. Any subdiagram calls inside
 * the callee are then inlined into it first, depth first. Finally, the callee's nodes are copied
 * into the caller and its port accessors are rewired to the caller's wires. A list of target names
 * on the current call chain is shared across the recursion so that a call cycle can be detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// DFIR-to-DFIR transform that inlines subdiagram nodes that have not yet been decomposed. This 
    /// current version is a quick modification based on the FPGA compiler's DecomposeFpgaVIs and FpgaVIInlinerTransform.
    /// </summary>
    public class DecomposeMethodCallNodesTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Holds the target names on the current call chain, innermost last. Each recursive call
        /// adds one entry before visiting its children and removes it afterwards, so the list
        /// behaves as a stack.
        /// </summary>
        private readonly List<object> _targetNamesBeingDecomposed = new List<object>();

        #region IDfirTransformBase Member

        /// <summary>
        /// Implement IDfirTransformBase - main entry point of compilation for DSP Diagram
        /// </summary>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // If the compile is already marked as abandoned or cancelled, the graph is left
            // untouched.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

            // The node list is copied up front because inlining removes nodes from this diagram
            // and copies new ones into it while the loop runs.
            foreach (var subDiagramNode in dfirRoot.BlockDiagram.GetAllNodes().OfType<SubdiagramNode>().ToList())
            {
                // Cancellation is checked once per subdiagram node, because loading and compiling
                // each callee can be slow.
                cancellationToken.ThrowIfCanceled();
                await DecomposeMethodCallNodeAsync(subDiagramNode, cancellationToken, compileInfo);
            }
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After DecomposeMethodcall Subdiagram inline");
        }

        /// <summary>
        /// Decompose SubdiagramNode.
        /// </summary>
        private async Task DecomposeMethodCallNodeAsync(SubdiagramNode subDiagramNode, CompileCancellationToken cancellationToken,
           DspDiagramCompileInfo compileInfo)
        {
            var callingStructure = subDiagramNode.ParentDiagram.ParentStructure;
            // The node is lifted out of a simple or unwired actor clump first, so the inlined
            // nodes land directly in the enclosing diagram.
            if (callingStructure is SimpleClumpNode || callingStructure is UnwiredActorClumpNode)
            {
                DSPDHelpers.RemoveClumpNode(callingStructure as ClumpNode);
            }

            // The loader is looked up by the callee's target name. The compile info passed in is
            // read from the node's own DfirRoot, not from the compileInfo parameter.
            var modelLoader = await SourceModelLoaderForMrdHelper.RunLoaderAsync(DspDiagramCompileInfoAttributeHelper.GetCompileInfo(subDiagramNode.DfirRoot), subDiagramNode.TargetName.Name);
            DfirRoot subDiagramDfirRoot = null;
            IList<IDfirTransformBase> dspDiagramTransforms;
            // The loader is disposed once the callee DFIR has been generated, and a null loader is
            // tolerated here.
            using (modelLoader)
            {
                // If there is no loader, envoy or reference definition, subDiagramDfirRoot stays
                // null, and the method then returns without inlining.
                if ((modelLoader?.Envoy?.ReferenceDefinition) != null)
                {
                    var specAndQName = new CompileSpecification(ExtendedQualifiedNameHelper.CreateCompilableDefinitionName(subDiagramNode.TargetName), subDiagramNode.TargetBuildSpec);
                    subDiagramDfirRoot = GetSubDiagramDfir(modelLoader, specAndQName, cancellationToken); // this is an expensive operation
                }
            }
            Log.Assert(3236565030u, subDiagramDfirRoot != null, "No subdiagram DFIR found");
            if (subDiagramDfirRoot == null)
            {
                return;
            }

            DspDiagramCompileInfo dspdCompileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(subDiagramDfirRoot);
            // The callee takes the top-level clock frequency, optimization level and semantic
            // analysis transform, so that its transforms are configured like the caller's.
            dspdCompileInfo.SelectedClockFrequencyHertz = compileInfo.SelectedClockFrequencyHertz;
            dspdCompileInfo.OptimizationLevel = compileInfo.OptimizationLevel;
            dspdCompileInfo.SemanticAnalysisTransform = compileInfo.SemanticAnalysisTransform;
            dspDiagramTransforms = NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.DspDiagramMocPlugin.CreateCycleAccurateSemanticTransforms(dspdCompileInfo, false);

            foreach (var transform in dspDiagramTransforms)
            {
                await DfirTransformHelpers.ExecuteTransformAsync(transform, subDiagramDfirRoot, cancellationToken);
            }

            // For a broken callee, the caller records it as a code dependency, the callee is
            // marked abandoned, and the SubdiagramNode is left in place without being inlined.
            if (DfirMessageHelper.CalculateIsBroken(subDiagramDfirRoot))
            {
                subDiagramNode.DfirRoot.AddDependencies(null, new DfirDependency[]
                {
                    new CodeDependency(subDiagramDfirRoot),
                });
                DspDiagramCompileInfo.SetAbandonCompile(subDiagramDfirRoot);
                return;
            }

            // recursively process all subdiagram nodes that have not yet been decomposed
            _targetNamesBeingDecomposed.Add(subDiagramNode.TargetName);
            // The finally block pops the entry even when a recursion error or a failure in a
            // nested decomposition propagates, so the chain stays balanced.
            try
            {
                foreach (var subDiagramNodeToExpand in subDiagramDfirRoot.BlockDiagram.GetAllNodes().OfType<SubdiagramNode>().ToList())
                {
                    // Each child is compared with every target on the current chain of callers.
                    if (_targetNamesBeingDecomposed.Contains(subDiagramNodeToExpand.TargetName))
                        throw new System.InvalidOperationException("Recursion detected");
                    // Nested calls are inlined into the callee before the callee is copied, so the
                    // copied content contains no undecomposed subdiagram nodes. For example, if A
                    // calls B and B calls A, the chain becomes [A, B] and the check on A throws.
                    await DecomposeMethodCallNodeAsync(subDiagramNodeToExpand, cancellationToken, compileInfo);
                }
            }
            finally
            {
                _targetNamesBeingDecomposed.RemoveAt(_targetNamesBeingDecomposed.Count - 1);
            }

            // Debug graph dumps are written before and after the copy, named with the target.
            DfirDebugHelpers.DSPDWriteDotFile(subDiagramDfirRoot, "DecomposeMethodCallNode_" + subDiagramNode.TargetName);
            // copy nodes to their parents - time to unclump    
            CopyAndConnectMethodCallVI(subDiagramNode, subDiagramDfirRoot);
            DfirDebugHelpers.DSPDWriteDotFile(subDiagramNode.DfirRoot, "After_DecomposeMethodCallNode_" + subDiagramNode.TargetName);
        }
        #endregion


        /// <summary>
        /// Copies the contents of <paramref name="calleeDfirRoot"/> into the parent of the <paramref name="subDiagramNode"/>, connects it to the caller as
        /// expected in the multirate functional model.
        /// </summary>
        private void CopyAndConnectMethodCallVI(SubdiagramNode subDiagramNode, DfirRoot calleeDfirRoot)
        {
            var callingDfir = subDiagramNode.DfirRoot;
            // The returned copy info maps each callee node to its copy in the caller's diagram,
            // and it is used below to find the copied accessors.
            NodeCopyInfo copy = subDiagramNode.ParentDiagram.CopyNodesFromDiagram(calleeDfirRoot.BlockDiagram);

            // Dependencies are updated to reflect the inlined callee, using the same copy mapping.
            callingDfir.UpdateDependenciesForInline(subDiagramNode.ParentDiagram, calleeDfirRoot, copy);

            foreach (var terminal in subDiagramNode.Terminals)
            {
                // The port name comes from the caller's terminal attributes and is matched against
                // the accessor names in the callee.
                var name = GetTerminalName(callingDfir, terminal);
                // The VI used for inlining always has matching data accessor names for the ports
                var terminalVIDataAccessor = FindDataAccessorByName(calleeDfirRoot, name);
                // The callee's accessor is translated to its copy, because the copy is what now
                // sits in the caller's diagram.
                var targetVIDataAccessor = (DataAccessor)copy.GetMappingFor(terminalVIDataAccessor);

                // For an input, each terminal returned by GetImmediateSinkTerminals is connected
                // in place of the copied accessor. For an output, the single immediate source
                // terminal is used instead.
                if (terminal.Direction == Direction.Input)
                    terminal.GetImmediateSinkTerminals().SafeForEach(t => DSPDHelpers.ReplaceAccessorWithNodeConnection(targetVIDataAccessor, t));
                else
                {
                    var expandedNodeTerminal = terminal.GetImmediateSourceTerminal();
                    DSPDHelpers.ReplaceAccessorWithNodeConnection(targetVIDataAccessor, expandedNodeTerminal);
                }
                // Once the copied accessor has been wired through, it is removed so that only the
                // direct connections remain.
                targetVIDataAccessor.RemoveFromGraphWithUnwire();
            }

            // The call node is removed only after all of its terminals have been rewired.
            subDiagramNode.RemoveFromGraphWithUnwire();
        }

        private string GetTerminalName(DfirRoot vi, Terminal terminal)
        {
            return DspDiagramDfirUtilities.GetTerminalAttributes(vi, terminal).Name;
        }

        private DataAccessor FindDataAccessorByName(DfirRoot vi, string name)
        {
            // First throws if no accessor in the top level of the callee's diagram has this name.
            // The name comparison is ordinal and case-sensitive.
            return vi.BlockDiagram.Nodes.OfType<DataAccessor>().First(da => DspDiagramDfirUtilities.GetDataAccessorAttributes(vi, da).Name.Equals(name));
        }
        private DfirRoot GetSubDiagramDfir(ILockedSourceFile source, CompileSpecification specAndQName, CompileCancellationToken cancellationToken)
        {
            DfirRoot subDiagramDfirRoot = null;
            var dspDiagramModel = (DspDiagramModel)source.Envoy.ReferenceDefinition;
            var compilerService = ((NationalInstruments.SourceModel.Element)source.Envoy).QueryService<CompilerService>().FirstOrDefault();
            // If the envoy offers no CompilerService that reflects a DSP diagram plugin, null is
            // returned and the caller skips inlining.
            if (compilerService is IDspDiagramMocPluginReflector reflector && reflector.DspDiagramMocPlugin != null)
            {
                // The model is read under its read lock, so it cannot change while the DFIR is
                // being generated.
                using (dspDiagramModel.AcquireModelReadLock())
                {
                    subDiagramDfirRoot = reflector.DspDiagramMocPlugin.GenerateDfir(new DfirCreationArguments(specAndQName, dspDiagramModel, source.Envoy,
                        new ReflectionCancellationToken(), null, cancellationToken), dspDiagramModel);
                }
            }
            return subDiagramDfirRoot;
        }
    }
}
