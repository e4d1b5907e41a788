using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// This class performs semantic analysis, a stage in the front-end compiler pipeline that occurs once
    /// the source model has been translated to DFIR.
    ///
    /// The Semantic Analysis consists of type propagation (type inference), and execution order
    ///     sorting (hierarchy sorting and list scheduling).
    /// </summary>
    /// <remarks>
    /// None of the public and internal part of this class is thread-safe.
    /// </remarks>
    public class SemanticAnalyzer
    {
        /// <summary>
        /// Initializes a new instance of the SemanticAnalyzer class, which analyzes the specified VI using the target,
        /// which specifies the target-specific code to perform.
        /// </summary>
        /// <remarks>
        /// The <see cref="FullTypeProp"/> property, if set to true, performs type propagation on the entire VI.
        /// Define the target so that the Semantic Analysis stage can call the appropriate code for specific targets.
        /// </remarks>
        /// <param name="vi">The VI on which to perform Semantic Analysis.</param>
        /// <param name="target">The target for which to perform Semantic Analysis.</param>
        public SemanticAnalyzer(VirtualInstrument vi, IAnalyzerTarget target)
        {
            // Both arguments are required because the constructor dereferences the VI at once to
            // create tokens, and every pass later calls into the target.
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            Verifier.VerifyArgumentIsNotNull(target, "target");
            VI = vi;
            Target = target;
            // The token is created per analyzer, so messages attached through it belong to this
            // instance; another analyzer on the same VI reads its own separate attribute.
            UserMessagesAttributeToken = vi.CreateAttributeToken<SemanticUserMessageCollection>();
            // The marking visitor also creates its own token on the VI here, so need-type-prop
            // flags are likewise private to this analyzer.
            MarkVisitor = new MarkNodesNeedTypePropVisitor(vi);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not type propagation should be performed on the entire VI.
        /// </summary>
        public bool FullTypeProp { get; set; }

        private MarkNodesNeedTypePropVisitor MarkVisitor { get; set; }

        /// <summary>
        /// Determines whether or not another semantic analysis cycle should be performed.
        /// </summary>
        public bool TypePropagationFullCycleNeeded { get; set; }

        private AttributeToken<SemanticUserMessageCollection> UserMessagesAttributeToken { get; set; }

        /// <summary>
        /// Gets the VI for which this instance was created.
        /// </summary>
        public VirtualInstrument VI { get; private set; }

        /// <summary>
        /// Gets the target for which this instance was created.
        /// </summary>
        public IAnalyzerTarget Target { get; private set; }

        /// <summary>
        /// Indicates where any errors are present in this VI.
        /// </summary>
        /// <returns><b>True</b> if there are any errors, else <b>false</b>.</returns>
        public bool AnyErrors()
        {
            // This reads the collection on the VI itself and relies on it reporting errors from
            // descendants, so it is only meaningful after CheckSemantics or
            // PropagateTypesAfterTransforms has run.
            return VI.GetSemanticUserMessages(this).AnyErrorInThisNodeOrItsChildren;
        }

        /// <summary>
        /// Collects the messages that the analysis created on the nodes and terminals of the VI.
        /// </summary>
        /// <param name="includeWarnings">True if warning should be included; otherwise false.</param>
        /// <returns>A list of pair objects. Each object contains the associated node and the diagnostic.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<SemanticAnalysisNodeMessagePair> ListAllNodeUserMessages(bool includeWarnings)
        {
            // A fresh visitor is built on each call, so the returned list is new every time and
            // reflects the messages present at that moment.
            SemanticAnalysisNodeMessagePairVisitor visitor = new SemanticAnalysisNodeMessagePairVisitor(this, includeWarnings);
            return visitor.CreateNodeMessagePairList();
        }

        /// <summary>
        /// Gets the diagnostics for the node.
        /// </summary>
        /// <param name="node">Node for which Semantic User Message is to be got</param>
        /// <returns>The diagnostic collection, if any.</returns>
        public SemanticUserMessageCollection GetNodeUserMessages(Node node)
        {
            return node.GetAttribute<SemanticUserMessageCollection>(UserMessagesAttributeToken);
        }

        /// <summary>
        /// Gets the diagnostics for the data item.
        /// </summary>
        /// <param name="dataItem">DataItem for which Semantic User Message is to be got</param>
        /// <returns>The diagnostic collection, if any.</returns>
        public SemanticUserMessageCollection GetDataItemUserMessages(DataItem dataItem)
        {
            return dataItem.GetAttribute<SemanticUserMessageCollection>(UserMessagesAttributeToken);
        }

        /// <summary>
        /// Gets the diagnostics for the terminal.
        /// </summary>
        /// <param name="terminal">Terminal for which Semantic User Message is to be got</param>
        /// <returns>The diagnostic collection, if any.</returns>
        public SemanticUserMessageCollection GetTerminalUserMessages(Terminal terminal)
        {
            return terminal.GetAttribute<SemanticUserMessageCollection>(UserMessagesAttributeToken);
        }

        internal void ClearAllNodesNeedTypeProp()
        {
            MarkVisitor.ClearAllNodesNeedTypeProp();
        }

        internal void ClearThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.ClearThisNodeNeedsTypeProp(node);
        }

        /// <summary>
        /// Determines if the attribute for this node has been marked that type propagation needs to be performed.
        /// </summary>
        /// <param name="node">The node to check.</param>
        /// <returns>True if this node needs type propagation; otherwise false.</returns>
        public bool IsThisNodeMarkedNeedsTypeProp(Node node)
        {
            return MarkVisitor.IsThisNodeMarkedNeedsTypeProp(node);
        }

        internal void MarkAllNodesNeedTypeProp()
        {
            MarkVisitor.MarkAllNodesNeedTypeProp();
        }

        internal void MarkOnlyThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.MarkOnlyThisNodeNeedsTypeProp(node);
        }

        /// <summary>
        /// Mark the node and all of its ancestors that a semantic analysis is necessary to propagate types. The
        /// children of the marked nodes should not be marked that they need to be analyzed.
        /// </summary>
        /// <param name="node">The node from which to mark this node and its ancestors.</param>
        public void MarkThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.MarkThisNodeNeedsTypeProp(node);
        }

        /// <summary>
        /// Check semantics of the node.
        /// Semantic analysis consists of type propagation and execution order sorting.
        /// Type propagation includes type inference which begins with concrete types and derives
        /// the types of the remaining nodes in the block diagram. After type inference, the types are checked
        /// for compatibility with the block diagram nodes connected to the wires. Bad inference or type checking
        /// marks the containing node as erroring, and diagnostics are stored describing the errors.
        /// </summary>
        /// <returns>The VI diagnostics.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
        public SemanticUserMessageCollection CheckSemantics()
        {
            // Starting true guarantees the loop below runs at least once; the visitors set it back
            // to true when they need another full pass.
            TypePropagationFullCycleNeeded = true; // perform a full semantic analyze pass

            // Type propagation and execution order sorting loop
            FullTypeProp = true;
            // FullTypeProp is forced true on the line above, so this branch always runs and every
            // node is marked before the first pass.
            if (FullTypeProp)
            {
                // Mark all nodes that they need to type propagate
                MarkAllNodesNeedTypeProp();
            }

            // compute the compiled names of the data items
            ComputeDataItemCompiledNames();

            // The counter caps the loop at five passes; a sixth request breaks out silently,
            // leaving whatever types and messages the fifth pass produced.
            uint cycleDetecter = 0;
            while (TypePropagationFullCycleNeeded)
            {
                // Cleared before the visitors run so that only a request made during this pass
                // triggers another one.
                TypePropagationFullCycleNeeded = false;
                cycleDetecter++;
                if (cycleDetecter > 5)
                {
                    // something isn't working
                    break;
                }

                // direction verifying visitor
                DirectionVerifyingVisitor directionVerifyingVisitor = new DirectionVerifyingVisitor(this);
                // Direction checking runs first, then cycle marking, then sorting, then type
                // propagation, then error propagation; later visitors depend on the results of
                // earlier ones in this order.
                VI.AcceptVisitor(directionVerifyingVisitor);

                // cycle marking visitor
                CycleMarkingVisitor cycloverlordVisitor = new CycleMarkingVisitor(this);
                VI.AcceptVisitor(cycloverlordVisitor);

                // execution order sorting visitor
                ExecutionOrderSortingVisitor executionOrderSortingVisitor = new ExecutionOrderSortingVisitor(VI);
                // The sorter receives a selector backed by this analyzer to choose which node
                // breaks a cycle found during sorting.
                executionOrderSortingVisitor.CycleBreakingNodeSelector = new CycleBreakingNodeSelector(this);
                VI.AcceptVisitor(executionOrderSortingVisitor);

                // type propagation
                InternalTypePropagationVisitor typePropagationVisitor = new InternalTypePropagationVisitor(this);
                VI.AcceptVisitor(typePropagationVisitor);

                // error propagation
                ErrorPropagationVisitor errorPropagationVisitor = new ErrorPropagationVisitor(this);
                // Error propagation comes after type propagation because it spreads the errors
                // that type propagation just recorded.
                VI.AcceptVisitor(errorPropagationVisitor);
            }

            // The returned collection is the one on the VI node, read through this analyzer's
            // token.
            return GetNodeUserMessages(VI);
        }

        /// <summary>
        /// Get a list of all diagrams that have had nodes added or removed during a transformation. Note that
        /// new nodes added are not inserted into the diagram's node list until connections are made to the node. This must
        /// happen before scheduling, so these changes are not added to the modified nodes token; they must be manually
        /// added elsewhere.
        /// </summary>
        /// <param name="vi">The VI.</param>
        /// <param name="modifiedNodesToken">The token that has been added to each node that has been modified.</param>
        /// <returns>A list of modified diagrams.</returns>
        internal static List<Diagram> ModifiedDiagrams(VirtualInstrument vi, SparseAttributeToken<bool> modifiedNodesToken)
        {
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            Verifier.VerifyArgumentIsNotNull(modifiedNodesToken, "modifiedNodesToken");

            List<Diagram> modifiedDiagrams = new List<Diagram>();

            // find all modified diagrams
            List<Diagram> diagramStack = new List<Diagram>();
            // A list used as a stack gives a depth-first walk over every nested diagram without
            // recursion.
            diagramStack.AddRange(vi.Diagrams);
            while (diagramStack.Count > 0)
            {
                Diagram diagram = diagramStack.Last();
                diagramStack.RemoveAt(diagramStack.Count - 1);
                // Child diagrams are pushed before this diagram is judged, so nested diagrams are
                // always visited even when this one is unchanged.
                foreach (Structure structure in diagram.Nodes.Where(n => n is Structure))
                {
                    diagramStack.AddRange(structure.Diagrams);
                    // A structure counts as modified if any border node is, since border nodes sit
                    // on the structure rather than in the diagram's node list.
                    if (structure.BorderNodes.Any(n => n.GetAttribute(modifiedNodesToken)))
                    {
                        structure.SetAttribute(modifiedNodesToken, true);
                    }
                }

                // is any nodes modified include node, parentNode
                if (!diagram.GetAttribute(modifiedNodesToken) 
                    && !diagram.ParentNode.GetAttribute(modifiedNodesToken)
                    && !diagram.Nodes.Any(n => n.GetAttribute(modifiedNodesToken)))
                {
                    continue;
                }

                modifiedDiagrams.Add(diagram);
            }

            return modifiedDiagrams;
        }

        /// <summary>
        /// Performs the same operation as <see cref="CheckSemantics()"/>, but limits its search to the set of
        /// user-provided modified nodes. If the modifiedNodesToken is null, the whole VI is sorted and
        /// all nodes are propagated.
        /// </summary>
        /// <param name="modifiedNodesToken">Set each node when the node is modified.</param>
        /// <returns>The messages on the VI.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM005:BranchVariableMustBeInRangeOfCondition", Justification = "TODO")]
        public SemanticUserMessageCollection PropagateTypesAfterTransforms(SparseAttributeToken<bool> modifiedNodesToken)
        {
            // As in CheckSemantics, this guarantees at least one pass; visitors may request more.
            TypePropagationFullCycleNeeded = true; // perform a full semantic analyze pass

            // Type propagation and execution order sorting loop
            if (modifiedNodesToken == null)
            {
                FullTypeProp = true;
                MarkAllNodesNeedTypeProp();
            }
            else
            {
                // With a token, no nodes are marked up front; marking happens inside the loop for
                // modified diagrams and nodes only.
                FullTypeProp = false;
            }

            // compute the compiled names of the data items
            ComputeDataItemCompiledNames();
            
            // Same five-pass cap as CheckSemantics; passes past that are dropped without any
            // message.
            uint cycleDetecter = 0;
            while (TypePropagationFullCycleNeeded)
            {
                TypePropagationFullCycleNeeded = false;
                cycleDetecter++;
                if (cycleDetecter > 5)
                {
                    // something isn't working
                    break;
                }

                // execution order sorting visitor
                ExecutionOrderSortingVisitor executionOrderSortingVisitor = new ExecutionOrderSortingVisitor(VI);

                if (modifiedNodesToken == null)
                {
                    executionOrderSortingVisitor.SortVI();
                }
                else
                {
                    // get the modified nodes and diagrams
                    foreach (Diagram diagram in ModifiedDiagrams(VI, modifiedNodesToken))
                    {
                        executionOrderSortingVisitor.SortDiagram(diagram);

                        // if the diagram is modified, mark it as needing type prop, and set it as non-modified
                        if (diagram.GetAttribute(modifiedNodesToken))
                        {
                            MarkThisNodeNeedsTypeProp(diagram);
                            // Flags are reset after marking so that a later pass, or a later call
                            // with the same token, does not reprocess the same changes.
                            diagram.SetAttribute(modifiedNodesToken, false);
                        }

                        // Mark the modified nodes as needing type prop, and set it as non-modified
                        foreach (Node modifiedNode in diagram.Nodes.Where(n => n.GetAttribute(modifiedNodesToken)))
                        {
                            MarkThisNodeNeedsTypeProp(modifiedNode);
                            modifiedNode.SetAttribute(modifiedNodesToken, false);

                            // also mark on the border nodes, which belong to the diagram, but who are set directly
                            // on the structure node.
                            Structure structure = modifiedNode as Structure;
                            // Border nodes are not in diagram.Nodes, so they are reached through
                            // their structure; a flagged border node on an unflagged structure is
                            // only marked because ModifiedDiagrams flagged that structure.
                            if (structure != null)
                            {
                                foreach (BorderNode borderNode in structure.BorderNodes)
                                {
                                    if (borderNode.GetAttribute(modifiedNodesToken))
                                    {
                                        MarkThisNodeNeedsTypeProp(borderNode);
                                        borderNode.SetAttribute(modifiedNodesToken, false);
                                    }
                                }
                            }
                        }
                    }
                }

                // type propagation
                InternalTypePropagationVisitor typePropagationVisitor = new InternalTypePropagationVisitor(this);
                VI.AcceptVisitor(typePropagationVisitor);

                // error propagation
                ErrorPropagationVisitor errorPropagationVisitor = new ErrorPropagationVisitor(this);
                VI.AcceptVisitor(errorPropagationVisitor);
            }

            return GetNodeUserMessages(VI);
        }

        private void ComputeDataItemCompiledNames()
        {
            // Seeding the set with reserved names keeps any data item from being given a name the
            // target cannot compile.
            HashSet<string> takenSet = new HashSet<string>(Target.GetReservedPropertyNames());
            foreach (DataItem datum in VI.DataItems)
            {
                // Different names can convert to the same valid name; the loop below makes each
                // result unique.
                string prospectiveCompiledName = Target.ConvertToValidCompiledName(datum.Name.ToString());
                string candidateCompiledName = prospectiveCompiledName;
                int appendValue = 2;
                // Suffixes start at 2, so the first duplicate of "x" becomes "x2", the next "x3",
                // and a suffixed name that itself collides keeps counting up.
                while (takenSet.Contains(candidateCompiledName))
                {
                    candidateCompiledName = prospectiveCompiledName + appendValue.ToString(CultureInfo.InvariantCulture);
                    appendValue++;
                }

                // Each chosen name is added so later data items cannot reuse it; earlier items
                // keep their names, so the result depends on the order of VI.DataItems.
                takenSet.Add(candidateCompiledName);
                datum.CompiledName = candidateCompiledName;
            }
        }

        /// <summary>
        /// One visitor serves all marking operations; each public method sets CurrentCommand before
        /// visiting, so a visit must not be started while another is under way.
        /// </summary>
        private class MarkNodesNeedTypePropVisitor : NodeVisitor
        {
            internal MarkNodesNeedTypePropVisitor(VirtualInstrument vi)
            {
                // Node attributes read through this token default to false, so nodes never visited
                // are treated as not needing type propagation.
                NeedsTypePropAttributeToken = vi.CreateAttributeToken<bool>();
                VI = vi;
                CurrentCommand = MarkingCommand.MarkOnlyThis;
            }

            public VirtualInstrument VI { get; private set; }

            internal AttributeToken<bool> NeedsTypePropAttributeToken { get; private set; }

            private MarkingCommand CurrentCommand { get; set; }

            public void ClearAllNodesNeedTypeProp()
            {
                CurrentCommand = MarkingCommand.ClearAll;
                VI.AcceptVisitor(this);
            }

            public void ClearThisNodeNeedsTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.ClearThis;
                node.AcceptVisitor(this);
            }

            public bool IsThisNodeMarkedNeedsTypeProp(Node node)
            {
                return node.GetAttribute(NeedsTypePropAttributeToken);
            }

            public void MarkAllNodesNeedTypeProp()
            {
                CurrentCommand = MarkingCommand.MarkAll;
                VI.AcceptVisitor(this);
            }

            public void MarkOnlyThisNodeNeedsTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.MarkOnlyThis;
                node.AcceptVisitor(this);
            }

            public void MarkThisNodeNeedsTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.MarkUp;
                node.AcceptVisitor(this);
            }

            protected override void VisitBorderNode(BorderNode borderNode)
            {
                VisitNode(borderNode);
                // Marking an input border node alone also marks its owning structure, so the
                // structure is reprocessed when only its input changes.
                if (CurrentCommand == MarkingCommand.MarkOnlyThis
                    && borderNode.ParentNode != null
                    && BorderNode.IsInput(borderNode))
                {
                    borderNode.ParentNode.AcceptVisitor(this);
                }
            }

            protected override void VisitDiagram(Diagram diagram)
            {
                VisitNode(diagram);
                // Only the whole-VI commands descend into children; the single-node commands
                // affect this diagram alone.
                if (CurrentCommand == MarkingCommand.ClearAll
                    || CurrentCommand == MarkingCommand.MarkAll)
                {
                    foreach (Node node in diagram.Nodes)
                    {
                        node.AcceptVisitor(this);
                    }
                }
            }

            /// <summary>
            /// Shift registers are routed through the border node handling so they get the same
            /// input-border rule.
            /// </summary>
            protected override void VisitLeftShiftRegister(LeftShiftRegister leftShiftRegister)
            {
                VisitBorderNode(leftShiftRegister);
            }

            protected override void VisitNode(Node node)
            {
                if (CurrentCommand == MarkingCommand.ClearThis
                    || CurrentCommand == MarkingCommand.ClearAll)
                {
                    node.SetAttribute(NeedsTypePropAttributeToken, false);
                }
                else
                {
                    node.SetAttribute(NeedsTypePropAttributeToken, true);
                }

                // MarkUp walks parent by parent to the VI, marking each ancestor but none of their
                // other children.
                if (CurrentCommand == MarkingCommand.MarkUp
                    && node.ParentNode != null)
                {
                    node.ParentNode.AcceptVisitor(this);
                }
            }

            protected override void VisitRightShiftRegister(RightShiftRegister rightShiftRegister)
            {
                VisitBorderNode(rightShiftRegister);
            }

            protected override void VisitStructure(Structure structure)
            {
                VisitNode(structure);
                // Diagrams are visited before border nodes; both are needed because border nodes
                // are not inside any diagram's node list.
                if (CurrentCommand == MarkingCommand.ClearAll
                    || CurrentCommand == MarkingCommand.MarkAll)
                {
                    foreach (Diagram diagram in structure.Diagrams)
                    {
                        diagram.AcceptVisitor(this);
                    }

                    foreach (BorderNode borderNode in structure.BorderNodes)
                    {
                        borderNode.AcceptVisitor(this);
                    }
                }
            }

            private enum MarkingCommand
            {
                MarkAll,
                MarkUp,
                MarkOnlyThis,
                ClearThis,
                ClearAll
            }
        }

        private class SemanticAnalysisNodeMessagePairVisitor : NodeVisitor
        {
            internal SemanticAnalysisNodeMessagePairVisitor(SemanticAnalyzer analyzer, bool includeWarnings)
            {
                Analyzer = analyzer;
                IncludeWarnings = includeWarnings;
                NodeMessagePairList = new List<SemanticAnalysisNodeMessagePair>();
            }

            private SemanticAnalyzer Analyzer { get; set; }

            private bool IncludeWarnings { get; set; }

            private List<SemanticAnalysisNodeMessagePair> NodeMessagePairList { get; set; }

            public List<SemanticAnalysisNodeMessagePair> CreateNodeMessagePairList()
            {
                Analyzer.VI.AcceptVisitor(this);
                return NodeMessagePairList;
            }

            /// <summary>
            /// Information messages are always dropped; only errors, and warnings when requested,
            /// are collected.
            /// </summary>
            private void CopyNodeMessages(Node node)
            {
                SemanticUserMessageCollection semanticUserMessages = node.GetSemanticUserMessages(Analyzer);
                foreach (SemanticUserMessage message in semanticUserMessages.Messages)
                {
                    if (message.Severity == SemanticUserMessageSeverity.Error
                        || (message.Severity == SemanticUserMessageSeverity.Warning && IncludeWarnings))
                    {
                        NodeMessagePairList.Add(new SemanticAnalysisNodeMessagePair(node, message));
                    }
                }
            }

            private void CopyTerminalsMessages(Node node)
            {
                SemanticUserMessageCollection terminalMessages;

                foreach (Terminal terminal in node.Terminals)
                {
                    terminalMessages = terminal.GetSemanticUserMessages(Analyzer);
                    foreach (SemanticUserMessage terminalMessage in terminalMessages.Messages)
                    {
                        if (terminalMessage.Severity == SemanticUserMessageSeverity.Error
                            || (terminalMessage.Severity == SemanticUserMessageSeverity.Warning && IncludeWarnings))
                        {
                            // Terminal messages are re-attached to the owning node, so the
                            // terminal index is added to the text to keep the source identifiable.
                            SemanticUserMessage portMessage = new SemanticUserMessage(
                                terminalMessage.Severity,
                                terminalMessage.Category,
                                terminalMessage.ResourceID,
                                "Terminal at index " + terminal.Index + ": " + terminalMessage.Description);

                            NodeMessagePairList.Add(new SemanticAnalysisNodeMessagePair(node, portMessage));
                        }
                    }
                }
            }

            /// <summary>
            /// A diagram has its own messages collected but not terminal messages, unlike ordinary
            /// nodes.
            /// </summary>
            protected override void VisitDiagram(Diagram diagram)
            {
                CopyNodeMessages(diagram);
                foreach (Node node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }
            }

            protected override void VisitNode(Node node)
            {
                CopyNodeMessages(node);
                CopyTerminalsMessages(node);
            }

            /// <summary>
            /// Terminal messages of a structure itself are not collected here, only those of nodes
            /// reached through VisitNode.
            /// </summary>
            protected override void VisitStructure(Structure structure)
            {
                CopyNodeMessages(structure);
                foreach (Diagram diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }

                // Border nodes are visited separately, since they are not part of any diagram's
                // node list.
                foreach (BorderNode borderNode in structure.BorderNodes)
                {
                    borderNode.AcceptVisitor(this);
                }
            }
        }
    }
}
