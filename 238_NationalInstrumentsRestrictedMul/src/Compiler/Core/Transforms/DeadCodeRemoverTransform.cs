using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using System.Threading.Tasks;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using Node = NationalInstruments.Dfir.Node;
using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
using AsyncHelpers = NationalInstruments.Core.AsyncHelpers;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
	/// <summary>
	/// Removes unused/unnecessary code producer nodes that are not necessary for code generation from the DFIR
	/// </summary>
  public class DeadCodeRemoverTransform : IAsyncDfirTransform
	{
	  /// <summary>
	  /// Executes the transform.
	  /// </summary>
	  /// <param name="dfirRoot">The DFIR root object containing the data structures that the transform
	  /// will analyze or modify.</param>
	  /// <param name="cancellationToken"><see cref="CompileCancellationToken"/> that signals when a compile or transform
	  /// should be cancelled.</param>
		public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
      // Passes true so this pass's message category is marked changed; other callers of the helper
      // may skip that step.
      return DeadCodeRemoverHelperAsync(dfirRoot, cancellationToken, true);
		}

    /// <summary>
    /// Dead Code Removal helper.  This code has been factored out so that it can be shared
    /// by the the Cluster to Layered DFIR translator.  
    /// </summary>
    public static Task DeadCodeRemoverHelperAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken, bool markErrorCategoryChanged)
    {
      if (markErrorCategoryChanged)
      {
        DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, DspDiagramMessages.DeadCodeRemoverTransformCategory);  
      }

      var anyUnconnectedDataAccessors = false;
      // An unwired input data accessor is an error and stops the pass. An unwired output one only
      // raises a warning. ToArray fixes the set before messages are set.
      foreach (var dataAccessor in dfirRoot.BlockDiagram.Nodes.OfType<DataAccessor>().Where(da => !da.Terminal.IsConnected).ToArray())
      {
        if (dataAccessor.Terminal.IsInput)
        {
          dataAccessor.SetDfirMessage(MessageSeverity.Error, DspDiagramMessages.DeadCodeRemoverTransformCategory,
                                                            DspDiagramErrorMessage.DataPortNotWired);
          anyUnconnectedDataAccessors = true;
        }
        else
        {
          dataAccessor.SetDfirMessage(MessageSeverity.Warning,
                                                           DspDiagramMessages.DeadCodeRemoverTransformCategory,
                                                           DspDiagramErrorMessage.InputPortNotWiredWarning);
        }

      }

      // do nothing if any break node exists at this point, exit quietly as they have already 
      // been or will be reported in other transforms
      if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken) || anyUnconnectedDataAccessors)
      {
        return AsyncHelpers.CompletedTask;
      }

      // Captured before removal so the no-code warning fires only when removal emptied a diagram
      // that had nodes; an empty diagram gets no warning.
      var dfirHadNodes = dfirRoot.BlockDiagram.Nodes.Any();      

      DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before DSPD dead code remover");

      var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);

      if (compileInfo.CompileMode == CompileMode.CycleAccurate)
      {
        // In cycle-accurate mode, probes are marked free of side effects so the dead code remover
        // may drop them like any other unused node.
        foreach (var dataProbeNode in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataProbeNode>())
        {
          dataProbeNode.SetCausesRuntimeSideEffects(false);
        }
      }

      new NationalInstruments.Dfir.Transforms.DeadCodeElimination().Execute(dfirRoot, cancellationToken);

      // NTHREADS-311: mark unwired input ports non-dead: to be removed by algorithmic hard clock pass

      PatchUnwiredInputPorts(dfirRoot);

      // NTHREADS-311 algo. hard clock pass would remove complete condutionals with outputs unwired
      // leaving a branch node around
      RemoveUnwiredBranchNodes(dfirRoot);

      // Wires, bit eaters and data accessors on their own do not count as executable code.
      var dfirHasExecutableNodes = dfirRoot.BlockDiagram.Nodes.Any(node => !(node is Wire) && !(node is BitEaterNode) && !(node is DataAccessor));

      if (dfirHadNodes && !dfirHasExecutableNodes)
      {
        DfirMessageHelper.SetDfirMessage(dfirRoot.BlockDiagram, new DfirMessage(MessageSeverity.Warning,
                                                                             DspDiagramMessages.
                                                                               DeadCodeRemoverTransformCategory,
                                                                             DspDiagramErrorMessage.NoExecutableCode));
      }
      // After removal, clump attribute lists can still hold terminals that are null or no longer
      // on a diagram. ToList copies the list so entries can be removed while iterating.
      foreach (var clump in dfirRoot.BlockDiagram.GetAllNodes().OfType<ClumpNode>())
      {
        var clumpAttrs = DspDiagramDfirUtilities.GetActorAttributes(clump);
        foreach (var terminal in EnumerableHelper.ConcatIfNotNull(clumpAttrs.InputTerminalsDSPDOrdered, clumpAttrs.OutputTerminalsDSPDOrdered).ToList()
          .Where(terminal => terminal == null || terminal.ParentDiagram == null))
        {
          clumpAttrs.RemoveTerminal(terminal);
        }
      }

      DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After DSPD dead code remover");

      return AsyncHelpers.CompletedTask;
    }

    /// <summary>
    /// Patch all unwired input terminals with a bit eater node
    /// </summary>
    public static void PatchUnwiredInputPorts(DfirRoot dfirRoot)
    {
      // Collects unwired output terminals of data accessors and subdiagram nodes, skipping any
      // that already carry errors. Each one gets its own bit eater.
      var unusedOutputTerminals = dfirRoot.BlockDiagram.Nodes.OfType<DataAccessor>()
                                                            .Where(
                                                              da =>
                                                              da.Terminal.IsOutput && !da.Terminal.IsConnected &&
                                                              !da.HasAnyErrors()).Select(da => da.Terminal).ToList();

      //Capture any output terminals that are unconnected
      foreach (var subDiagNode in dfirRoot.BlockDiagram.GetAllNodes().OfType<SubdiagramNode>().ToList())
      {
        unusedOutputTerminals.AddRange(subDiagNode.OutputTerminals.Where(term => !term.IsConnected && !term.HasAnyErrors()));
      }

      foreach (var terminal in unusedOutputTerminals)
      {
        var bitEaterNode = BitEaterNode.Create(dfirRoot.BlockDiagram, terminal);
        DspDiagramDfirUtilities.InitializeActorAttributes(bitEaterNode, "PortBitEater", 1, 1);
        WiringHelpers.WireTogether(terminal, bitEaterNode.InputTerminal, terminal.SourceModelIds);
      }
    }

    /// <summary>
    /// Remove unwired branch nodes
    /// </summary>
    public static void RemoveUnwiredBranchNodes(DfirRoot dfirRoot)
    {
      var branchNodes =
                dfirRoot.BlockDiagram.GetAllNodes().OfType<BranchNode>().Where(
                  br => br.OutputTerminals.Any(t => !t.IsConnected)).ToList();
      foreach (var node in branchNodes)
      {
        // Once the unwired outputs are dropped, a branch with exactly one output left is replaced
        // by a wire. A branch with none left stays as it is.
        node.RemoveUnconnectedOutputTerminals();
        if (node.OutputTerminals.Count() == 1)
        {
          BranchNode.ReplaceBranchNodeWithWireNode(node);
        }
      }
    }
	}

}
