using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Stores <see cref="Nodes"/> and <see cref="OutputTerminals"/> selected for numeric profiling.
    /// </summary>
    public class SelectionForNumericProfiling
    {
        /// <summary>
        /// Gets the nodes selected for numeric profiling.
        /// </summary>
        public ICollection<Node> Nodes { get; private set; }

        /// <summary>
        /// Gets the terminals selected for numeric profiling.
        /// </summary>
        public ICollection<Terminal> OutputTerminals { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionForNumericProfiling"/> class.
        /// </summary>
        public SelectionForNumericProfiling()
            : this(new Node[0], new Terminal[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionForNumericProfiling"/> class.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="outputTerminals">The output terminals.</param>
        public SelectionForNumericProfiling(ICollection<Node> nodes, ICollection<Terminal> outputTerminals)
        {
            // The collections are stored as given. Selection passes the selector's live sets, so a
            // selection taken early still grows if visiting continues.
            Nodes = nodes;
            OutputTerminals = outputTerminals;
        }
    }

    /// <summary>
    /// Selects nodes and output terminals which are applicable for numeric profiling.
    /// </summary>
    public class NumericProfilingSelector : NodeVisitor
    {
        /// <summary>
        /// Sets keep a node or terminal that is reached twice (e.g. force-selected and also
        /// visited) from being recorded twice.
        /// </summary>
        readonly HashSet<Node> _nodes;
        readonly HashSet<Terminal> _outputTerminals;
        readonly CompileCancellationToken _cancellationToken;
        readonly IEnumerable<Node> _focusAreaIncludes;
        readonly IEnumerable<Node> _focusAreaExcludes;
        readonly IEnumerable<Node> _forceSelectNodes;
        readonly IEnumerable<Terminal> _forceSelectTerminals;
        readonly bool _profileInputsOfInterestingNodes;
        /// <summary>
        /// Holds only nodes found interesting; negative results are never cached.
        /// </summary>
        readonly HashSet<Node> _interestingNodesCache = new HashSet<Node>();

        /// <summary>
        /// Assigned in VisitDfirRoot. Nodes must therefore be visited through their root, because
        /// Exclude(Node) reads this token.
        /// </summary>
        SparseAttributeToken<bool> _includeInNumericProfiling;

        /// <summary>
        /// Runs the selector.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The output selection.</returns>
        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var visitor = new NumericProfilingSelector(cancellationToken);
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }

        /// <summary>
        /// Runs the selector.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <param name="profileInputsOfInterestingNodes">Whether to profile inputs of all interesting nodes.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The output selection.</returns>
        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, bool profileInputsOfInterestingNodes, CompileCancellationToken cancellationToken)
        {
            var visitor = new NumericProfilingSelector(profileInputsOfInterestingNodes, cancellationToken);
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }

        /// <summary>
        /// Runs the selector.
        /// </summary>
        /// <param name="dfirRoot">The dfir root.</param>
        /// <param name="numericProfilingOptions">The numeric profiling options.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The output selection.</returns>
        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, INumericProfilingOptions numericProfilingOptions, CompileCancellationToken cancellationToken)
        {
            var visitor = new NumericProfilingSelector(numericProfilingOptions, cancellationToken);
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }

        /// <summary>
        /// Gets the selection.
        /// </summary>
        public SelectionForNumericProfiling Selection
        {
            // A new wrapper is made on each call, but every wrapper shares the same underlying
            // sets.
            get { return new SelectionForNumericProfiling(_nodes, _outputTerminals); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingSelector"/> class.
        /// </summary>
        public NumericProfilingSelector()
            : this(new NumericProfilingOptions(), new CompileCancellationToken())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingSelector"/> class.
        /// </summary>
        /// <param name="cancellationToken">The cancellation token.</param>
        public NumericProfilingSelector(CompileCancellationToken cancellationToken)
            : this(new NumericProfilingOptions(), cancellationToken)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingSelector"/> class.
        /// </summary>
        /// <param name="profileInputsOfInterestingNodes">Whether to profile inputs of interesting nodes.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public NumericProfilingSelector(bool profileInputsOfInterestingNodes, CompileCancellationToken cancellationToken)
            : this(new NumericProfilingOptions(profileInputsOfInterestingNodes), cancellationToken)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericProfilingSelector"/> class.
        /// </summary>
        /// <param name="numericProfilingOptions">The numeric profiling options.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public NumericProfilingSelector(
            INumericProfilingOptions numericProfilingOptions,
            CompileCancellationToken cancellationToken)
        {
            _nodes = new HashSet<Node>();
            _outputTerminals = new HashSet<Terminal>();
            _cancellationToken = cancellationToken;
            _forceSelectNodes = numericProfilingOptions.ForceSelectNodes;
            _forceSelectTerminals = numericProfilingOptions.ForceSelectTerminals;
            _profileInputsOfInterestingNodes = numericProfilingOptions.ProfileInputsOfInterestingNodes;
            _focusAreaIncludes = numericProfilingOptions.FocusAreaIncludes;
            _focusAreaExcludes = numericProfilingOptions.FocusAreaExcludes;
        }

        /// <summary>
        /// Checks, if data type is interesting.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>True, if interesting, otherwise false.</returns>
        public static bool IsInteresting(ValriTor type)
        {
            // For arrays the element type decides, so an array of double is interesting.
            var arrayTransfer = type.IsArray() ? type.GetElementType() : type;
            return arrayTransfer.IsFloatingPoint() || arrayTransfer.IsComplexFloatingPoint() ||
                   arrayTransfer.IsAnyFixedPoint() || arrayTransfer.IsAnyComplexFixedPoint();
        }

        /// <summary>
        /// Checks, if terminal is interesting. This also considers the connection state.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>True, if interesting, otherwise false.</returns>
        public static bool IsInteresting(Terminal terminal)
        {
            // An unconnected terminal is skipped even when its type is numeric.
            return terminal.IsConnected && IsInteresting(terminal.DataType);
        }

        /// <summary>
        /// Checks, if an operation is interesting for profiling.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>True, if interesting, otherwise false.</returns>
        public virtual bool IsInteresting(Node node)
        {
            // Virtual so that derived selectors can widen or narrow this test. The base version
            // accepts configurable nodes and constants.
            return node.IsConfigurable() || (node is Constant);
        }

        /// <summary>
        /// Checks, if an operation is interesting for profiling; uses caching.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>True, if interesting, otherwise false.</returns>
        protected bool IsInterestingCached(Node node)
        {
            // A hit always means interesting. A miss is re-evaluated, since uninteresting nodes
            // are never stored.
            if (_interestingNodesCache.Contains(node))
            {
                return true;
            }

            var isInteresting = IsInteresting(node);
            if (isInteresting)
            {
                // Bounds the cache. At 50 entries one more is added; the next interesting node
                // then finds 51, clears the cache and becomes its only entry. Clearing only costs
                // recomputation.
                if (_interestingNodesCache.Count > 50)
                {
                    _interestingNodesCache.Clear();
                }

                _interestingNodesCache.Add(node);
            }

            return isInteresting;
        }

        /// <summary>
        /// Selects outputs for a node.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="nodes">Collection of nodes to add node to, if node is selected.</param>
        /// <param name="outputTerminals">Collection of terminals to add node's terminals, if node is selected.</param>
        protected static void SelectOutputsOf(Node node, ISet<Node> nodes, ISet<Terminal> outputTerminals)
        {
            // The node is recorded only if at least one output is both connected and numeric.
            var nodeSelected = false;
            foreach (var outputTerminal in node.OutputTerminals)
            {
                if (IsInteresting(outputTerminal))
                {
                    outputTerminals.Add(outputTerminal);
                    nodeSelected = true;
                }
            }

            if (nodeSelected)
            {
                nodes.Add(node);
            }
        }

        /// <summary>
        /// Checks, if an element is wire-like.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns></returns>
        public virtual bool IsWireLike(Node node)
        {
            return false;
        }

        /// <summary>
        /// Selects outputs for a node, which are not interesting themselves, but which are connected to other interesting nodes.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="nodes">Collection of nodes to add node to, if node is selected.</param>
        /// <param name="outputTerminals">Collection of terminals to add node's terminals, if node is selected.</param>
        /// <param name="isInteresting">A function that determines whether a node is interesting. This is usually either <see cref="IsInteresting(Node)"/> or
        /// <see cref="IsInterestingCached"/>.</param>
        protected static void SelectOutputsOfUninteresting(Node node, ISet<Node> nodes, ISet<Terminal> outputTerminals, Func<Node, bool> isInteresting)
        {
            var nodeSelected = false;

            foreach (var inputTerminal in node.OutputTerminals)  // Actually outputs of the node, but inputs of the "numeric profiling" selection.
            {
                if (IsInteresting(inputTerminal))
                {
                    // Reached only for connected outputs. The loop walks the wire's far ends, each
                    // leading to an input of a downstream node.
                    foreach (var terminal in inputTerminal.GetWireIfConnected().OutputTerminals)  // The original output of the node.
                    {
                        var inputToProfile = terminal.ConnectedTerminal;

                        // Far ends with no connected terminal or no owning node are skipped.
                        if (inputToProfile != null && inputToProfile.ParentNode != null)
                        {
                            var nodeToProfile = inputToProfile.ParentNode;
                            // The output is profiled only when it feeds a numeric input of an
                            // interesting node. This records the values entering that node.
                            if (IsInteresting(inputToProfile.DataType) && isInteresting(nodeToProfile))
                            {
                                // Feeding several interesting nodes still records the terminal
                                // once, because the set ignores duplicates.
                                outputTerminals.Add(inputTerminal);
                                nodeSelected = true;
                            }
                        }
                    }
                }
            }

            if (nodeSelected)
            {
                nodes.Add(node);
            }
        }

        /// <summary>
        /// Selects the specified output terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="nodes">The nodes.</param>
        /// <param name="outputTerminals">The output terminals.</param>
        protected static void SelectOutput(Terminal terminal, ISet<Node> nodes, ISet<Terminal> outputTerminals)
        {
            // No interest or connection check is made here, so a forced terminal is recorded as
            // given.
            outputTerminals.Add(terminal);
            nodes.Add(terminal.ParentNode);
        }

        /// <summary>
        /// Visits the wire.
        /// </summary>
        /// <param name="wire">The wire.</param>
        protected override void VisitWire(Wire wire)
        {
        }

        /// <summary>
        /// Visits the data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // Excluded accessors are skipped entirely.
            if (Exclude(dataAccessor))
            {
                return;
            }

            // Only accessors whose terminal has output direction produce values to record.
            if (dataAccessor.Terminal.Direction == Direction.Output)
            {
                SelectOutputsOf(dataAccessor, _nodes, _outputTerminals);
            }
        }

        /// <summary>
        /// Visits the node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected override void VisitNode(Node node)
        {
            if (Exclude(node))
            {
                return;
            }

            // Interesting nodes record their own outputs. Otherwise, with the option on, outputs
            // that feed interesting nodes are recorded. Wire-like nodes are skipped, and the base
            // IsWireLike never reports one.
            if (IsInterestingCached(node))
            {
                SelectOutputsOf(node, _nodes, _outputTerminals);
            }
            else if (_profileInputsOfInterestingNodes && !IsWireLike(node))
            {
                SelectOutputsOfUninteresting(node, _nodes, _outputTerminals, IsInterestingCached);
            }
        }

        /// <summary>
        /// Checks, if an object should be excluded from profiling.
        /// </summary>
        /// <param name="dfirRoot">The object.</param>
        private bool Exclude(DfirRoot dfirRoot)
        {
            // A root defaults to excluded: it is profiled only when the attribute is explicitly
            // true.
            return !_includeInNumericProfiling.ValueOrDefaultFor(dfirRoot, false);
        }

        /// <summary>
        /// Checks, if an object should be excluded from profiling.
        /// </summary>
        /// <param name="node">The object.</param>
        private bool Exclude(Node node)
        {
            // A node defaults to included: it is skipped only when the attribute is explicitly
            // false.
            return !_includeInNumericProfiling.ValueOrDefaultFor(node, true);
        }

        /// <summary>
        /// Visits the DFIR root.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // Fetched per root, before any Exclude call.
            _includeInNumericProfiling = dfirRoot.GetIncludeInNumericProfilingAttribute();

            if (Exclude(dfirRoot))
            {
                return;
            }

            // Forced picks run before the focus-area exclusions below are written. A forced node
            // is therefore selected even if it is also listed in the exclusions. Its outputs are
            // still filtered by terminal interest.
            foreach (var node in _forceSelectNodes)
            {
                if (node.DfirRoot == dfirRoot)
                {
                    SelectOutputsOf(node, _nodes, _outputTerminals);
                }
            }

            foreach (var terminal in _forceSelectTerminals)
            {
                // Forced input terminals are ignored, as are terminals belonging to other roots.
                if (terminal.Direction == Direction.Output && terminal.DfirRoot == dfirRoot)
                {
                    SelectOutput(terminal, _nodes, _outputTerminals);
                }
            }

            // These marks are stored on the nodes and stay there after the run. They also keep the
            // node out of any later visit.
            foreach (var node in _focusAreaExcludes)
            {
                _includeInNumericProfiling[node] = false;
            }

            // Any include, even one from another root, suppresses the full-diagram walk. A root
            // with no includes of its own then gets only its forced picks.
            bool atLeastOneFocusAreaIncludeFound = false;
            foreach (var node in _focusAreaIncludes)
            {
                atLeastOneFocusAreaIncludeFound = true;
                if (node.DfirRoot == dfirRoot)
                {
                    // Visiting an include directly means an included structure brings in all of
                    // its nested diagrams.
                    node.AcceptVisitor(this);
                }
            }

            if (!atLeastOneFocusAreaIncludeFound)
            {
                foreach (var diagram in dfirRoot.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }
            }

            // Cleared per root so that cached nodes do not carry over to the next root.
            _interestingNodesCache.Clear();
        }

        /// <summary>
        /// Visits the structure.
        /// </summary>
        /// <param name="structure">The structure.</param>
        protected override void VisitStructure(Structure structure)
        {
            // Cancellation is checked at structures and diagrams, not at every node.
            if (_cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // An excluded structure skips every diagram nested inside it.
            if (Exclude(structure))
            {
                return;
            }

            foreach (var diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }
            
        /// <summary>
        /// Visits the diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            if (_cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // An excluded diagram skips all of its nodes, including nested structures.
            if (Exclude(diagram))
            {
                return;
            }

            foreach (var node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }
    }
}
