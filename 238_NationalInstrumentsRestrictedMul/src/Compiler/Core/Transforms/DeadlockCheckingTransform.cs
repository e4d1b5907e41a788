using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
  /// <summary>
  /// Perform a deadlock check on the source dataflow topology.
  /// Report a compile error if found
  /// </summary>
  public class DeadlockCheckingTransform : IDfirTransform
  {
    /// <summary>
    /// When true, the deadlock check also takes buffer depths into account. The value is passed
    /// unchanged to ModelValidity.Check.
    /// </summary>
    private readonly bool _considerBufferDepths;
		/// <summary>
    /// Constructor for dead lock checking 
		/// </summary>
		public DeadlockCheckingTransform(bool considerBufferDepths)
    {
      _considerBufferDepths = considerBufferDepths;
    }
    /// <summary>
    /// Executes the transform.
    /// </summary>
    /// <param name="dfirRoot">The DFIR root object containing the data structures that the transform
    /// will analyze or modify.</param>
    /// <param name="cancellationToken"><see cref="CompileCancellationToken"/> that signals when a compile or transform
    /// should be cancelled.</param>
    public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      // Skipped entirely when the compile is being abandoned, so no deadlock messages are produced
      // in that case.
      if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
      {
        return;
      }

      // Marked on every run that passes the abandon check, whether or not a deadlock is found.
      DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, DspDiagramMessages.DeadlockCheckingTransformCategory);

      var modelValidityResult = DoDeadlockCheck(dfirRoot, _considerBufferDepths);

      if (!modelValidityResult.IsDeadlockFree)
      {
        // The error is attached to every wire and node on the reported cycle.
        DSPDHelpers.ReportCyclicErrorOnWiresAndNodes(modelValidityResult.DeadlockCycle, 
          DspDiagramMessages.DeadlockCheckingTransformCategory,
          DspDiagramErrorMessage.ActorInvolvedInDeadlock);
      }
    }

    private static IModelValidityResult<Node, Wire> DoDeadlockCheck(DfirRoot dfirRoot, bool considerBufferDepths)
    {
      // Uses fixed-credit analysis at the diagram's optimization level, with automatic sequential
      // synchronization.
      return ModelValidity.Check(NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir.DfirToAnalysisTuple.CreateAnalysisTupleUsing(dfirRoot, 
                     ImplementationOptions.FixedCredit(
                         dfirRoot.GetDiagramAttributes().OptimizationLevel,
                         true)), AnalysisOptions.AutoSequentialSync, considerBufferDepths);
    }
  }
}
