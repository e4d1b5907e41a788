using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Compiler;


namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Represents an extensible behavior.
    /// </summary>
    [SuppressMessage(FxCopCategories.Maintainability, FxCopCheckIds.TypesShouldNotExtendCertainBaseTypes, Justification = "To be revised in Curry M2")]
    public sealed class PluginNodeObsolete : Node
    {
        #region Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="decomposeImplementation">The dataflow decomposition implementation.</param>
        /// <param name="typePropImplementation">The nullable type propagation implementation.</param>
        /// <param name="terminalNamesInOrder">The terminals in order.</param>
        private PluginNodeObsolete(Diagram parentDiagram, IDecomposeImplementation decomposeImplementation, Compiler.SemanticAnalysis.ITypePropagationImplementation typePropImplementation, string[] terminalNamesInOrder)
            : base(parentDiagram)
        {
            // The name reported in the exception does not match this parameter's name.
            // typePropImplementation may be null; the decomposition step treats null as "decompose
            // before semantic analysis."
            Verifier.VerifyArgumentIsNotNull(decomposeImplementation, "pluginImplementation");
            Verifier.VerifyArgumentIsNotNull(terminalNamesInOrder, "terminalNamesInOrder");
            
            DecomposeImplementation = decomposeImplementation;
            TypePropagationImplementation = typePropImplementation;

            _terminalNamesInOrder = terminalNamesInOrder;
            _terminalNameMap = new Dictionary<string, Terminal>();

            // Every terminal starts with Direction.Unknown. Terminal index i is paired with
            // terminalNamesInOrder[i].
            for (int i = 0, n = terminalNamesInOrder.Length; i < n; i++)
            {
                Terminal terminal = CreateTerminal(Direction.Unknown);
                // If a name appears more than once, the later terminal overwrites the earlier one
                // in the map, while both terminals still exist by index.
                _terminalNameMap[terminalNamesInOrder[i]] = terminal;
            }

            _associator = new DecompositionTerminalAssociator(_terminalNamesInOrder);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private PluginNodeObsolete(Diagram newParentDiagram, PluginNodeObsolete nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            DecomposeImplementation = nodeToCopy.DecomposeImplementation;
            TypePropagationImplementation = nodeToCopy.TypePropagationImplementation;
            _terminalNamesInOrder = nodeToCopy._terminalNamesInOrder;
            // The copy maps the names to its own terminals, which stand in the source's order.
            _terminalNameMap = new Dictionary<string, Terminal>();
            for (int i = 0, n = _terminalNamesInOrder.Length; i < n; i++)
            {
                _terminalNameMap[_terminalNamesInOrder[i]] = Terminals[i];
            }
            // A fresh associator is built for the copy, but the names array is shared because it
            // is only read.
            _associator = new DecompositionTerminalAssociator(_terminalNamesInOrder);
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PluginNodeObsolete((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        protected internal override string GetTerminalNameByIndex(int index)
        {
            // An index outside the names array throws IndexOutOfRangeException.
            return _terminalNamesInOrder[index];
        }

        /// <summary>
        /// Returns the internal, automatically assigned name for the terminal at the specified
        /// index. For simplicity, is the same as the name specified in the plugin node.
        /// </summary>
        /// <param name="index">The index of the terminal to get the name of.</param>
        public string PublicGetTerminalNameByIndex(int index)
        {
            return _terminalNamesInOrder[index];
        }

        /// <summary>
        /// Gets the mapping between internal and public names of the terminals.
        /// </summary>
        /// <returns>The associator.</returns>
        public DecompositionTerminalAssociator GetTerminalAssociator()
        {
            return _associator;
        }

        /// <inheritdoc/>
        public override Terminal GetTerminalByName(string name)
        {
            // An unknown name throws KeyNotFoundException instead of returning null.
            return _terminalNameMap[name];
        }

        #endregion

        #region Properties

        /// <inheritdoc/>
        public override bool CausesRuntimeSideEffects
        {
            // These side-effect queries are unsupported for this node and throw. Callers must
            // decompose the node before any analysis reads them.
            get { throw new NotSupportedException(); }
        }

        /// <inheritdoc/>
        public override bool CausesDfirRootInvariantSideEffects
        {
            get { throw new NotSupportedException(); }
        }

        /// <inheritdoc/>
        public override bool IsYielding
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the dataflow decomposition implementation.
        /// </summary>
        public IDecomposeImplementation DecomposeImplementation { get; private set; }

        /// <summary>
        /// Gets the nullable type propagation implementation.
        /// </summary>
        public NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationImplementation TypePropagationImplementation { get; private set; }

        /// <inheritdoc/>
        public override bool ReliesOnRuntimeState
        {
            get { throw new NotSupportedException(); }
        }

        /// <inheritdoc/>
        public override bool ReliesOnDfirRootInvariantState
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// This factory method returns a plugin node.
        /// </summary>
        /// <param name="parentDiagram">The parent Diagram to which to add the plugin node.</param>
        /// <param name="decomposeImplementation">The dataflow decomposition implementation.</param>
        /// <param name="typePropImplementation">The nullable type propagation implementation.</param>
        /// <param name="terminalNamesInOrder">An ordered collection of terminal names.</param>
        public static PluginNodeObsolete Create(Diagram parentDiagram, IDecomposeImplementation decomposeImplementation, Compiler.SemanticAnalysis.ITypePropagationImplementation typePropImplementation, string[] terminalNamesInOrder)
        {
            return new PluginNodeObsolete(parentDiagram, decomposeImplementation, typePropImplementation, terminalNamesInOrder);
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitPluginNodeObsolete(this);
        }

        /// <inheritdoc/>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitPluginNodeObsoleteAsync(this);
        }

        #endregion

        #region Data

        private readonly string[] _terminalNamesInOrder;
        private readonly Dictionary<string, Terminal> _terminalNameMap;
        private readonly DecompositionTerminalAssociator _associator;

        #endregion
    }
}
