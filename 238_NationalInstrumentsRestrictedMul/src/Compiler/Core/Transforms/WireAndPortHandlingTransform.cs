/*
 * Turns the diagram's data accessors into connector-pane terminals and cleans up what is left
 * behind. Output-direction accessors get a default value, unwired-default connector settings and a
 * slot named from their index, and input-direction accessors are removed along with their wires.
 * Data items no longer referenced by any accessor are then deleted. After that,
 * use-default-if-unwired is set on case output tunnels, constant propagation runs when any
 * floating-point constant exists, and source model ids are patched last, after every graph change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using Direction = NationalInstruments.Dfir.Direction;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Analysis.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System.Numerics;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Transform which will handle the conversion to connector pane inputs and outputs. 
    /// Additionally it will handle the wires leaving the FIFOs. These get connected directly to inputs or outputs depending on their type.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling"), BackgroundThreadSafe]
    public class WireAndPortHandlingTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Executes the transform.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root on which to perform the transform.</param>
        /// <param name="cancellationToken">A token to check at appropriate intervals for supported cancellation.</param>
        [SuppressMessage("Microsoft.Design", "CA1068:CancellationTokenParametersMustComeLast"),
        SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

            // A debug graph snapshot is taken here and another after accessor handling, bracketing
            // the changes below.
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before FIFO transform");

            var compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            // The index i comes from enumeration order, so the first output-direction accessor
            // gets slot 0 named "L0", the second slot 1 named "L1", and so on.
            dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(da => da.Terminal.Direction == Direction.Output).
                ForEach((fifoInput, i) =>
                {
                    fifoInput.DataItem.DefaultValue = fifoInput.DataItem.DataType.CreateDefaultValue();
                    fifoInput.DataItem.SetConnectorPaneDefaultsFromConfiguration(DataItemConnectorPaneConfiguration.DefaultUnwired);
                    fifoInput.DataItem.UpdateConnectorPaneInfo(i, "L" + i);
                });

            // The query is copied into a list first so that removing nodes does not change the
            // node sequence while it is being walked.
            foreach (var fifoOutput in new List<DataAccessor>(dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>().Where(a => a.Terminal.Direction == Direction.Input)))
            {
                fifoOutput.RemoveFromGraphWithUnwire();
            }

            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After FIFO transform before inlining of subVIs");
            // Running after the removal above means data items referenced only by the removed
            // input-direction accessors now count as unused and are deleted too.
            RemoveUnusedDataItems(dfirRoot);
            SetUseDefaultIfUnwiredOnCaseOutputTunnels useDefaultTransform = new SetUseDefaultIfUnwiredOnCaseOutputTunnels();
            useDefaultTransform.Execute(dfirRoot, cancellationToken);

            // Propagation runs only if some Constant is floating point, or is an array of
            // floating-point elements. A double-array constant triggers it; integer constants
            // alone skip it.
            if (dfirRoot.BlockDiagram.GetAllNodes().OfType<Constant>().Any(c => c.DataType.GetElementTypeIfArray().IsFloatingPoint()))
            {
                await TransformHelper.DoConstantPropAsync(dfirRoot, cancellationToken, compileInfo.SemanticAnalysisTransform.TargetInfo, compileInfo.Host);
            }

            dfirRoot.PatchAllSourceModelIdsToNearestParent();
        }

		/// <summary>
		/// Starts from every data item of the root, strikes off each one still referenced by a
		/// DataAccessor, and removes whatever remains.
		/// </summary>
		private static void RemoveUnusedDataItems(DfirRoot vi)
		{
			//This cleans up any data items for feedback wires that were entirely removed by propogation of negative data values.
			var unusedDataItems = vi.DataItems.ToList();
			foreach (var da in vi.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
			{
				// When several accessors share a data item, the later Remove calls find nothing
				// and return false without effect.
				unusedDataItems.Remove(da.DataItem);
			}

			// The loop walks the copied list rather than the root's collection, so removing items
			// from the graph does not disturb the iteration.
			foreach (var di in unusedDataItems)
			{
				di.RemoveFromGraph();
			}
		}
    }
}
