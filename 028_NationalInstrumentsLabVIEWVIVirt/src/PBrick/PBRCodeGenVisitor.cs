using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.PBrick
{
    /// <summary>
    /// This class will visit DFIR nodes and generate code
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "PBR", Justification = "TODO")]
    public class PBRCodeGenVisitor : CodeGenVisitor
    {
        #region Constructors

        /// <summary>
        /// Public constructor for the PBRCodeGenVisitor
        /// </summary>
        /// <param name="builder"></param>
        public PBRCodeGenVisitor(ModuleBuilder builder)
            : base(builder)
        {
        }

        #endregion

        #region VisitMethods

        /// <summary>
        /// This method determines what visitor method needs to be called based on the DiagramType
        /// </summary>
        /// <param name="diagram"> The diagram that we are visiting</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            // Only the top diagram of a VI selects its own clump generator and emits the
            // terminating op. Nested diagrams keep writing into whatever Generator is current.
            Boolean isParent = diagram.ParentNode is VirtualInstrument;
            if (isParent)
            {
                // Top-level diagram clumps are keyed by the negated clump id, which keeps them
                // apart from clumps registered under the plain id in VisitClumpEnd.
                ClumpBuilder currBuilder = ViBuilder.DefineOrGetClump(-diagram.ClumpId);
                Generator = currBuilder.CodeGenerator;
            }

            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }

            if (isParent)
            {
                // A subVI must give control back to its caller with Return. CodeEnd is emitted
                // only for the top-level VI.
                if (ViBuilder.IsSubVI)
                {
                    Generator.EmitCodeEnd("Return");
                    return;
                }
                Generator.EmitCodeEnd("CodeEnd");
            }
        }

        /// <summary>
        /// Visitor method for the loop node
        /// </summary>
        /// <param name="loop"> The node that we are visiting </param>
        protected override void VisitLoop(Loop loop)
        {
            Label beginLabel = Generator.DefineLabel();
            foreach (LeftShiftRegister lsr in loop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(lsr); // Function is part of the base class and avoids needing a new visitor
            }
            // The index starts at 0 before the first pass, and the loop body is always run at
            // least once before the condition is checked.
            DataBuilder loopIndex = AllocMap.Find(loop.LoopIndex.GetInnerTerminal(0, 0));
            Generator.Emit("Move", new List<Object> { loopIndex, ModuleBuilder.DefineConstant(0) }, false);
            Generator.MarkLabel(beginLabel);
            // This pushes the begin label. VisitLoopCondition is expected to push the exit label
            // on top, so two pops follow: the first gives the end label, the second discards the
            // begin label.
            Labels.Push(beginLabel);
            VisitStructure(loop); // Part of the base class and avoids needing a new visitor
            VisitLoopCondition(loop.LoopCondition);
            // The index builder is looked up again after the body has been visited, and that
            // result is the one incremented.
            loopIndex = AllocMap.Find(loop.LoopIndex.GetInnerTerminal(0, 0));
            Generator.Emit("Add", new List<Object> { loopIndex, loopIndex, ModuleBuilder.DefineConstant(1) }, false);
            Label endLabel = Labels.Pop();
            Labels.Pop();
            Generator.Emit("Jump", beginLabel);
            Generator.MarkLabel(endLabel);
        }

        /// <summary>
        /// This function will visit for loops
        /// </summary>
        /// <param name="forLoop"> The node that we are visiting </param>
        protected override void VisitForLoop(ForLoop forLoop)
        {
            Label beginLabel = Generator.DefineLabel();
            Label endLabel = Generator.DefineLabel();

            foreach (LeftShiftRegister lsr in forLoop.LeftShiftRegisters)
            {
                VisitLeftShiftRegister(lsr); // Function is part of the base class and avoids needing a new visitor
            }

            DataBuilder loopIndex = AllocMap.Find(forLoop.LoopIndex.GetInnerTerminal(0, 0));
            // The count's inner terminal is copied from the outer count, and LoopLimit = count -
            // 1. With a count of 5, LoopLimit is 4 and the index runs 0..4.
            DataBuilder loopIncrement = AllocMap.Find(forLoop.LoopMax.GetInnerTerminal(0, 0));
            DataBuilder LoopLimit = ViBuilder.DefineLocal(loopIncrement.BuilderType);
            Generator.Emit("Move", new List<Object> { loopIndex, ModuleBuilder.DefineConstant(0) }, false);
            Generator.Emit("Move", new List<Object> { loopIncrement, AllocMap.Find(forLoop.LoopMax.GetOuterTerminal(0)) }, false);
            // The index is 0 here, so the body is skipped when the count is 0 or less.
            Generator.Emit("Subtract", new List<Object> { LoopLimit, loopIncrement, ModuleBuilder.DefineConstant(1) }, false);
            Generator.Emit("CompareAndJump",
                            endLabel,
                            ConditionCode.GreaterThanOrEqualTo,
                            loopIndex,
                            loopIncrement);

            Generator.MarkLabel(beginLabel);
            VisitStructure(forLoop);

            // This exits once index >= count - 1, which is checked before the increment. That is
            // why the limit is count - 1 rather than count.
            Generator.Emit("CompareAndJump",
                            endLabel,
                            ConditionCode.GreaterThanOrEqualTo,
                            loopIndex,
                            LoopLimit);

            Generator.Emit("Add", new List<Object> { loopIndex, loopIndex, ModuleBuilder.DefineConstant(1) }, false);
            Generator.Emit("Jump", beginLabel);
            Generator.MarkLabel(endLabel);
        }

        /// <summary>
        /// This visit method will emit code needed for case structures
        /// </summary>
        /// <param name="caseStructure"> The Dfir node that we are visiting </param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // One label is defined per non-default diagram and shared by all of its ranges. Labels
            // are queued in diagram order just before CaseStructureHelper dequeues them.
            var labelQueue = new Queue<Label>();
            var diagramLabels = new Dictionary<int, Label>();
            Label endLabel = Generator.DefineLabel();
            foreach (CaseSelectorRange range in caseStructure.Selector.Ranges)
            {
                if (range.DiagramIndex != caseStructure.Selector.DefaultDiagramIndex)
                {
                    Label temp;
                    if (!diagramLabels.TryGetValue(range.DiagramIndex, out temp))
                    {
                        temp = Generator.DefineLabel();
                        diagramLabels.Add(range.DiagramIndex, temp);
                    }
                    Terminal terminal = caseStructure.Selector.GetOuterTerminal(0);
                    // String selectors cannot be compared directly. Jr2Sp sub-command 3 writes a 1
                    // into resultLocal when the strings match, and the jump tests that value.
                    if (terminal.DataType == BuiltinDataType.String)
                    {
                        DataBuilder resultLocal = ViBuilder.DefineLocal(BuiltinDataType.Int32);
                        DataBuilder oneLocal = ModuleBuilder.DefineConstant(1);
                        // The range's low value is passed with a trailing NUL added, so it reaches
                        // the brick as a null-terminated string.
                        Generator.Emit(PBrickOpCode.opSTRING,
                                       new List<Object>
                                       {
                                           (byte)3,
                                           TermData(terminal),
                                           (string)range.Range.LowValue + '\0',
                                           resultLocal
                                       });
                        Generator.Emit("CompareAndJump",
                                       temp,
                                       ConditionCode.EqualTo,
                                       resultLocal,
                                       oneLocal);
                    }
                    else
                    {
                        // Only the low bound of each range is compared for equality, so a range
                        // wider than one value matches only its low end.
                        Generator.Emit("CompareAndJump",
                                       temp,
                                       ConditionCode.EqualTo,
                                       TermData(terminal),
                                       AllocMap.Find(new KeyValuePair<CaseSelectorRange, CaseSelectorRangeBound>(range, CaseSelectorRangeBound.Low))
                                       );
                    }
                }
            }

            // The default diagram is emitted first, right after the compare chain, so it is what
            // runs when no compare jumps away.
            foreach (Diagram diagram in caseStructure.Diagrams)
            {
                if (diagram.Index == caseStructure.Selector.DefaultDiagramIndex)
                {
                    CaseStructureHelper(diagram, caseStructure, endLabel, labelQueue);
                }
            }

            // Non-default diagrams follow, each placed at the label its range compare jumps to.
            foreach (Diagram diagram in caseStructure.Diagrams)
            {
                if (diagram.Index != caseStructure.Selector.DefaultDiagramIndex)
                {
                    Label diagramLabel;
                    if (!diagramLabels.TryGetValue(diagram.Index, out diagramLabel))
                    {
                        diagramLabel = Generator.DefineLabel();
                    }
                    labelQueue.Enqueue(diagramLabel);
                    CaseStructureHelper(diagram, caseStructure, endLabel, labelQueue);
                }
            }
            Generator.MarkLabel(endLabel);
        }

        /// <summary>
        /// This is a private helper method to help visit diagrams in case structures
        /// </summary>
        /// <param name="diagram"> The diagram that we are visiting </param>
        /// <param name="caseStructure"> The DFIR node that we are visiting </param>
        /// <param name="endLabel"> The label for the end </param>
        /// <param name="labelQueue"> The label queue</param>
        private void CaseStructureHelper(Diagram diagram, CaseStructure caseStructure, Label endLabel, Queue<Label> labelQueue)
        {
            if (caseStructure.Selector.DefaultDiagramIndex != diagram.Index)
            {
                // The default diagram has no queued label because execution falls into it after
                // the last failed compare.
                Label temp = labelQueue.Dequeue();
                Generator.MarkLabel(temp);
            }
            diagram.AcceptVisitor(this);
            // This case copies each output tunnel's inner value for this diagram out to the shared
            // outer terminal before leaving.
            foreach(BorderNode border in caseStructure.BorderNodes)
            {
                if (border.Direction == Direction.Output)
                {
                    Generator.Emit("Move", new List<Object> { TermData(border.GetOuterTerminal(0)), TermData(border.GetInnerTerminal(diagram.Index, 0)) }, false);
                }
            }
            // Every case, including the last one, jumps to the end label so it does not fall
            // through into the next case's code.
            Generator.Emit("Jump", endLabel);
        }

        /// <summary>
        /// This function visits the clumpstart node
        /// </summary>
        /// <param name="clumpStart"> The node we are visiting </param>
        protected override void VisitClumpStart(ClumpStart clumpStart)
        {
            AttributeToken<Clump> clumpToken = clumpStart.VI.GetNamedAttributeToken<Clump>("Clumper:Clump");
            Clump currClump = clumpStart.GetAttribute(clumpToken);
            int id = clumpStart.ClumpId;
            // A diagram clump is keyed by its negated id only when that key already exists;
            // otherwise the plain id is used. Either way, the clump must already be registered, or
            // the indexer throws.
            if (currClump.IsDiagramClump && ViBuilder.Clumps.ContainsKey(id * -1))
            {
                id *= -1;
            }
            Generator = ViBuilder.Clumps[id].CodeGenerator;
        }

        /// <summary>
        /// This function visits the clump end node
        /// </summary>
        /// <param name="clumpEnd"> The clump end node that we are visiting</param>
        protected override void VisitClumpEnd(ClumpEnd clumpEnd)
        {
            // Clump id 1 is treated as the root.
            if (clumpEnd.ClumpId == 1)
            {
                ViBuilder.FoundRootClump = true;
            }
            //We are only using ClumpEnds to trigger other clumps 
            AttributeToken<Clump> clumpToken = clumpEnd.VI.GetNamedAttributeToken<Clump>("Clumper:Clump");
            List<ClumpBuilder> hitBuilders = new List<ClumpBuilder>();
            // All downstream non-diagram clumps are triggered first, then waited on in a second
            // pass, so they can run in parallel instead of one after another.
            foreach (Node node in clumpEnd.OrderDownstreamNodes)
            {
                Clump clump = node.GetAttribute(clumpToken);
                if (!clump.IsDiagramClump)
                {
                    ClumpBuilder builder = ViBuilder.DefineOrGetClump(node.ClumpId);
                    Generator.Emit("ObjectTrigger", builder);
                    hitBuilders.Add(builder);
                    // FireCount counts the triggers aimed at each clump builder.
                    builder.FireCount += 1;
                }
            }
            foreach (ClumpBuilder builder in hitBuilders)
            {
                Generator.Emit("ObjectWait", builder);
            }

            var currClump = clumpEnd.GetAttribute(clumpToken);
            if (!currClump.IsDiagramClump)
            {
                Generator.EmitCodeEnd("CodeEnd");
            }
            else if(!ViBuilder.FoundRootClump)
            {
                // The first diagram clump reached before any root is also registered under its
                // negated id, which is the key VisitClumpStart and VisitDiagram look up.
                ViBuilder.Clumps.Add(-1*clumpEnd.ClumpId, Generator.ParentClumpBuilder);
                ViBuilder.FoundRootClump = true;
            }
            if (!ViBuilder.Clumps.ContainsKey(clumpEnd.ClumpId))
            {
                ViBuilder.Clumps.Add(clumpEnd.ClumpId, Generator.ParentClumpBuilder);
            }
        }

        /// <summary>
        /// This function visits method call nodes
        /// </summary>
        /// <param name="methodCall"> The node we are visiting</param>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            VisitMethodCallHelper(methodCall, true);
        }

        /// <summary>
        /// This function visits primitive nodes
        /// </summary>
        /// <param name="primitive"> The node we are visiting</param>
        protected override void VisitPrimitive(Primitive primitive)
        {
            //Is equal to
            if (primitive.ResourceId == 1102)
            {
                // The cast result is not checked, so a primitive with id 1102 that is not an
                // IsEqualPrimitive fails on the next line.
                var vPrim = primitive as IsEqualPrimitive;
                DataBuilder x = TermData(vPrim.XTerminal);
                DataBuilder y = TermData(vPrim.YTerminal);
                if (x.BuilderType.TypeCode == TypeCode.String && y.BuilderType.TypeCode == TypeCode.String)
                {
                    // Jr2Sp sub-command 3 compares the two strings and writes the boolean result.
                    // Any other operand types go to the base implementation.
                    Generator.Emit(PBrickOpCode.opSTRING,
                                new List<Object>
                                {
                                    (byte)3,
                                    x,
                                    y,
                                    TermData(vPrim.IsXEqualToYTerminal)
                                });
                }
                else
                {
                    base.VisitPrimitive(primitive);
                }
            }
            //Not
            else if (primitive.ResourceId == 1064)
            {
                var vPrim = primitive as NotPrimitive;
                // Xor with the constant 1 inverts a boolean stored as 0 or 1.
                Generator.Emit("Xor", new List<Object> { TermData(vPrim.IsNotXTerminal), TermData(vPrim.XTerminal), 1 }, false);
            }
            //Number to Decimal String
            else if (primitive.ResourceId == 1180)
            {
                var vPrim = primitive as NumberToDecimalStringPrimitive;
                var opCodeData = new List<Object>
                {
                    TermData(vPrim.DecimalIntegerStringTerminal),
                    TermData(vPrim.NumberTerminal),
                    TermData(vPrim.WidthTerminal)
                };
                // Only Single input is converted, with a trailing operand of 4. Any other number
                // type throws.
                if (TermData(vPrim.NumberTerminal).BuilderType == BuiltinDataType.Single)
                {
                    opCodeData.Add(4);
                }
                else
                {
                    throw new NotImplementedException("Cannot convert integers to strings, use single instead");
                }
                Generator.Emit("ToString", opCodeData, false);
            }
            //Wait
            else if (primitive.ResourceId == 1302) //1302 is ms resource id
            {
                var vPrim = primitive as WaitPrimitive;
                // The timer value is set from the wait duration, and then PbrTimerReady blocks
                // until the timer expires.
                Generator.Emit("PbrTimerWait", new List<Object> { TermData(vPrim.MillisecondTimerValueTerminal), TermData(vPrim.MillisecondsToWaitTerminal) }, false);
                Generator.Emit("PbrTimerReady", new List<Object> { TermData(vPrim.MillisecondTimerValueTerminal) }, false);
            }
            else
            {
                base.VisitPrimitive(primitive);
            }
        }

        /// <summary>
        /// This function visits the insert into array node
        /// </summary>
        /// <param name="insertIntoArrayNode"> The insertIntoArray node that we are visiting </param>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            // The input array is copied to the output first, so the insert changes the copy and
            // leaves the input data as it was.
            Generator.Emit("Move", new List<Object> { TermData(insertIntoArrayNode.ArrayOutTerminal), TermData(insertIntoArrayNode.ArrayInTerminal) }, false);
            var opCodeData = new List<Object>
            {
                TermData(insertIntoArrayNode.ArrayOutTerminal),
                TermData(insertIntoArrayNode.GetIndexTerminal(0)),
                insertIntoArrayNode.NumberOfElements
            };
            // After the array, index and element count, one element operand is added per inserted
            // element, in terminal order.
            for (int currRow = 0 ; currRow < insertIntoArrayNode.NumberOfElements; ++currRow)
            {
                opCodeData.Add(TermData(insertIntoArrayNode.GetElementTerminal(currRow)));
            }
            Generator.Emit(PBrickOpCode.opARRAYWRITE, opCodeData);
        }

        /// <summary>
        /// This function visits the replace array subset node
        /// </summary>
        /// <param name="replaceArraySubsetNode"> The array node that we are visiting </param>
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            // The array is copied before the insert. Only the first element and first index are
            // used.
            Generator.Emit("Move", new List<Object> { TermData(replaceArraySubsetNode.ArrayOutTerminal), TermData(replaceArraySubsetNode.ArrayInTerminal) }, false);
            Generator.Emit("ArrayInsertElement",
                                            new List<Object>
                                            {
                                                TermData(replaceArraySubsetNode.GetElementTerminal(0)),
                                                TermData(replaceArraySubsetNode.ArrayOutTerminal),
                                                TermData(replaceArraySubsetNode.GetIndexTerminal(0,0))
                                            },
                                            false);
        }

        /// <summary>
        /// This funciton visits the build array node
        /// </summary>
        /// <param name="buildArrayNode"> The array node that we are visting </param>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            // Input 0 is copied as the starting array, then input 1 is appended by ArrayBuild. Any
            // inputs after the second are ignored.
            Generator.Emit("Move", new List<Object> { TermData(buildArrayNode.ArrayOutTerminal), TermData(buildArrayNode.GetInputTerminal(0)) }, false);
            Generator.Emit("ArrayBuild", new List<Object> { TermData(buildArrayNode.GetInputTerminal(1)), TermData(buildArrayNode.ArrayOutTerminal) }, false);
        }

        /// <summary>
        /// This function visits the concatenate node
        /// </summary>
        /// <param name="concatenateNode"> The node we are visiting</param>
        protected override void VisitConcatenateNode(ConcatenateNode concatenateNode)
        {
            // StrCat takes exactly two sources, so more inputs are rejected. A node with fewer
            // than two inputs fails when the second terminal is read.
            if (concatenateNode.NumberOfInputs > 2)
            {
                throw new System.NotSupportedException("Multiple concatenations not supported.  Use multiple nodes instead");
            }
            Generator.Emit(PBrickOpCode.opStringConcat,
                new List<Object>
                {
                    TermData(concatenateNode.GetInputTerminal(0)), 
                    TermData(concatenateNode.GetInputTerminal(1)),
                    TermData(concatenateNode.StringOutTerminal)
                });
        }
        #endregion
    }
}
