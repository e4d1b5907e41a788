using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Debugger view of a <see cref="DfirRoot"/>.
    /// </summary>
    internal sealed class DfirRootDebuggerTypeProxy
    {
        /// <summary>
        /// The proxy holds only a reference, so every property shows the root's current state when
        /// the debugger evaluates it.
        /// </summary>
        private readonly DfirRoot _dfirRoot;

        /// <summary>
        /// Initializes a new instance of the <see cref="DfirRootDebuggerTypeProxy"/> class
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot to display</param>
        public DfirRootDebuggerTypeProxy(DfirRoot dfirRoot)
        {
            _dfirRoot = dfirRoot;
        }

        /// <summary>
        /// Gets the block diagram of the root
        /// </summary>
        public Diagram BlockDiagram
        {
            get { return _dfirRoot.BlockDiagram; }
        }

        /// <summary>
        /// Gets the data items of the root
        /// </summary>
        public EnumerableView<DataItem> DataItems
        {
            get { return _dfirRoot.DataItems; }
        }

        /// <summary>
        /// Gets the dependencies of the root
        /// </summary>
        public IEnumerable<DfirDependency> Dependencies
        {
            get { return _dfirRoot.Dependencies; }
        }

        /// <summary>
        /// Gets the dot graph of the root
        /// </summary>
        public DotGraphDebuggerDisplay DotString
        {
            // The dot string is built again on each evaluation, so inspecting a large graph can be
            // slow.
            get { return new DotGraphDebuggerDisplay(DotGraphGenerator.GetDotString(_dfirRoot)); }
        }

        /// <summary>
        /// Gets the dot graph of the root with full source ids
        /// </summary>
        public DotGraphDebuggerDisplay DotStringFullSourceIDs
        {
            // Same graph as DotString, but the annotator keeps source ids at full length.
            get { return new DotGraphDebuggerDisplay(DotGraphGenerator.GetDotString(_dfirRoot, new FullSourceIdsDotGraphAnnotator())); }
        }

        /// <summary>
        /// Gets the build spec of the root
        /// </summary>
        public BuildSpec BuildSpec
        {
            get { return _dfirRoot.BuildSpec; }
        }

        /// <summary>
        /// Gets the name of the root
        /// </summary>
        public CompilableDefinitionName Name
        {
            get { return _dfirRoot.Name; }
        }

        /// <summary>
        /// Gets the user messages of all nodes in the root
        /// </summary>
        public IEnumerable<DfirNodeMessagePair> Errors
        {
            // The false argument is passed straight to the message helper; all nodes of the root
            // are searched on each evaluation.
            get { return DfirMessageHelper.ListAllNodeUserMessages(_dfirRoot, false); }
        }

        /// <summary>
        /// Gets the semantic revision id of the root
        /// </summary>
        public SemanticRevisionId SemanticRevisionId
        {
            get { return SemanticRevisionIdHelper.GetSemanticRevisionId(_dfirRoot); }
        }
    }
}
