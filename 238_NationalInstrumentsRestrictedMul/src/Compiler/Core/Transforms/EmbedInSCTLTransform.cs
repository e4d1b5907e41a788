using NationalInstruments.Fpga.DataTypes;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.DataTypes;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.FIFOHandling;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Transform embeds compiled DSP higher level IP in a INI scripted-SCTL. The FPGA compiler supports SCTL levels of hierarchy only.
    /// </summary>
    public class EmbedInSCTLTransform : IDfirTransform
    {
        #region IDfirTransformBase Member
        /// <summary>
        /// Transform embeds compiled DSP higher level IP in a INI-wrapped SCTL.
        /// </summary>
        /// <param name="dfirRoot">contains data relevant to the diagram being compiled.</param>
        /// <param name="cancellationToken">used to cancel the compile</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }
            DspDiagramCompileInfo compileInfo = DspDiagramCompileInfoAttributeHelper.GetCompileInfo(dfirRoot);
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Before embedding in SCTL transform");
            // For example, an identifier "Filter" gives a sub-definition named "impl_Filter.gcdl"
            // under this root's name.
            NationalInstruments.ExecutionFramework.CompilableDefinitionName sctlName = dfirRoot.Name.CreateSubDefinitionName("impl_" + dfirRoot.LastNameStringIdentifier + ".gcdl");
            BuildSpec callerBuildSpec = dfirRoot.BuildSpec;
            BuildSpec calleeBuildSpec = callerBuildSpec.TargetCompiler.CreateChildBuildSpec(callerBuildSpec, sctlName);
            // The copy is taken before the outer nodes are removed below, so the implementation
            // keeps the full diagram while this root is emptied.
            DfirRoot corePipeline = dfirRoot.Copy(sctlName, calleeBuildSpec);
            corePipeline.Reentrancy = Reentrancy.Serial;
            ClockDrivenLoop.MarkDfirRootOnClockDrivenLoopTarget(corePipeline);

            // The corePipeline is set as an implementation dfir for the outer SCTL
            // that will be created to carry the clocking and synchronization constructs.
            // The core pipeline later has all its reflection unmarked when compiled as a top level component.
            // At this point it is marked. If held onto, in this form, the reflection markers will reapply 4.1 version of the transform and build a chassis again, but UI built chassis will have priority.
            // If the SCTL decides to discard this implementation, reflection will not reapply to the core pipeline and it won't be unmarked, leaving it as a broken component. 
            // We need to unmark the RootOnClockDrivenLoop and unmark reflectors and apply the nearest dfir reflector to the corePipeline. 
            ClockDrivenLoop.UnmarkDfirRootOnClockDrivenLoopTarget(dfirRoot);
            DfirReflectionUtilities.RemoveAllReflectors(corePipeline);
            DfirReflectionUtilities.SetReflectorOnOutlinedDfirRoot(corePipeline, dfirRoot);
            DfirDebugHelpers.DSPDWriteDotFile(corePipeline, "Subdspd");

            // Remove nodes from outer diagram.
            foreach (var node in dfirRoot.BlockDiagram.Nodes.Where(i => !(i is Wire)).ToList())
            {
                // The data item behind each accessor is removed too, so the outer interface is
                // rebuilt from the items created below.
                if (node is DataAccessor accessor)
                {
                    accessor.DataItem.RemoveFromGraph();
                }
                node.RemoveFromGraphWithUnwire();
            }

            // Create an Outer SCTL that contains the implementation.
            var clockDataItem = dfirRoot.CreateDataItem("Clock", ClockDataType.Type, null);
            var clockAccessor = DataAccessor.Create(dfirRoot.BlockDiagram, clockDataItem, Direction.Input);
            // The clock input is checked against the selected clock frequency before it drives the
            // loop.
            WiringHelpers.WireTogether(ClockValidatorNode.Create(dfirRoot.BlockDiagram, compileInfo.SelectedClockFrequencyHertz).Terminal, clockAccessor.Terminal);

            var scriptedRoot = ClockDrivenLoop.Script(dfirRoot.BlockDiagram, clockAccessor.Terminal);
            var resolver = corePipeline.BlockDiagram.FindResolver();
            // The scripted loop shares the implementation's resolver.
            scriptedRoot.AddResolver(resolver);

            var constNode = Constant.Create(scriptedRoot.Diagram, false, PFTypes.Boolean);
            // The loop condition is a constant false, so it never changes at run time.
            WiringHelpers.WireTogether(constNode.OutputTerminal, ((Node)scriptedRoot.LoopCondition).Terminals.First());
            var methodCall = MethodCall.Create(scriptedRoot.Diagram, corePipeline);
            var fifoPortCompileData = compileInfo.PortCompileData.ToArray();
            var implAccessors = corePipeline.BlockDiagram.Nodes.OfType<DataAccessor>().ToList();
            // Without FIFO ports, no frame or FIFO is created and the method call terminals stay
            // unwired.
            if (fifoPortCompileData.Any())
            {
                Frame.Create(dfirRoot.BlockDiagram);
                // Connector pane indices follow port order from 1, so three ports get 1, 2 and 3.
                int connectionPaneIndex = 1;
                foreach (IPortCompileData portData in fifoPortCompileData)
                {
                    var portName = portData.Name;
                    var fifoAccessorName = portName + "FifoAccessor";
                    // For a port named "In" this finds the implementation accessor labelled
                    // "InFifoAccessor"; its connector pane index picks the method call terminal
                    // below.
                    var implAccessorToDrop = DSPDHelpers.FindAccessorWithLabel(implAccessors, fifoAccessorName);
                    // Each port gets its own FIFO, sized by its depth and empty threshold.
                    var fifoInstance = new FIFO(portData.FifoDepth, portData.ParameterType, dfirRoot, portData.FifoEmptyThreshold);
                    Terminal fifoTerminal = fifoInstance.DropFIFONode();

                    // The data item takes its type from the FIFO terminal, so the outer port
                    // carries the FIFO's type.
                    var newItem = dfirRoot.CreateDataItem(portData.Name,
                                                              fifoTerminal.DataType,
                                                              null,
                                                              NIParameterPassingRule.ByVal,
                                                              NIParameterPassingRule.PairedBuffer,
                                                              connectionPaneIndex);
                    newItem.UpdateConnectorPaneInfo(connectionPaneIndex, portData.TerminalIdentifier);

                    
                    var dataaccessor = DataAccessor.Create(dfirRoot.BlockDiagram, newItem, Direction.Output);
                    WiringHelpers.WireTogether(fifoTerminal, dataaccessor.Terminal);
                    // The same FIFO terminal drives the outer accessor and the method call input;
                    // allowOverwrite lets it replace an existing connection on that terminal.
                    var methodCallTerminal = methodCall.Terminals[implAccessorToDrop.DataItem.ConnectorPaneIndex];
                    methodCallTerminal.Disconnect();
                    WiringHelpers.WireTogether(fifoTerminal, methodCallTerminal);
                    connectionPaneIndex++;
                }
            }
            // Make sure that all DFIR root follows the same granularity of id generation
            dfirRoot.PatchAllSourceModelIdsToNearestParent();
            corePipeline.PatchAllSourceModelIdsToNearestParent();
            // The same implementation root goes into both fields; the final transform reads the
            // debug one.
            compileInfo.DebugImplementationDfirForDspDiagram = corePipeline;
            compileInfo.CoreDspImplementationForFpga = corePipeline;
            DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "End of embedding in SCTL transform");
        }
        #endregion
    }
}
