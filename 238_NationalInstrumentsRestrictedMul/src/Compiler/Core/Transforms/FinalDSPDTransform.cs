using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{

    /// <summary>
    /// A series of steps looking forward and backward to generate the outside of the outer SCTL and converting the implementation into what the FPGA compiler expects to see next.
    /// </summary>
    public class FinalDSPDTransform : IDfirTransform
    {
        #region IDfirTransformBase Member
        /// <summary>
        /// A series of steps looking forward and backward to generate the outside of the outer SCTL and converting the implementation into what the FPGA compiler expects to see next.
        /// </summary>
        /// <param name="dfirRoot">contains data relevant to the diagram being compiled.</param>
        /// <param name="cancellationToken">used to cancel the compile</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // An abandoned compile skips the cleanup and leaves the schedule flag unset.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }
            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            // Nested diagrams are searched too, and connected accessors are always kept.
            foreach (var accessor in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(da => !da.Terminal.IsConnected))
            {
                // Remove the accessors of type input/output that were created for the simulation loop.
                // We don't need them in the implementation.
                if (accessor.DataItem.ConnectorPaneIndex == -1)
                {
                    // Only accessors with no connector pane slot (index -1) are removed;
                    // unconnected ones bound to a pane stay.
                    accessor.RemoveFromGraph();
                }
            }
            // It is important to toggle this flag at the end of all MRD specific transforms. 
            // In the FPGA compiler, this flag is used to toggle between 4.1 and 4.5 scheduling.
            // If at any time we have to reschedule refcounts and disepose operations, this flag
            // needs to be off.
            compileInfo.DebugIsTargetTransformScheduleComplete = true;
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "after final dspd transform");
            // This reads the implementation root stored by the SCTL embedding transform.
            DfirDebugHelpers.DSPDWriteDotFile(compileInfo.DebugImplementationDfirForDspDiagram, "Implementation after final dspd transform");
        }
        #endregion
    }
}
