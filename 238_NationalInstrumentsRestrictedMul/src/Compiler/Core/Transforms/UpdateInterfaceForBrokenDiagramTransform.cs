/*
 * Does work only when the compile is being abandoned, unlike the other transforms, which return
 * early in that case; on a normal compile it changes nothing. In the abandoned case it expands the
 * port data type of every DataAccessor node found anywhere in the block diagram. It then passes
 * the root and the connector pane supplied at construction to the behavioral simulation state
 * machine's empty-diagram transformation.
 */
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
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

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// DFIR transform which does the work of Transforming broken diagrams into DFIR
    /// </summary>
	public class UpdateInterfaceForBrokenDiagramTransform : IDfirTransform
    {
        /// <summary>
        /// This is set once by the constructor and read only in the abandoned-compile branch of
        /// Execute; it is not null-checked here.
        /// </summary>
        private readonly ConnectorPane _connectorPane;

        /// <summary>
        /// Constructs UpdateInterfaceForBrokenDiagramTransform
        /// </summary>
        /// <param name="connectorPane"><see cref="ConnectorPane"/> of the Diagram</param>
		public UpdateInterfaceForBrokenDiagramTransform(ConnectorPane connectorPane)
        {
            _connectorPane = connectorPane;
		}

        /// <summary>
        /// Executes the transform.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root on which to perform the transform.</param>
        /// <param name="cancellationToken">A token to check at appropriate intervals for supported cancellation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The condition is deliberately positive: this branch is the only work the transform
            // does.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                foreach (var da in dfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
                {
                    // Every accessor's port type is expanded before the single call below that
                    // transforms the empty diagram.
                    BehavioralSimulationUtilities.ExpandPortDataType(da);
                }

                BehavioralSimulationStateMachine.TransformEmptyDiagram(dfirRoot, _connectorPane);
            }
        }
    }
}
