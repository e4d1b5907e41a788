using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A special kind of <see cref="Node"/> that is configured using a <see cref="IDecomposeImplementation"/> and <see cref="ITypePropagationImplementation"/>.
    /// </summary>
    public sealed class PluginNode : Node
    {
        /// <summary>
        /// Position i names the i-th terminal that the constructor creates, so index and name
        /// lookups agree.
        /// </summary>
        private string[] _terminalNamesInOrder;

        /// <summary>
        /// Duplicate names in terminalNamesInOrder overwrite earlier entries here, leaving those
        /// earlier terminals reachable only by position.
        /// </summary>
        private Dictionary<string, Terminal> _terminalNameMap;

        private PluginNodeTerminalAssociator _associator;

        private PluginNode(Diagram parentDiagram, IDecomposeImplementation decomposeImplementation, ITypePropagationImplementation typePropImplementation, string[] terminalNamesInOrder)
            : base(parentDiagram)
        {
            // typePropImplementation is not checked and may be null.
            Verifier.VerifyArgumentIsNotNull(decomposeImplementation, "plugInImplementation");
            Verifier.VerifyArgumentIsNotNull(terminalNamesInOrder, "terminalNamesInOrder");

            DecomposeImplementation = decomposeImplementation;
            TypePropagationImplementation = typePropImplementation;

            _terminalNamesInOrder = terminalNamesInOrder;
            _terminalNameMap = new Dictionary<string, Terminal>();

            for (int i = 0, sizeTerminalList = terminalNamesInOrder.Length; i < sizeTerminalList; i++)
            {
                // Each terminal starts with Direction.Unknown; nothing in this class sets a
                // direction later.
                Terminal newTerm = CreateTerminal(Direction.Unknown);
                _terminalNameMap[terminalNamesInOrder[i]] = newTerm;
            }
            // The associator gets the same array instance, not a copy, so changes to the caller's
            // array reach both.
            _associator = new PluginNodeTerminalAssociator(_terminalNamesInOrder);
        }

        /// <summary>
        /// The copy keeps the terminal names; its terminals, copied in the same order by the base
        /// constructor, are mapped to them again, and it starts with an associator of its own.
        /// </summary>
        private PluginNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            DecomposeImplementation = nodeToCopy.DecomposeImplementation;
            TypePropagationImplementation = nodeToCopy.TypePropagationImplementation;

            _terminalNamesInOrder = nodeToCopy._terminalNamesInOrder;
            _terminalNameMap = new Dictionary<string, Terminal>();
            for (int i = 0; i < _terminalNamesInOrder.Length; i++)
            {
                _terminalNameMap[_terminalNamesInOrder[i]] = Terminals[i];
            }
            _associator = new PluginNodeTerminalAssociator(_terminalNamesInOrder);
        }

        /// <summary>
        /// CopyNodeInto
        /// </summary>
        /// <param name="newParentNode">newParentNode parameter</param>
        /// <param name="copyInfo">copyInfo parameter</param>
        /// <returns>Node</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The double cast lets a Node be passed as Diagram; it throws InvalidCastException
            // when newParentNode is not a Diagram.
            PluginNode newInstance = new PluginNode((Diagram)(object)newParentNode, this, copyInfo);

            return newInstance;
        }

        /// <summary>
        /// Gets the name of the terminal by index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string GetTerminalNameByIndex(int index)
        {
            // Throws IndexOutOfRangeException for an index outside the name array.
            return _terminalNamesInOrder[index];
        }

        /// <summary>
        /// Gets the terminal associator.
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Associator", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public PluginNodeTerminalAssociator GetTerminalAssociator()
        {
            return _associator;
        }

        /// <summary>
        /// Gets the terminal by name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public Terminal GetTerminalByName(string name)
        {
            // Throws KeyNotFoundException for an unknown name.
            return _terminalNameMap[name];
        }
    
        #region Node members

        /// <summary>
        /// CausesRuntimeSideEffects
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                // Every side-effect and state query on this node throws NotSupportedException, so
                // callers must not query these properties on a PluginNode.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// CausesVIInvariantSideEffects
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// IsYielding
        /// </summary>
        public override bool IsYielding
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// DecomposeImplementation
        /// </summary>
        public IDecomposeImplementation DecomposeImplementation
        {
            get;
            private set;
        }

        /// <summary>
        /// TypePropagationImplementation
        /// </summary>
        public ITypePropagationImplementation TypePropagationImplementation
        {
            get;
            private set;
        }

        /// <summary>
        /// ReliesOnRuntimeState
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ReliesOnVIInvariantState
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Creates the specified parent diagram.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="decomposeImplementation">The plugin implementation.</param>
        /// <param name="typePropImplementation">The type prop implementation.</param>
        /// <param name="terminalNamesInOrder">The terminal names in order.</param>
        /// <returns></returns>
        public static PluginNode Create(Diagram parentDiagram, IDecomposeImplementation decomposeImplementation, ITypePropagationImplementation typePropImplementation, string[] terminalNamesInOrder)
        {
            return new PluginNode(parentDiagram, decomposeImplementation, typePropImplementation, terminalNamesInOrder);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor (INodeVisitor visitor)
        {
            // Dispatches to the plugin-specific visit method; a null visitor throws
            // NullReferenceException.
            visitor.VisitPluginNode(this);
        }

        #endregion Node members
    }
}
