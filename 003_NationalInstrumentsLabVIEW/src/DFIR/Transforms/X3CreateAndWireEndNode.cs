/*
 * When the VI is flagged as containing an asynchronous datalogging call, either appends a write to
 * the global X3DatalogGlobalStopCondition or reports the error X3UnlimitedDatalogInMyBlock. The
 * write, a true constant wired into the global's input inside a new flat sequence frame on the
 * first diagram, happens only for a VI whose name ends in ".ev3p" and that the injected top-level
 * delegate accepts. Order connections then make the frame wait for each node on that diagram
 * marked X3UnwiredSequenceOut.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.DFIR.Transforms.Decomposition;
using System;
namespace NationalInstruments.LabVIEW.DFIR.Transforms
{   
    /// <summary>
    /// Creates flat sequence frame, global, and wires together X3 EndNode for unlimited datalogging locks
    /// </summary>
    public class X3CreateAndWireEndNode : IDFIRTransform
    {
        private IsTopLevelVI _isTopLevelVI;
        private ReportError _reportError;

        /// <summary>
        /// Ctor to initialize delegates
        /// </summary>
        /// <param name="isTopLevelVI">Delegate that determines if a VI is a top-level VI</param>
        /// <param name="reportError">Delegate for reporting errors</param>
        public X3CreateAndWireEndNode(IsTopLevelVI isTopLevelVI, ReportError reportError)
        {
            _isTopLevelVI = isTopLevelVI;
            _reportError = reportError;
        }

        /// <summary>
        /// Executes the transform
        /// </summary>
        /// <param name="dfirVI">the dfir representation of this VI</param>
        public void Execute(VirtualInstrument dfirVI)
        {
            // The token is created if the VI lacks it, so the lookup never fails; a false flag
            // leaves the VI unchanged.
            SparseAttributeToken<bool> hasAsyncDatalogCallToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>("X3VIContainsAsynchDataLoggingCall");

            if (dfirVI.GetAttribute(hasAsyncDatalogCallToken))
            {
                if (dfirVI.VI.Name.EndsWith(".ev3p", StringComparison.Ordinal) && _isTopLevelVI(dfirVI.Name))
                {
                    SparseAttributeToken<bool> unwiredSequenceOutToken = dfirVI.GetOrCreateNamedSparseAttributeToken<bool>("X3UnwiredSequenceOut");
                    Diagram diagram = dfirVI.Diagrams[0];
                    FlatSequenceFrame flatSequence = FlatSequenceFrame.Create(diagram);
                    ConfigurableGlobal globalStopCondition = ConfigurableGlobal.Create(flatSequence.Diagram, "X3DatalogGlobalStopCondition", 1);
                    Terminal stopConditionTerminal = globalStopCondition.Terminals[0];
                    // Making the global's first terminal a Boolean input turns the node into a
                    // write of the constant true.
                    stopConditionTerminal.Direction = Direction.Input;
                    stopConditionTerminal.DataType = BuiltinDataType.Boolean;
                    Constant booleanConstant = Constant.Create(flatSequence.Diagram, true);
                    Wire.Create(flatSequence.Diagram, new Terminal[] { booleanConstant.OutputTerminal, stopConditionTerminal });

                    foreach (Node node in diagram.Nodes)
                    {
                        // Only nodes directly on this diagram are checked; each marked one gets an
                        // order edge into the frame, so the stop condition is set after all of
                        // them.
                        if (node.GetAttribute(unwiredSequenceOutToken))
                        {
                            Node.CreateOrderConnection(node, flatSequence);
                        }
                    }
                }
                else
                {
                    _reportError("X3UnlimitedDatalogInMyBlock");
                }
            }
        }
    }
}
