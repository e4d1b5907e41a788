using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Rxe
{
    /// <summary>
    /// CodeGenVisitor for V2 schema
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
    public class RXECodeGenVisitor : CodeGenVisitor
    {
        /// <summary>
        /// Ctor for CodeGenVisitor
        /// </summary>
        /// <param name="builder">ModuleBuilder</param>
        public RXECodeGenVisitor(ModuleBuilder builder) : base(builder) {}
        /// <summary>
        /// Visit a diagram which contains a set of nodes
        /// </summary>
        /// <param name="diagram">Diagram</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            // This keeps a direct reference to the diagram's clump generator, because visiting the
            // nodes can replace Generator.
            ByteCodeGenerator clumpCodeGenerator = null;

            // Initialize the ByteCodeGenerator for the right clump and diagram.
            var clumpEndCount = diagram.Nodes.Where(node => node is ClumpEnd).Count();
            // The diagram gets its own clump if it has clump ends in it or if it is the root diagram.
            bool hasMultipleClumps = (clumpEndCount > 0) || (diagram.ParentNode is VirtualInstrument);
            // Inner diagrams with no ClumpEnd nodes are emitted into whatever generator is
            // current. They add no code end of their own.
            if (hasMultipleClumps)
            {
                ClumpBuilder diagramClump;
                // Clumps for whole diagrams are keyed by the negated diagram ClumpId, so they
                // never share a key with the positive ids that ClumpStart nodes use.
                if (ViBuilder.Clumps.ContainsKey(-diagram.ClumpId))
                {
                    diagramClump = ViBuilder.Clumps[-diagram.ClumpId];
                }
                else
                {
                    diagramClump = ViBuilder.DefineOrGetClump(-diagram.ClumpId);
                }
                Generator = diagramClump.CodeGenerator;
                clumpCodeGenerator = Generator;
            }
            foreach (var n in diagram.Nodes)
            {
                n.AcceptVisitor(this);
            }
            if (hasMultipleClumps)
            {
                // A subVI's root clump returns to its caller through the store recorded on the
                // root clump, rather than simply ending.
                if (ViBuilder.IsSubVI && diagram.ParentNode is VirtualInstrument)
                {
                    Generator.EmitCodeEnd("Return", ViBuilder.RootClump.CallingClumpStore);
                }
                else if (diagram.ParentNode is VirtualInstrument && clumpEndCount == 0)
                {
                    // The root diagram of a top-level VI has no ClumpEnd to end its clump, so the
                    // end is emitted here on the saved generator.
                    clumpCodeGenerator.EmitCodeEnd("CodeEnd");
                }
                else if (diagram.ParentNode is Loop || diagram.ParentNode is FlatSequenceFrame || diagram.ParentNode is CaseStructure)
                {
                    // do nothing here, because the clumps are returned before or after the structure diagram is finished.
                }
                else
                {
                    Generator.EmitCodeEnd("CodeEnd");
                }
            }
        }
        /// <summary>
        /// Visit a for loop
        /// </summary>
        /// <param name="forLoop">ForLoop</param>
        protected override void VisitForLoop(ForLoop forLoop)
        {
            var forLoopStart = Generator.DefineLabel();

            // Visit left shift registers to initialize (just a simple move)
            foreach (var lsr in forLoop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(lsr);
            }

            // Loop Index
            var index = AllocMap.Find(forLoop.LoopIndex.GetInnerTerminal(0, 0));        // Alloc for loop index output terminal

            // Loop Max
            var max = AllocMap.Find(forLoop.LoopMax.GetInnerTerminal(0, 0));            //  Alloc for input terminal for loop count
            var maxExact = ViBuilder.DefineLocal(max.BuilderType);                      //  Allocate space on the stack frame

            Generator.Emit("Move", new List<object> { index, ModuleBuilder.DefineConstant(0) }, false);     // Set the loop index to 0
            Generator.Emit("Move", new List<object> { max, AllocMap.Find(forLoop.LoopMax.GetOuterTerminal(0)) }, false);// Move the loop max value to the loop max terminal
            // The loop exits when index >= count - 1, and that check comes after the body. For a
            // count of 3 the body runs with index 0, 1 and 2, and the exit is taken after index 2.
            Generator.Emit("Subtract", new List<object> { maxExact, max, ModuleBuilder.DefineConstant(1) }, false);    // The last index is the loop count minus one
            // A loop count of zero or less skips the body entirely.
            Label skipLabel = Generator.DefineLabel();
            Generator.Emit("CompareAndJump", skipLabel, ConditionCode.LessThan, maxExact, index);

            // When the body is split into clumps, it runs in its own clump. The body is reached
            // through a Call and repeated by re-finishing the clump rather than by a backward
            // jump.
            if (forLoop.Diagrams.First().Nodes.Where(node => node is ClumpEnd).Count() > 0)
            {
                int diagramClumpId = -forLoop.Diagrams.First().ClumpId;
                ClumpBuilder newClump = ViBuilder.DefineOrGetClump(diagramClumpId);

                DataBuilder rootStore = ViBuilder.DefineLocal(BuiltinDataType.UInt32, null);
                newClump.CallingClumpStore = rootStore;
                Generator.Emit("Call", newClump);
                Generator.MarkLabel(skipLabel);
                var returnCodeGenerator = Generator;
                // FireCount is fixed at 1 so the body clump depends only on this Call. It does not
                // count its dataflow predecessors.
                newClump.FireCount = 1;

                VisitStructure(forLoop);

                Label doneLabel = Generator.DefineLabel();
                // The exit test comes before the increment, so it compares the index the body just
                // used.
                Generator.Emit("CompareAndJump", doneLabel, ConditionCode.GreaterThanOrEqualTo, index, maxExact);
                Generator.Emit("Add", new List<object> { index, index, ModuleBuilder.DefineConstant(1) }, false);

                // Each further iteration re-finishes the same clump instead of jumping within it.
                Generator.Emit("RxeFinishClumpImmediate", newClump);
                Generator.MarkLabel(doneLabel);
                Generator.EmitCodeEnd("Return", newClump.CallingClumpStore);
                // Later code for the enclosing diagram must go to the caller's generator, not the
                // body clump's.
                Generator = returnCodeGenerator;
            }
            else
            {
                // Put the FOR-LOOP label here
                Generator.MarkLabel(forLoopStart);

                VisitStructure(forLoop);        // Visit the For Loop diagram structure

                // Compare index and input count to determine if this is the last iteration
                Label doneLabel = Generator.DefineLabel();
                Generator.Emit("CompareAndJump", doneLabel, ConditionCode.GreaterThanOrEqualTo, index, maxExact);
                Generator.Emit("Add", new List<object> { index, index, ModuleBuilder.DefineConstant(1) }, false);
                // Increment the loop index and jump back to the label for the For Loop if this is not the last iteration
                Generator.Emit("Jump", forLoopStart);
                Generator.MarkLabel(doneLabel);
                Generator.MarkLabel(skipLabel);
            }
        }
        /// <summary>
        /// Visit a while loop
        /// </summary>
        /// <param name="whileLoop">WhileLoop</param>
        protected override void VisitWhileLoop(WhileLoop whileLoop)
        {
            // Start label of the loop
            var whileLoopStart = Generator.DefineLabel();

            // Loop through left shift registers and visit them to create appropriate bytecode (for initialization)
            foreach (var lsr in whileLoop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(lsr);
            }

            // general register init, start loop index at 0
            Generator.Emit("Move", new List<object> { AllocMap.Find(whileLoop.LoopIndex.GetInnerTerminal(0, 0)), ModuleBuilder.DefineConstant(0) }, false);

            // The same split as in VisitForLoop: a body that holds ClumpEnd nodes runs in its own
            // clump, called once, with FireCount 1.
            if (whileLoop.Diagrams.First().Nodes.Where(node => node is ClumpEnd).Count() > 0)
            {
                // Create or get the clump for the loop diagram
                int diagramClumpId = -whileLoop.Diagrams.First().ClumpId;
                ClumpBuilder newClump = ViBuilder.DefineOrGetClump(diagramClumpId);

                // Make a data builder for the resultant execution stack reference (required for returning from a clump call)
                DataBuilder rootStore = ViBuilder.DefineLocal(BuiltinDataType.UInt32, null);
                newClump.CallingClumpStore = rootStore;
                Generator.Emit("Call", newClump);
                var oldClump = Generator;
                newClump.FireCount = 1;

                VisitStructure(whileLoop);
                // VisitLoopCondition pushes the exit label that is popped below, so the pop must
                // follow it.
                VisitLoopCondition(whileLoop.LoopCondition);

                // Increment the iteration count after condition check
                var index = AllocMap.Find(whileLoop.LoopIndex.GetInnerTerminal(0, 0));
                // The index is raised only after the condition is evaluated, so the body and the
                // condition see the same iteration number.
                Generator.Emit("Add", new List<object> { index, index, ModuleBuilder.DefineConstant(1) }, false);

                var breakToLoopExitLabel = Labels.Pop();
                Generator.Emit("RxeFinishClumpImmediate", newClump);
                Generator.MarkLabel(breakToLoopExitLabel);

                // Add a code end to the clump and return
                Generator.EmitCodeEnd("Return", newClump.CallingClumpStore);
                // Later code for the enclosing diagram must go back to the caller's generator.
                Generator = oldClump;
            }
            else
            {
                // Put the WhileLoop start label
                Generator.MarkLabel(whileLoopStart);

                // Push the start of the while loop onto the stack (for continue behavior)
                Labels.Push(whileLoopStart);

                VisitStructure(whileLoop); // generate bytecode for code inside loopbody
                VisitLoopCondition(whileLoop.LoopCondition); //endif loop

                // increment the iteration count in loop index (must be after VisitLoopCondition)
                var index = AllocMap.Find(whileLoop.LoopIndex.GetInnerTerminal(0, 0));
                // This must come after VisitLoopCondition, for the same reason as in the clump
                // branch.
                Generator.Emit("Add", new List<object> { index, index, ModuleBuilder.DefineConstant(1) }, false);

                //Handle the execution ending case (inverse loop condition is return true)
                var breakToLoopEndExit = Labels.Pop(); //we exit here, this was defined in loop condition as the true branch
                Labels.Pop();
                Generator.Emit("Jump", whileLoopStart); //jump to the generated while loop start condition
                Generator.MarkLabel(breakToLoopEndExit);//mark the end of the while loop here
            }
        }
        /// <summary>
        /// Visit a CaseStructure
        /// </summary>
        /// <param name="caseStructure">CaseStructure</param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // One label is defined per non-default diagram and shared by all its ranges. Each is
            // queued just before its diagram is visited, so CaseStructureHelper marks it at the
            // start of that diagram.
            Queue<Label> labelQueue = new Queue<Label>();
            Dictionary<int, Label> diagramLabels = new Dictionary<int, Label>();
            // Create the end label
            Label endLabel = Generator.DefineLabel();
            // Diagrams visited below may switch Generator to their own clump. The jump table,
            // tunnel moves and end label all stay on this generator.
            var oldGenerator = Generator;
            // Emit all equality checks between the selected index and actual case structure arguments
            foreach (var range in caseStructure.Selector.Ranges)
            {
                if (range.DiagramIndex != caseStructure.Selector.DefaultDiagramIndex)
                {
                    Label nextLabel;
                    if (!diagramLabels.TryGetValue(range.DiagramIndex, out nextLabel))
                    {
                        nextLabel = Generator.DefineLabel();
                        diagramLabels.Add(range.DiagramIndex, nextLabel);
                    }
                    if (range.Range.IsSingleValue)
                    {
                        // Assemble instructions so that if the selector input terminal is EqualTo the range value,
                        // jump to the case diagram
                        Generator.Emit("CompareAndJump", nextLabel, ConditionCode.EqualTo,
                                       AllocMap.Find(caseStructure.Selector.GetOuterTerminal(0)),
                                       AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low)));
                    }
                    else
                    {
                        // Assemble instructions so that if the selector input terminal is between the two bounds
                        //jump to the case diagram
                        Label nextCheckLowRangeLabel = Generator.DefineLabel();
                        var low = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low));
                        var high = AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.High));
                        var selector = AllocMap.Find(caseStructure.Selector.GetOuterTerminal(0));
                        // A value below low or above high skips past this range's jump to the next
                        // check. Only a value inside the inclusive bounds reaches the jump to
                        // nextLabel.
                        Generator.Emit("CompareAndJump", nextCheckLowRangeLabel, ConditionCode.LessThan, selector, low);
                        Generator.Emit("CompareAndJump", nextCheckLowRangeLabel, ConditionCode.GreaterThan, selector, high);
                        Generator.Emit("Jump", nextLabel);
                        Generator.MarkLabel(nextCheckLowRangeLabel);
                    }
                }
            }

            // Create IL for the DefaultDiagramIndex case first
            foreach (var diagram in caseStructure.Diagrams)
            {
                // Check that this is the default diagram and compile it first
                if (diagram.Index == caseStructure.Selector.DefaultDiagramIndex)
                {
                    // The default diagram comes first and gets no label at its start.
                    CaseStructureHelper(diagram, caseStructure, oldGenerator, endLabel, labelQueue);
                }
            }
            // Create IL for the rest of the struct
            foreach (var diagram in caseStructure.Diagrams)
            {
                // Compile the rest of the diagrams
                if (diagram.Index != caseStructure.Selector.DefaultDiagramIndex)
                {
                    Label diagramLabel;
                    if (!diagramLabels.TryGetValue(diagram.Index, out diagramLabel))
                    {
                        diagramLabel = oldGenerator.DefineLabel();
                    }
                    labelQueue.Enqueue(diagramLabel);
                    CaseStructureHelper(diagram, caseStructure, oldGenerator, endLabel, labelQueue);
                }
            }
            // Every diagram ends with a jump here, so control never falls from one case into the
            // next.
            oldGenerator.MarkLabel(endLabel);
        }
        private void CaseStructureHelper(Diagram diagram, CaseStructure caseStructure,
            ByteCodeGenerator localGenerator, Label endLabel, Queue<Label> labelQueue)
        {
            Label clumpLabel;
            // This is called once for every diagram in the Case Structure, and each non-default diagram
            // needs a start label.
            if (caseStructure.Selector.DefaultDiagramIndex != diagram.Index)
            {
                // This relies on the queue order matching the order in which non-default diagrams
                // are visited.
                clumpLabel = labelQueue.Dequeue();
                localGenerator.MarkLabel(clumpLabel);
            }
            var clumpAttribute = diagram.VI.GetNamedAttributeToken<NationalInstruments.LabVIEW.Compiler.Clump>("Clumper:Clump");
            var clump = diagram.GetAttribute(clumpAttribute);

            // Clump for the diagram
            ClumpBuilder newClump = null;
            // A separate clump is only needed if the diagram is split into several clumps.
            if (clump.ClumpsOfDiagram.Count > 1)
            {
                // Add a clump in the ModuleBuilder
                int diagramClumpId = -diagram.ClumpId;
                newClump = ViBuilder.DefineOrGetClump(diagramClumpId);
                // Create a location in the Module builder that can hold the value to exit the clump
                DataBuilder rootStore = ViBuilder.DefineLocal(BuiltinDataType.UInt32, null);
                // Let the ClumpBuilder know where to put the value to exit
                newClump.CallingClumpStore = rootStore;

                // Call into the clump
                localGenerator.Emit("Call", newClump);// Call into the diagram clump
                // We need to make sure that the clump always returns
                newClump.FireCount = 1;
            }

            // Visit all the nodes in the diagram.
            diagram.AcceptVisitor(this);

            // If we split off a separate clump, we need to return the execution stack index that was passed in
            // earlier.
            if (clump.ClumpsOfDiagram.Count > 1)
            {
                // This Return goes into the diagram's own clump, using the store that the Call
                // filled in.
                Generator.EmitCodeEnd("Return", newClump.CallingClumpStore);
            }
            // Change the generator to be the old generator, because for the rest of this method (the Border Node
            // nodes, and the jump to the end of the Case Structure), we are back in the original diagram.
            Generator = localGenerator;
            // Handle the tunnels
            foreach (var bn in caseStructure.BorderNodes)
            {
                // Only output tunnels are moved here, from this case's inner terminal to the
                // shared outer terminal. Whichever case ran decides the value seen after the
                // structure.
                if (bn.Direction == Direction.Output)
                {
                    localGenerator.Emit("Move", new List<object> {
                    TermData(bn.GetOuterTerminal(0)),
                    TermData(bn.GetInnerTerminal(diagram.Index, 0)) }, false);
                }
            }

            // jump to the end of the Case Structure
            localGenerator.Emit("Jump", endLabel);
        }
        /// <summary>
        /// Visit a ClumpStart node
        /// </summary>
        /// <param name="clumpStart">ClumpStart</param>
        protected override void VisitClumpStart(ClumpStart clumpStart)
        {
            var th = ViBuilder.DefineOrGetClump(clumpStart.ClumpId);
            Generator = th.CodeGenerator;
            // This bit of code takes all the predecessors, and defines how many of
            // them each clump will wait for before starting. When all the events
            // have fired, it starts.
            int dependencyClumpId;
            // Each upstream node whose clump is already defined adds this clump to its dependent
            // list and raises FireCount by one. With two such predecessors, FireCount grows by two
            // and the clump starts only after both have fired.
            foreach (var node in clumpStart.OrderUpstreamNodes)
            {
                var clumpAttribute = clumpStart.VI.GetNamedAttributeToken<NationalInstruments.LabVIEW.Compiler.Clump>("Clumper:Clump");
                var attribute = node.GetAttribute(clumpAttribute);
                // Diagram clumps are stored under the negated id, the same rule VisitDiagram and
                // the structure visitors use. Without this sign flip the lookup would miss them.
                if (attribute.IsDiagramClump)
                {
                    dependencyClumpId = -1 * node.ClumpId;
                }
                else
                {
                    dependencyClumpId = node.ClumpId;
                }
                ClumpBuilder clump;
                // Predecessors whose clump has not been defined yet are skipped and add nothing to
                // the wait count.
                if (ViBuilder.Clumps.TryGetValue(dependencyClumpId, out clump))
                {
                    clump._DependentList.Add(th);
                    th.FireCount += 1;
                }
            }
        }
        /// <summary>
        /// Visit a ClumpEnd node
        /// </summary>
        /// <param name="clumpEnd">ClumpEnd</param>
        protected override void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            Generator.EmitCodeEnd("CodeEnd");
        }
        /// <summary>
        /// Visit a FlatSequenceFrame node
        /// </summary>
        /// <param name="flatSequenceFrame">FlatSequenceFrame</param>
        protected override void VisitFlatSequenceFrame(FlatSequenceFrame flatSequenceFrame)
        {
            var oldClump = Generator;
            var clumpAttribute = flatSequenceFrame.Diagram.VI.GetNamedAttributeToken<NationalInstruments.LabVIEW.Compiler.Clump>("Clumper:Clump");
            var clump = flatSequenceFrame.Diagram.GetAttribute(clumpAttribute);
            // This follows the same rule as case diagrams: a separate clump with a Call, FireCount
            // 1 and a Return only when the frame's diagram is split into several clumps.
            if (clump.ClumpsOfDiagram.Count > 1)
            {
                int diagramClumpId = -flatSequenceFrame.Diagram.ClumpId;
                ClumpBuilder newClump = ViBuilder.DefineOrGetClump(diagramClumpId);
                DataBuilder rootStore = ViBuilder.DefineLocal(BuiltinDataType.UInt32, null);
                newClump.CallingClumpStore = rootStore;
                Generator.Emit("Call", newClump);
                newClump.FireCount = 1;
                base.VisitFlatSequenceFrame(flatSequenceFrame);
                Generator.EmitCodeEnd("Return", newClump.CallingClumpStore);
                // Code after the frame must go back into the calling clump.
                Generator = oldClump;

            }
            else
            {
                base.VisitFlatSequenceFrame(flatSequenceFrame);
            }
        }
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            VisitMethodCallHelper(methodCall, false);
        }
        protected override void VisitScanFromStringNode(ScanFromStringNode scanFromStringNode)
        {
            // Operand order: element out, offset out, input string, start position, element
            // default.
            Generator.Emit("StringToNum", new List<object> {
                           TermData(scanFromStringNode.GetElementOutputTerminal(0)),
                           TermData(scanFromStringNode.ScanOffsetTerminal),
                           TermData(scanFromStringNode.InputTerminal),
                           TermData(scanFromStringNode.ScanPositionTerminal),
                           TermData(scanFromStringNode.GetElementDefaultValueTerminal(0)) }, false);
        }
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            // Only a single chunk is supported. More than one chunk stops compilation with
            // NotImplementedException.
            if (replaceArraySubsetNode.NumberOfChunks > 1)
            {
                throw new NotImplementedException("No support for growing replace array subset node.  Use multiple nodes instead");
            }

            Generator.Emit("ArrayReplaceSubset", new List<object> {
                            TermData(replaceArraySubsetNode.ArrayOutTerminal),
                            TermData(replaceArraySubsetNode.ArrayInTerminal),
                            TermData(replaceArraySubsetNode.GetIndexTerminal(0,0)),
                            TermData(replaceArraySubsetNode.GetElementTerminal(0)) }, false);
        }
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            Generator.Emit("ArrayInit", new List<object> {
                            TermData(initializeArrayNode.ArrayOutTerminal),
                            TermData(initializeArrayNode.ElementTerminal),
                            TermData(initializeArrayNode.GetDimensionTerminal(0)) }, false);
        }
        protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            var parameters = new List<object>();

            // port count, Must match differently depending on dynamic vs constant input counts

            parameters.Add((short)(6 + (concatenateNode.NumberOfInputs * 2)));

            parameters.Add(TermData(concatenateNode.StringOutTerminal));

            for (var i = 0; i < concatenateNode.NumberOfInputs; i++)
            {
                var argTerm = concatenateNode.GetInputTerminal(i);
                parameters.Add(TermData(argTerm));
            }

            // The true flag marks this as a variable-length operand list, because the input count
            // changes the number of operands.
            Generator.Emit("StringConcatenate", parameters, true);
        }
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            var parameters = new List<object>();
            //operation type must match differently depending on dynamic vs constant port count
            short operation = (short)(6 + (buildArrayNode.NumberOfInputs * 2));
            parameters.Add(operation);
            parameters.Add(TermData(buildArrayNode.ArrayOutTerminal));

            for (var i = 0; i < buildArrayNode.NumberOfInputs; i++)
            {
                var argTerm = buildArrayNode.GetInputTerminal(i);
                parameters.Add(TermData(argTerm));
            }
            Generator.Emit("ArrayBuild", parameters, true);
        }
        /// <summary>
        /// Visit a Primitive Node
        /// </summary>
        /// <param name="primitive">Primitive</param>
        protected override void VisitPrimitive(Primitive primitive)
        {
            if (primitive.ResourceId == 1180)
            {
                // Only this resource id is compiled to ToString, with the string output before the
                // number input. Every other primitive goes to the base visitor.
                var nts = (primitive as NumberToDecimalStringPrimitive);
                Generator.Emit(
                    "ToString",
                    new List<object> {
                    TermData(nts.DecimalIntegerStringTerminal),
                    TermData(nts.NumberTerminal) },
                    false
                );
            }
            else
            {
                base.VisitPrimitive(primitive);
            }
        }
    }
}
