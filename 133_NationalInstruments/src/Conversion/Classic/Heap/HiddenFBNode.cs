using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Classic hidden feedback node. Its Delay and slave input node are read from heap tags and
    /// converted into a single FeedbackNode.
    /// </summary>
    [ClassID(ClassID.HiddenFBNode)]
    public class HiddenFBNode : Node
    {
        /// <summary>
        /// Gets or sets the delay count.
        /// </summary>
        [HeapTagName(HeapTagName.FeedbackNodeDelay)]
        [TagDataType(TagDataType.Int32)]
        public Int32 Delay { get; set; }
        
        /// <summary>
        /// Gets or sets the haunted slave FB Input node. 
        /// </summary>
        [HeapTagName(HeapTagName.SlaveFBInputNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public SlaveFBInputNode SlaveFBInputNode { get; set; }

        /// <summary>
        /// Runs after the heap traversal. It builds the FeedbackNode from the chain LeftFeedback,
        /// RightFeedback and InitializeFeedback found through the first terminal. If any link in
        /// that chain is missing, it only reports the node as not implemented.
        /// </summary>
        internal async override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            bool hasLoopInitializer = false;
            bool hasClusterNameMismatch = false;

            // Collect the objects required for the FeedbackNode conversion
            LeftFeedback leftFeedback = null;
            RightFeedback rightFeedback = null;
            InitializeFeedback initializeFeedback = null;
            if (Terminals.Count > 0 && Terminals[0].IsValid)
            {
                leftFeedback = Terminals[0].Controller as LeftFeedback;
                if (leftFeedback != null)
                {
                    rightFeedback = leftFeedback.RightController as RightFeedback;
                    if (rightFeedback != null)
                    {
                        initializeFeedback = rightFeedback.LeftControllers.OfType<InitializeFeedback>().FirstOrDefault();
                        if (initializeFeedback != null)
                        {
                            hasLoopInitializer = (initializeFeedback.Loop != null);
                        }
                    }
                }
            }
            // Without the full chain the node cannot be rebuilt, so nothing is added to the
            // diagram.
            if (leftFeedback == null || rightFeedback == null || initializeFeedback == null)
            {
                NotImplemented(context, ClassicNodeResources.FeedbackNode);
                return;
            }

            // Find the Initialize Node
            Terminal initializeTerminal = Terminals.FirstOrDefault((Terminal t) => (t.Controller is InitializeFeedback));

            // Create the FeedbackNode
            FeedbackNode nextGenNode = context.VirtualInstrument.CreateNode<FeedbackNode>();
            context.VirtualInstrument.AddNode(nextGenNode, Bounds, Label);

            // Configure the FeedbackNode
            nextGenNode.ArrowDirection = rightFeedback.GetFlag(BasicObjectFlag.ClearColorChgMask) ? ArrowDirection.Right : ArrowDirection.Left;
            if (SlaveFBInputNode.InputTerminals.Any((t) => (t.Controller as ConditionalFeedbackDCO) != null))
            {
                // When any input is a conditional feedback terminal, the second input of the slave
                // node is the one mapped to the enable terminal. This assumes at least two inputs
                // in that case.
                context.TerminalMapping.CreateTerminalMapping(SlaveFBInputNode.InputTerminals.ToArray()[1], nextGenNode.EnableTerminal);
                nextGenNode.EnableTerminalVisible = true;
            }
            else
            {
                nextGenNode.EnableTerminalVisible = false;
            }

            // Convert the type of the node
            TypeConversionResult inputTypeConversionResult = await context.ClassicConverter.ConversionEntry.ConvertTypeAsync(SlaveFBInputNode.InputTerminals.First().Controller.Type);

            // Check for a simple cluster name mismatch
            hasClusterNameMismatch = ((OutputTerminals.First().OwnerSignal != null)
                                    && (SlaveFBInputNode.InputTerminals.First().OwnerSignal != null)
                                    && ClassicConversionHelpers.HasSimpleClusterNameMismatch(SlaveFBInputNode.InputTerminals.First().OwnerSignal.Terminals.First().Controller.Type, OutputTerminals.First().Controller.Type));

            // Without a loop initializer, the classic initializer input maps directly onto the new
            // initializer terminal.
            if (!hasLoopInitializer)
            {
                // Create terminal mapping for input terminal
                context.TerminalMapping.CreateTerminalMapping(InputTerminals.ToList()[0], nextGenNode.InitializerTerminal);

                if (!hasClusterNameMismatch)
                {
                    // Create terminal mapping for output terminal
                    context.TerminalMapping.CreateTerminalMapping(OutputTerminals.ToList()[0], nextGenNode.OutputTerminal);
                }
                else
                {
                    // Insert a Coerce Node and map the output terminal to the terminal of the Coerce Node, which will have the "correct" cluster name
                    TypeConversionResult coerceTypeConversionResult = await (context.ClassicConverter.ConversionEntry.ConvertTypeAsync(OutputTerminals.First().Controller.Type));
                    // The coerce node sits between the FeedbackNode output and the classic output.
                    // Downstream wires then keep the cluster names the classic output type
                    // carries.
                    await ClassicConversionHelpers.CreateAndInsertCoerceToTypeNodeAsync(context, coerceTypeConversionResult.ConvertedType, OutputTerminals.First(), nextGenNode.OutputTerminal, Bounds, true);

                    context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
                }   
            }
            else
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.FeedbackNodeLoopInitializerNotSupported());
                // Replaces the node-level initialize terminal with the matching terminal on the
                // loop. The tunnel found from it locates the structure that the counter chain must
                // reach.
                initializeTerminal = initializeFeedback.Loop.Terminals.First((Terminal t) => (t.Controller == initializeFeedback));
                await HandleLoopInitializerAsync(context, initializeFeedback, initializeTerminal, nextGenNode, inputTypeConversionResult);

                // Give the user a warning about the cluster name mismatch. This warning only needs to be logged if a loop initializer is present. 
                // If no loop is present, then the cluster name mismatch is inherently supported. 
                if (hasClusterNameMismatch)
                {
                    // Only logged here, because this path wires through the select and never
                    // inserts the coerce node.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ClusterNameMismatchNotSupported());
                }
            }

            // Create terminal mapping for input terminal
            context.TerminalMapping.CreateTerminalMapping(SlaveFBInputNode.InputTerminals.First(), nextGenNode.InputTerminal);

            // Logging of initialize on load not supported
            if (initializeTerminal != null)
            {
                // Reports initialize-on-compile-or-load when the initializer is unwired, or when
                // it is wired but the group-locked flag is set.
                if (initializeTerminal.OwnerSignal == null || (initializeTerminal.OwnerSignal != null && GetFlag(BasicObjectFlag.GrpLockedMask)))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.FeedbackNodeInitializeOnCompileOrLoadNotSupported());
                }  
            }

            // Set the delay count
            nextGenNode.DelayCount = Delay;

            // Logging of type of node not supported
            if (!inputTypeConversionResult.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(inputTypeConversionResult.FirstErrorString, ClassicNodeResources.FeedbackNode));
            }
            else if (initializeTerminal != null && (initializeTerminal.OwnerSignal == null || hasLoopInitializer) && inputTypeConversionResult.ConvertedType.IsOrContainsFixedSizeArray())
            {
                // Convert the type of the initializer and create a constant with the synthesized default value
                object constantInitialValue = inputTypeConversionResult.ConvertedType.CreateAllocatedDefaultArrayValueForEditTime();
                await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(context, inputTypeConversionResult.ConvertedType, Bounds, nextGenNode.InitializerTerminal, true, constantInitialValue);
            }
        }

        /// <summary>
        /// Converts a Feedback Node which is controlled by a loop initializer to the next-gen. 
        /// </summary>
        private async Task HandleLoopInitializerAsync(BasicObjectConversionContext context, InitializeFeedback initializeFeedback, Terminal initializeTerminal, FeedbackNode nextGenNode, TypeConversionResult inputTypeConversionResult)
        {
            // Failure is tolerated here. The result only feeds the array check, which requires
            // success.
            TypeConversionResult initializeNodeTypeConversionResult = ClassicConversionHelpers.TryConvertType(context, initializeFeedback.Type);

            // True only when both types converted and only the initializer side is an array. This
            // covers an initializer array built up by loops around the node.
            bool arrayBuildsWithinLoops = (inputTypeConversionResult.Success && 
                                           initializeNodeTypeConversionResult.Success && 
                                           initializeNodeTypeConversionResult.ConvertedType.IsArray() &&
                                           !inputTypeConversionResult.ConvertedType.IsArray());

            // Add a select node diagram output of the tunnels. This node will determine whether the feedback is delivered or the loop is initialized
            var nextGenSelect = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.Select>();
            context.VirtualInstrument.AddNode(nextGenSelect, Bounds, null);
            // In the loop-initializer case the select output takes over the old output mapping.
            // That is why the direct output mapping, and the coerce step, are only done in the
            // branch without a loop initializer.
            context.TerminalMapping.CreateTerminalMapping(OutputTerminals.ToList()[0], nextGenSelect.OutputTerminal);

            // Wire the output of regular iterations of the FeedbackNode
            context.VirtualInstrument.CurrentDiagram.WireWithin(nextGenSelect.FalseValueTerminal, nextGenNode.OutputTerminal);

            // Get the tunnel the loop initializer is wired to
            NationalInstruments.SourceModel.Terminal tunnelTerminal = (NationalInstruments.SourceModel.Terminal)context.TerminalMapping.GetTerminal(initializeTerminal);
            // The casts assume the mapped terminal belongs to a tunnel on a structure that sits in
            // a diagram. Any other shape throws InvalidCastException.
            NationalInstruments.SourceModel.Tunnel newTunnel = (NationalInstruments.SourceModel.Tunnel)tunnelTerminal.Owner;
            NationalInstruments.SourceModel.Structure owningStructure = (NationalInstruments.SourceModel.Structure)newTunnel.Owner;
            NationalInstruments.SourceModel.Diagram owningStructureParentDiagram = (NationalInstruments.SourceModel.Diagram)owningStructure.Owner;

            // Add an increment node to the diagram
            Increment incrementNode = context.VirtualInstrument.CreateNode<Increment>();
            context.VirtualInstrument.AddNode(incrementNode, Bounds, null);

            // Placeholders for the WireableTerminals to wire to for each hop along the tunnel chain
            WireableTerminal leftTerminal = incrementNode.InputTerminal;
            WireableTerminal rightTerminal = incrementNode.OutputTerminal;

            // Support an optional enable terminal by using a select function to control the flow of the terminal
            if (nextGenNode.EnableTerminalVisible)
            {
                var select = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.Select>();
                context.VirtualInstrument.AddNode(select, Bounds, null);
                context.VirtualInstrument.CurrentDiagram.WireWithin(nextGenNode.EnableTerminal, select.SelectTerminal);
                context.VirtualInstrument.CurrentDiagram.WireWithin(incrementNode.InputTerminal, select.FalseValueTerminal);
                context.VirtualInstrument.CurrentDiagram.WireWithin(incrementNode.OutputTerminal, select.TrueValueTerminal);

                // With an enable terminal, the counter only advances when enable is true. A false
                // enable passes the old count through, so disabled iterations do not use up the
                // delay.
                rightTerminal = select.OutputTerminal;
            }

            // Include special functionality for array types.
            // Build array nodes inside of anything like a loop or event case structure complicates the converter enough that we do not support it.
            WireableTerminal initialValueDestinationTerminal;
            // The initializer reaches the select either directly or through the array index. Later
            // tunnels are wired to whichever destination is chosen here.
            if (arrayBuildsWithinLoops)
            {
                ArrayIndex arrayIndex = context.VirtualInstrument.CreateNode<ArrayIndex>();
                context.VirtualInstrument.AddNode(arrayIndex, Bounds, null);
                initialValueDestinationTerminal = arrayIndex.ArrayInTerminal;
                // When the initializer is an array but the feedback type is not, element [counter]
                // is picked. Each delayed iteration then gets its own element, for example element
                // 0, then element 1.
                context.VirtualInstrument.CurrentDiagram.WireWithin(incrementNode.InputTerminal, arrayIndex.GetIndexTerminal(0, 0));
                context.VirtualInstrument.CurrentDiagram.WireWithin(arrayIndex.GetElementOutTerminal(0), nextGenSelect.TrueValueTerminal);
            }
            else
            {
                initialValueDestinationTerminal = nextGenSelect.TrueValueTerminal;
            }

            // Create a node which is true if the our index (i) is less than the delay
            IsLess checkLessThan = context.VirtualInstrument.CreateNode<IsLess>();
            context.VirtualInstrument.AddNode(checkLessThan, Bounds, null);
            context.VirtualInstrument.CurrentDiagram.WireWithin(incrementNode.InputTerminal, checkLessThan.XTerminal);
            var delayLiteral = await context.VirtualInstrument.CreateLiteralAsync(SolvaNia.Int32, Delay);
            context.VirtualInstrument.AddNode(delayLiteral, Bounds, null);
            context.VirtualInstrument.CurrentDiagram.WireWithin(delayLiteral.OutputTerminal, checkLessThan.YTerminal);
            // The select delivers the initializer while the counter is less than Delay, and the
            // feedback output otherwise. With a Delay of 0 the feedback is always chosen.
            context.VirtualInstrument.CurrentDiagram.WireWithin(checkLessThan.OutputTerminal, nextGenSelect.SelectTerminal);

            // Enclose the increment with tunnels until we find the desired structure
            NationalInstruments.SourceModel.Diagram currentDiagram = incrementNode.OwningDiagram;
            // Walks outward one diagram at a time, from the diagram holding the increment up to
            // the diagram that owns the structure with the initializer tunnel. Each hop carries
            // the counter through a shift register or a pair of tunnels, and carries the initial
            // value through a left tunnel. The outermost leftTerminal is what gets seeded at the
            // end.
            while (currentDiagram != owningStructureParentDiagram)
            {
                // Make the tunnel
                NationalInstruments.SourceModel.Structure currentStructure = (NationalInstruments.SourceModel.Structure)currentDiagram.Owner;
                // No extra tunnel is made on the structure whose owning diagram is the target. At
                // that level the existing newTunnel carries the initial value, and it is wired
                // after the loop.
                if (currentStructure.OwningDiagram != owningStructureParentDiagram)
                {
                    BorderNode newBorderNode = currentStructure.MakeDefaultBorderNode(currentDiagram, currentStructure.OwningDiagram, null, null);
                    newBorderNode.Docking = BorderNodeDocking.Left;
                    currentDiagram.WireWithin(newBorderNode.GetAssociatedTerminal(currentDiagram), initialValueDestinationTerminal);
                    // The next outer hop wires into this tunnel's outer side, so the value enters
                    // from the outside.
                    initialValueDestinationTerminal = newBorderNode.PrimaryOuterTerminal;
                }

                // Make the shift register
                NationalInstruments.VI.SourceModel.Loop loop = currentStructure as NationalInstruments.VI.SourceModel.Loop;
                StackedStructure stackedStructure = currentStructure as StackedStructure;
                if (loop != null)
                {
                    var shiftRegister = loop.MakeShiftRegisters();
                    currentDiagram.WireWithin(leftTerminal, shiftRegister.LeftShiftRegister.InnerTerminal);
                    currentDiagram.WireWithin(rightTerminal, shiftRegister.InnerTerminal);

                    leftTerminal = shiftRegister.LeftShiftRegister.OuterTerminal;
                    rightTerminal = shiftRegister.OuterTerminal;
                    // Moves one level out. The loop ends once this equals the target diagram.
                    currentDiagram = loop.OwningDiagram;
                }
                // Make the tunnels for a stacked structure and wire them through each of the other nested diagrams.
                else if (stackedStructure != null)
                {
                    // A stacked structure gets a left and a right tunnel. Every other frame wires
                    // left straight to right, so the counter keeps its value whichever frame runs.
                    StackedStructureTunnel leftStackedStructureTunnel = (StackedStructureTunnel)stackedStructure.MakeDefaultBorderNode(currentDiagram, stackedStructure.OwningDiagram, null, null);
                    leftStackedStructureTunnel.Docking = BorderNodeDocking.Left;
                    currentDiagram.WireWithin(leftTerminal, leftStackedStructureTunnel.GetTerminalInDiagram(currentDiagram));

                    StackedStructureTunnel rightStackedStructureTunnel = (StackedStructureTunnel)stackedStructure.MakeDefaultBorderNode(currentDiagram, stackedStructure.OwningDiagram, null, null);
                    rightStackedStructureTunnel.Docking = BorderNodeDocking.Right;
                    currentDiagram.WireWithin(rightTerminal, rightStackedStructureTunnel.GetTerminalInDiagram(currentDiagram));

                    foreach (NestedDiagram nestedDiagram in stackedStructure.NestedDiagrams.Where((NestedDiagram d) => d != currentDiagram))
                    {
                        nestedDiagram.WireWithin(leftStackedStructureTunnel.GetTerminalInDiagram(nestedDiagram), rightStackedStructureTunnel.GetTerminalInDiagram(nestedDiagram));
                    }

                    leftTerminal = leftStackedStructureTunnel.PrimaryOuterTerminal;
                    rightTerminal = rightStackedStructureTunnel.PrimaryOuterTerminal;
                    currentDiagram = stackedStructure.OwningDiagram;
                }
                // Make a tunnel for the structure
                else
                {
                    BorderNode leftTunnel = currentStructure.MakeDefaultBorderNode(currentDiagram, currentStructure.OwningDiagram, null, null);
                    leftTunnel.Docking = BorderNodeDocking.Left;
                    currentDiagram.WireWithin(leftTerminal, leftTunnel.PrimaryInnerTerminals.First());

                    BorderNode rightTunnel = currentStructure.MakeDefaultBorderNode(currentDiagram, currentStructure.OwningDiagram, null, null);
                    rightTunnel.Docking = BorderNodeDocking.Right;
                    currentDiagram.WireWithin(rightTerminal, rightTunnel.PrimaryInnerTerminals.First());

                    leftTerminal = leftTunnel.PrimaryOuterTerminal;
                    rightTerminal = rightTunnel.PrimaryOuterTerminal;
                    currentDiagram = currentStructure.OwningDiagram;
                }
            }

            // Finish by wiring the initial value to the tunnel on the original structure 
            owningStructure.OwningDiagram.WireWithin(newTunnel.InnerTerminals.First(), initialValueDestinationTerminal);

            // Then creating the wiring for the initial value of the tunnel
            Literal literal = await context.VirtualInstrument.CreateLiteralAsync(SolvaNia.Int32, 0);
            // Seeds the counter with 0 outside the outermost structure, so the count restarts each
            // time that structure starts. For example, with Delay 2, counter values 0 and 1 select
            // the initial value and 2 onward select the feedback.
            owningStructureParentDiagram.AddNode(literal);
            owningStructureParentDiagram.WireWithin(literal.OutputTerminal, leftTerminal);
        }
    }

    /// <summary>
    /// Plain holder for image-reference heap tags. It has no behaviour, and the Data members are
    /// stored as read.
    /// </summary>
    public class ImageProxy
    {
        #region Public properties for each heap tag

        /// <summary>
        /// Gets or sets the resource
        /// </summary>
        [HeapTagName(HeapTagName.ResourceID)]
        [TagDataType(TagDataType.Int32)]
        public Int32 ResourceID { get; set; }

        /// <summary>
        /// Gets or sets the internal resource
        /// </summary>
        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int32)]
        public Int32 InternalResourceID { get; set; }

        /// <summary>
        /// Gets or sets the first data value
        /// </summary>
        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int32)]
        public Int32 Data1  { get; set; }

        /// <summary>
        /// Gets or sets the second data value
        /// </summary>
        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Point)]
        public System.Drawing.Point Data2  { get; set; }

        /// <summary>
        /// Gets or sets the third data value
        /// </summary>
        [HeapTagName(HeapTagName.ActiveThumb)]
        [TagDataType(TagDataType.Point)]
        public System.Drawing.Point Data3  { get; set; }

        #endregion
    }
}
