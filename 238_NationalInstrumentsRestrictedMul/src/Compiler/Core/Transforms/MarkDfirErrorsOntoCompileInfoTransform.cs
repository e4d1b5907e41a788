using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
	/// <summary> 
	/// Marks the DFIR for abandoning compile if DFIR for a node has graphical errors 
	/// </summary> 
	public class MarkDfirErrorsOntoCompileInfoTransform:IDfirTransform
  {
    /// <summary>
    /// Executes the transform.
    /// </summary>
    /// <param name="dfirRoot">The DFIR root object containing the data structures that the transform
    /// will analyze or modify.</param>
    /// <param name="cancellationToken"><see cref="CompileCancellationToken"/> that signals when a compile or transform
    /// should be cancelled.</param>
		public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      // Cancellation throws here instead of returning quietly.
      cancellationToken.ThrowIfCanceled();
      // This only sets the abandon flag. A diagram without errors leaves any earlier setting
      // unchanged.
      if (dfirRoot.CalculateIsBroken())
      {
        DspDiagramCompileInfo.SetAbandonCompile(dfirRoot);
      }
    }
  }
}
