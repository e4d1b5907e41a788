using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// DFIR Semantic Analyzer based on the DfirRoot, the Target type model, override configurations, and a polymorphic definition resolver.
    /// First, performs type propagation and marks nodes for
    ///     1. execution order sorting
    ///     2. cycle marking
    ///     3. cycle breaking
    /// </summary>
    public class SemanticAnalyzer
    {
        internal INodeOverloadDisambiguator OverloadDisambiguator { get; private set; }

        internal IMapPluginNodeTerminalAssociators PluginNodeTerminalAssociator { get; private set; }

        internal ITerminalConstraintProvider? TerminalConstraintProvider { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public SemanticAnalyzer(DfirRoot dfirRoot, ISemanticAnalysisTargetInfo target, INodeOverloadDisambiguator overloadDisambiguator, IMapPluginNodeTerminalAssociators pluginNodeTerminalAssociator, CompileCancellationToken cancellationToken, ITerminalConstraintProvider? terminalConstraintProvider)
        {
            _cancellationToken = cancellationToken;

            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));
            Verifier.VerifyArgumentIsNotNull(target, nameof(target));

            DfirRoot = dfirRoot;
            Target = target;
            OverloadDisambiguator = overloadDisambiguator;
            PluginNodeTerminalAssociator = pluginNodeTerminalAssociator;
            TerminalConstraintProvider = terminalConstraintProvider;
            MarkVisitor = new MarkNodesNeedTypePropVisitor(dfirRoot);
            DiagramsNeedingSortingToken = dfirRoot.CreateSparseAttributeToken<bool>();

            IsNotificationMarkingEnabled = false;
        }

        public SemanticAnalyzer(DfirRoot dfirRoot, ISemanticAnalysisTargetInfo target, INodeOverloadDisambiguator overloadDisambiguator, IMapPluginNodeTerminalAssociators pluginNodeTerminalAssociator, CompileCancellationToken cancellationToken) : this(dfirRoot, target, overloadDisambiguator, pluginNodeTerminalAssociator, cancellationToken, null) { }

        /// <summary>
        /// Creates a new analyzer that is a copy of this analyzer, but contains a different dfir root.
        /// </summary>
        public SemanticAnalyzer CreateCopyForDfirRoot(DfirRoot newDfirRoot)
        {
            return new SemanticAnalyzer(newDfirRoot, Target, OverloadDisambiguator, PluginNodeTerminalAssociator, _cancellationToken, TerminalConstraintProvider!);
        }

        private bool IsNotificationMarkingEnabled { get; set; }

        /// <summary>
        /// Whether another full type propagation cycle is needed.
        /// </summary>
        public bool TypePropagationFullCycleNeeded { get; set; }

        private readonly CompileCancellationToken _cancellationToken;

        private bool _someDataItemHasChanged;

        private SparseAttributeToken<bool> DiagramsNeedingSortingToken { get; set; }
        public DfirRoot DfirRoot { get; private set; }
        public ISemanticAnalysisTargetInfo Target { get; private set; }

        /// <summary>
        /// Don't handle the poly VI dispatch terminal unless the poly VI code requests it.
        /// </summary>
        public bool FullTypeProp { get; set; }

        /// <summary>
        /// Checks the signatures of type definitions behind externally visible interfaces for dependencies on incomplete APIs.
        /// </summary>
        public bool CheckTypeDefinitionSignatureDependencies { get; set; }

        #region Marking

        /// <summary>
        /// Clears the marking of nodes on the diagram
        /// </summary>
        public void ClearAllNodesNeedTypeProp()
        {
            MarkVisitor.ClearAllNodesNeedTypeProp();
        }

        /// <summary>
        /// Clears the marking of the node
        /// </summary>
        public void ClearThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.ClearThisNodeNeedsTypeProp(node);
        }

        /// <summary>
        /// Determines if the node is marked for type prop.
        /// </summary>
        public bool IsThisNodeMarkedNeedsTypeProp(Node node)
        {
            return MarkVisitor.IsThisNodeMarkedNeedsTypeProp(node);
        }

        /// <summary>
        /// Marks nodes on the diagram for type prop
        /// </summary>
        public void MarkAllNodesNeedTypeProp()
        {
            MarkVisitor.MarkAllNodesNeedTypeProp();
        }

        /// <summary>
        /// Marks only the node
        /// </summary>
        internal void MarkOnlyThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.MarkOnlyThisNodeNeedsTypeProp(node);
        }

        /// <summary>
        /// Marks the node and its contents
        /// </summary>
        public void MarkOnlyThisNodeAndContentsNeedTypeProp(Node node)
        {
            MarkVisitor.MarkOnlyThisNodeAndContentsNeedTypeProp(node);
        }

        /// <summary>
        /// Marks the node for type prop with upward propagation
        /// </summary>
        public void MarkThisNodeNeedsTypeProp(Node node)
        {
            MarkVisitor.MarkThisNodeNeedsTypeProp(node);
        }

        private MarkNodesNeedTypePropVisitor MarkVisitor { get; set; }
        #endregion

        #region Semantic Analysis 

        /// <summary>
        /// Checks the semantics of the DFIR, which incorporates things like type propagation, execution order sorting, cycle
        /// marking, and cycle breaking.
        /// </summary>
        /// <returns>true if the DFIR is broken, otherwise false.</returns>
        public async Task<bool> CheckSemanticsAndSanityAsync()
        {
            await CheckSemanticsAsync();
            SanityChecker checker = new SanityChecker(false);
            checker.CheckSanity(DfirRoot);
            return DfirMessageHelper.CalculateIsBroken(DfirRoot);
        }

        /// <summary>
        /// Checks the semantics of the DFIR, which incorporates things like type propagation, execution order sorting, cycle
        /// marking, and cycle breaking.
        /// </summary>
        public async Task CheckSemanticsAsync()
        {
            // The marking state is saved so the caller's event subscription is restored on exit;
            // during a full pass every node is marked anyway, so edit notifications would only add
            // noise.
            bool oldNotificationMarkingState = IsNotificationMarkingEnabled;

            // We're going to do "targetted marking"
            if (oldNotificationMarkingState)
            {
                DisableNotificationMarking();
            }
            TypePropagationFullCycleNeeded = true;
            FullTypeProp = true;

            var decomposer = new CompoundDecomposition(DecomposeStrategy.BeforeSemanticAnalysis,
                new PluginNodeDecompositionStep(OverloadedPluginNodesBehavior.DoNotDecompose, PluginNodeTerminalAssociator, Target)
            );
            await decomposer.ExecuteAsync(DfirRoot, _cancellationToken);
            // Type definitions check.
            if (CheckTypeDefinitionSignatureDependencies)
            {
                new SanityCheckTypeDefinitionDependenciesTransform().Execute(DfirRoot, _cancellationToken);
            }
            // FullTypeProp was set true just above, so here every node is always marked before the
            // loop.
            if (FullTypeProp)
            {
                MarkAllNodesNeedTypeProp();
            }
            ComputeDataItemCompiledNames();
            uint numberOfIterations = 0;
            // Each visitor pass may set TypePropagationFullCycleNeeded again; the loop has no
            // iteration cap, unlike the after-transforms variant, so it relies on propagation
            // reaching a fixed point.
            while (TypePropagationFullCycleNeeded)
            {
                if (_cancellationToken.IsCancellationRequested) CompileCanceledException.ThrowIt();

                // Reset before the passes so that only a request made during this iteration causes
                // another one.
                TypePropagationFullCycleNeeded = false;

                var directionVerifier = new DirectionVerifyingVisitor(this);
                await DfirRoot.AcceptVisitorAsync(directionVerifier);

                // Cycles are marked before sorting because the sorter uses the cycle breaking
                // selector to order nodes that form cycles.
                CycleMarkingVisitor cycleMarker = new CycleMarkingVisitor(DfirRoot);
                DfirRoot.AcceptVisitor(cycleMarker);

                ExecutionOrderSortingVisitor execOrderSorter = new ExecutionOrderSortingVisitor(DfirRoot);
                execOrderSorter.CycleBreakingNodeSelector = new CycleBreakingNodeSelector(DfirRoot);
                await DfirRoot.AcceptVisitorAsync(execOrderSorter);

                // Type propagation runs last so the next iteration, if requested, sorts with the
                // types it produced.
                var typePropagation = new InternalTypePropagationVisitor(this, _cancellationToken);
                await DfirRoot.AcceptVisitorAsync(typePropagation);
                numberOfIterations++;
            }
            if (oldNotificationMarkingState)
            {
                EnableNotificationMarking();
            }
        }
        #endregion

        #region Notification Marking

        /// <summary>
        /// Marks the diagram for analysis as necessary when a diagram, node, or input port changes in some way.
        /// All such changes fire this event.
        /// </summary>
        internal void DfirNodeOrDataItemPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            Node? node = sender as Node;
            if (node != null)
            {
                string propertyName = args.PropertyName;
                // A diagram change only flags the diagram for sorting and returns; it never marks
                // type propagation for the diagram's nodes.
                if (node is Diagram)
                {
                    // Only enqueue if this is a diagram (so we don't keep enqueueing into the vast empty regions of the desert). 
                    // Also, do this even if we now filter away the node from the dirty diagrams. The diagram itself could have changed, for example if a function
                    // with different return wiring was selected in an Invoke node.
                    node.SetAttribute(DiagramsNeedingSortingToken, true);
                    return;
                }
                switch (propertyName)
                {
                    case "ParentNode":
                        // handled below the switch.
                        break;
                    case "OrderUpstreamNodes":
                        // Only a node sitting on a diagram flags its parent diagram; for a
                        // structure the diagram's own notification already flags it, and flagging
                        // here would re-sort iteration structures every time.
                        if (node.ParentNode is Diagram)
                        {
                            // only mark the parent diagram as dirty if the node is on a diagram
                            // and not a structure.  For a structure, the parent diagram is already
                            // being recalculated by the diagram setting the order upstream nodes 
                            // notification.  Marking iteration structures, for example, were
                            // always being resorted because of this method.
                            node.ParentDiagram.SetAttribute(DiagramsNeedingSortingToken, true);
                        }
                        // Order changes affect sorting only, so no type propagation marking is
                        // done.
                        return;
                    case "ConnectedTerminal":
                    // fall through
                    case "Constructor":
                        // Node's Constructor changed--this happens when inlining happens, which
                        // causes huge problems as backwards types are lost if we don't wipe
                        // type prop here.
                        if (node.ParentNode is Diagram)
                        {
                            node.ParentDiagram.SetAttribute(DiagramsNeedingSortingToken, true);
                        }
                        // Marking upward also flags the parent structures, so re-propagation
                        // reaches the enclosing levels.
                        MarkThisNodeNeedsTypeProp(node);
                        return;
                    default:
                        // Add node to the needs type prop list.
                        MarkThisNodeNeedsTypeProp(node);
                        return;
                }
                // fall through to here for ParentNode changed
                if (node.ParentNode is Diagram)
                {
                    node.ParentDiagram.SetAttribute(DiagramsNeedingSortingToken, true);
                }
                // A reparented node may carry a whole subtree, so every border node, inner diagram
                // and child is remarked.
                RecursivelyMarkDiagramAndNodes(node);
            }
            else if (sender is DataItem)
            {
                // Only a flag is kept; compiled names are recomputed lazily in
                // SortAndPropagateTypesAfterTransformsAsync.
                _someDataItemHasChanged = true;
            }
        }

        /// <summary>
        /// Recursively mark diagram and nodes
        /// </summary>
        private void RecursivelyMarkDiagramAndNodes(Node node)
        {
            // Recursion visits border nodes and inner diagrams for structures and child nodes for
            // diagrams, so depth follows the nesting depth of the diagram.
            MarkThisNodeNeedsTypeProp(node);
            if (node is Structure structure)
            {
                foreach (var borderNode in structure.BorderNodes)
                {
                    RecursivelyMarkDiagramAndNodes(borderNode);
                }
                foreach (var diagram in structure.Diagrams)
                {
                    RecursivelyMarkDiagramAndNodes(diagram);
                }
            }

            if (node is Diagram diag)
            {
                // If a node in the diagram was marked, the diagram can't possibly be sorted any more
                // See bug #270470, where marking an interior node of a loop but not the loop itself showed up.
                diag.SetAttribute(DiagramsNeedingSortingToken, true);
                foreach (var child in diag.Nodes)
                {
                    RecursivelyMarkDiagramAndNodes(child);
                }
            }
        }

        /// <summary>
        /// Disable notification marking.  Release the event handler on the root.
        /// </summary>
        public void DisableNotificationMarking()
        {
            // The guard keeps the handler from being removed twice, which would leave the flag out
            // of step with the subscription.
            if (IsNotificationMarkingEnabled)
            {
                DfirRoot.PropertyChanged -= DfirNodeOrDataItemPropertyChanged;
                IsNotificationMarkingEnabled = false;
            }
        }

        /// <summary>
        /// Enables notification marking.  Add an event handler to the root so that any changes will cause diagrams
        /// to be added to the list of diagrams needing type prop and sorting.
        /// </summary>
        public void EnableNotificationMarking()
        {
            // The guard prevents a second subscription, which would make each change run the
            // handler twice.
            if (!IsNotificationMarkingEnabled)
            {
                DfirRoot.PropertyChanged += DfirNodeOrDataItemPropertyChanged;
                IsNotificationMarkingEnabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Sorts and propagates types after transforms but does not do any of the full sema stuff.
        /// </summary>
        public async Task SortAndPropagateTypesAfterTransformsAsync()
        {
            // Marking is disabled so the sorting and propagation below do not flag diagrams as
            // they change them; it is re-enabled at the end.
            DisableNotificationMarking();

            // Note: we could miss some names here: if one of the plugin nodes decides to just replaces an input terminals' data item 
            // with a new data item. Ignore this for now; it is much more likely that the dependency visitor changes subvi inputs 
            // (which are not compiled, thus all have null names). 
            if (_someDataItemHasChanged)
            {
                ComputeDataItemCompiledNames();
            }

            uint numberOfIterations = 0;

            TypePropagationFullCycleNeeded = true;
            // FullTypeProp false means only nodes already marked are propagated, not the whole
            // root.
            FullTypeProp = false;
            while (TypePropagationFullCycleNeeded)
            {
                if (_cancellationToken.IsCancellationRequested) CompileCanceledException.ThrowIt();

                TypePropagationFullCycleNeeded = false;
                numberOfIterations++;

                // Iterations are capped at five; after the fifth pass the loop stops even if
                // another cycle was requested.
                if (numberOfIterations > 5)
                {
                    // Something is broken with the external codegen transform--we end up in
                    // a situation where orders are changing owing to changes being made by the
                    // poly VI dispatcher, floating tunnel resolution and nondeterminism leaks
                    // into types.  
                    // Possibly the issue is that we need to stop marking backwards
                    // propagation for non-output terminals on the poly VI dispatcher.  That
                    // was causing the type prop to run everywhere and to mess up earlier changes to the 
                    // poly VI dispatcher that the external codegen transform had made with
                    // added out tunnels leading to ordering issues with add tunnels
                    //
                    // See bug 206118: 
                    // The user was experiencing unpredictable results from the polymorphic VI.
                    // The errors happened in a call to the below mentioned method SortAndPropagateTypesAfterTransformsAsync. Also adding a limit for
                    // infinite recursion was not sufficient - 200 iterations were not enough, when PolyVi has more than 100 instances.
                    // ConcreteVI (Instances) types are not part of the type propagation, however type changes in the ConcreteVI diagrams could invoke the callbacks
                    // for this SemanticAnalyzer, when some of the changes on the diagrams are deferred. This invokes the SemanticAnalyzer to handle Type Propagation at a
                    // time, when we are still in the Task, that CreateConcreteVISet started.
                    break;
                }

                var execOrderSorter = new ExecutionOrderSortingVisitor(DfirRoot);

                // Sort the diagrams that need sorting and clear their flag
                foreach (var diagram in GetDiagrams(DfirRoot))
                {
                    // Only diagrams flagged by notifications are sorted; the flag is cleared right
                    // after so a later iteration re-sorts only newly flagged ones.
                    if (diagram.GetAttribute(DiagramsNeedingSortingToken))
                    {
                        execOrderSorter.SortDiagram(diagram);
                        diagram.SetAttribute(DiagramsNeedingSortingToken, false);
                    }
                }
                // Run type propagation again.
                var typePropagationVisitor = new InternalTypePropagationVisitor(this, _cancellationToken);
                await DfirRoot.AcceptVisitorAsync(typePropagationVisitor);
            }
            // Exceptions above, including cancellation, skip this reset and leave notification
            // marking disabled.
            _someDataItemHasChanged = false;
            EnableNotificationMarking();
        }

        internal static IEnumerable<Diagram> GetDiagrams(DfirRoot dfirRoot)
        {
            var diagramsToVisit = new List<Diagram>();
            diagramsToVisit.AddRange(dfirRoot.Diagrams);

            // The list is used as a stack, so diagrams come out depth first with the last added
            // first; the order among siblings is not their declared order.
            while (diagramsToVisit.Count > 0)
            {
                Diagram currentDiagram = diagramsToVisit.Last();
                diagramsToVisit.RemoveAt(diagramsToVisit.Count - 1);
                foreach (Structure structure in currentDiagram.Nodes.Where(x => x is Structure))
                {
                    diagramsToVisit.AddRange(structure.Diagrams);
                }

                // Inner diagrams are queued before yielding, so a caller changing structures
                // during enumeration affects only the diagrams not yet popped.
                yield return currentDiagram;
            }
        }

        private void ComputeDataItemCompiledNames()
        {
            SemanticAnalysisTools.ComputeDataItemCompiledNames(DfirRoot.DataItems, Target);
        }

        /// <summary>
        /// A visitor that marks nodes as containing a type prop root if they have a terminal that should
        /// be marked.
        /// </summary>
        private sealed class MarkNodesNeedTypePropVisitor : NodeVisitor
        {
            private enum MarkingCommand
            {
                /// <summary>
                /// Mark the terminal with a type prop root.
                /// </summary>
                MarkAll,
                /// <summary>
                /// Mark the terminal and all of its ancestors with a type prop root
                /// </summary>
                MarkUp,
                /// <summary>
                /// Mark only the terminal or node
                /// </summary>
                MarkOnlyThis,
                /// <summary>
                /// Clear a node, but not its children
                /// </summary>
                ClearThis,
                /// <summary>
                /// Clear a node and its children
                /// </summary>
                ClearAll,
            }

            internal MarkNodesNeedTypePropVisitor(DfirRoot dfirRoot)
            {
                // A fresh attribute token per visitor keeps these marks apart from other analyzers
                // working on the same root.
                NeedsTypePropAttributeToken = dfirRoot.CreateAttributeToken<bool>();
                DfirRoot = dfirRoot;
                CurrentCommand = MarkingCommand.MarkOnlyThis;
            }

            private DfirRoot DfirRoot { get; set; }
            private AttributeToken<bool> NeedsTypePropAttributeToken { get; set; }
            private MarkingCommand CurrentCommand { get; set; }

            public void ClearAllNodesNeedTypeProp()
            {
                CurrentCommand = MarkingCommand.ClearAll;
                DfirRoot.AcceptVisitor(this);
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
                DfirRoot.AcceptVisitor(this);
            }

            public void MarkOnlyThisNodeNeedsTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.MarkOnlyThis;
                node.AcceptVisitor(this);
            }

            public void MarkOnlyThisNodeAndContentsNeedTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.MarkAll;
                node.AcceptVisitor(this);
            }

            /// <summary>
            /// Marks the node with the type prop root and all its parents
            /// </summary>
            public void MarkThisNodeNeedsTypeProp(Node node)
            {
                CurrentCommand = MarkingCommand.MarkUp;
                node.AcceptVisitor(this);
            }

            protected override void VisitBorderNode(BorderNode borderNode)
            {
                VisitNode(borderNode);
                // With MarkOnlyThis an input border node also marks its owning structure, since a
                // changed input affects the structure itself.
                if (CurrentCommand == MarkingCommand.MarkOnlyThis)
                {
                    if (borderNode.ParentNode != null)
                    {
                        if (BorderNode.IsInput(borderNode))
                        {
                            borderNode.ParentNode.AcceptVisitor(this);
                        }
                    }
                }
            }

            protected override void VisitDiagram(Diagram diagram)
            {
                // Diagrams carry no mark themselves; only the whole-tree commands descend into
                // their nodes.
                if (CurrentCommand == MarkingCommand.ClearAll || CurrentCommand == MarkingCommand.MarkAll)
                {
                    foreach (Node node in diagram.Nodes)
                    {
                        node.AcceptVisitor(this);
                    }
                }
            }

            protected override void VisitNode(Node node)
            {
                // first clear the needs type prop flag
                if (CurrentCommand == MarkingCommand.ClearThis || CurrentCommand == MarkingCommand.ClearAll)
                {
                    node.SetAttribute(NeedsTypePropAttributeToken, false);
                }
                else
                {
                    node.SetAttribute(NeedsTypePropAttributeToken, true);
                }

                // Walking up continues past ancestors already marked, since one may have been
                // marked alone without its ancestors; diagrams are skipped but walked through.
                if (CurrentCommand == MarkingCommand.MarkUp)
                {
                    for (Node? current = node.ParentNode; current != null; current = current.ParentNode)
                    {
                        if (current.GetAttribute(NeedsTypePropAttributeToken))
                            continue;
                        if (!(current is Diagram))
                        {
                            current.SetAttribute(NeedsTypePropAttributeToken, true);
                        }
                    }
                }
            }

            protected override void VisitStructure(Structure structure)
            {
                VisitNode(structure);
                // Only MarkAll and ClearAll descend into a structure; the single-node commands
                // touch the structure node alone.
                if (CurrentCommand == MarkingCommand.ClearAll || CurrentCommand == MarkingCommand.MarkAll)
                {
                    foreach (Diagram innerDiagram in structure.Diagrams)
                    {
                        innerDiagram.AcceptVisitor(this);
                    }
                    foreach (BorderNode borderNode in structure.BorderNodes)
                    {
                        borderNode.AcceptVisitor(this);
                    }
                }
            }
        }
    }
}
