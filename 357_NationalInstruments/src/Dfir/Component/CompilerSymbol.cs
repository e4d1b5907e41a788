using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents an entry in the symbol table from the project file. These are intended to be simple
    /// text key-value pairs.
    /// </summary>
    public sealed class CompilerSymbol : NonDiagramNode
    {
        /// <summary>
        /// Constructs a new compiler symbol.
        /// </summary>
        /// <param name="parentElement">The parent symbol table containing this symbol.</param>
        /// <param name="name">The name of the symbol.</param>
        /// <param name="value">The value of the symbol.</param>
        public CompilerSymbol(CompilerSymbolTable parentElement, string name, string value)
            : base(parentElement.DfirRoot, parentElement)
        {
            // The symbol does not add itself to the table; callers must also call AddSymbol.
            Name = name;
            Value = value;
        }
        
        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="nodeToCopy">The node instance to copy.</param>
        /// <param name="copyInfo">The node copy info.</param>
        private CompilerSymbol(CompilerSymbol nodeToCopy, NodeCopyInfo copyInfo) : base(nodeToCopy, copyInfo)
        {
            // Name and value are strings, so the copy is independent of the source.
            Name = nodeToCopy.Name;
            Value = nodeToCopy.Value;
        }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Symbols are leaves in the node tree.
            return Enumerable.Empty<NonDiagramNode>();
        }

        /// <summary>
        /// The symbol name.
        /// </summary>
        public string Name { get; private set; }
        
        /// <summary>
        /// The symbol value.
        /// </summary>
        public string Value { get; private set; }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new CompilerSymbol(this, copyInfo);
        }
    }
}
