using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents a symbol table declaring a set of compiler directives.
    /// </summary>
    public sealed class CompilerSymbolTable : NonDiagramNode, IEnumerable<CompilerSymbol>
    {
        /// <summary>
        /// Constructs a new compiler symbol table.
        /// </summary>
        /// <param name="parentElement">The parent element containing this symbol table.</param>
        public CompilerSymbolTable(NonDiagramNode parentElement) : base(parentElement.DfirRoot, parentElement)
        {
            // Starts empty; symbols are only added through AddSymbol.
            Symbols = new List<CompilerSymbol>();
        }
        
        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="nodeToCopy">The node instance to copy.</param>
        /// <param name="copyInfo">The node copy info.</param>
        private CompilerSymbolTable(CompilerSymbolTable nodeToCopy, NodeCopyInfo copyInfo) : base(nodeToCopy, copyInfo)
        {
            // Each symbol is deep-copied with the same copy info, so the new table does not share
            // symbol nodes with the source.
            Symbols = nodeToCopy.Symbols.Select(symbol => (CompilerSymbol)symbol.Copy(copyInfo)).ToList();
        }

        /// <summary>
        /// The set of symbols contained in this symbol table.
        /// </summary>
        public IList<CompilerSymbol> Symbols { get; private set; }

        /// <summary>
        /// Adds a symbol to the symbol table.
        /// </summary>
        /// <param name="symbol">The symbol to add.</param>
        public void AddSymbol(CompilerSymbol symbol)
        {
            // Duplicate names are not checked; the same name can appear more than once.
            this.Symbols.Add(symbol);
        }
        
        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new CompilerSymbolTable(this, copyInfo);
        }

        /// <inheritdoc />
        public override IEnumerable<NonDiagramNode> EnumerateChildren()
        {
            // Exposes the live list, so children show current contents.
            return this.Symbols;
        }

        /// <summary>
        /// Enumerates the set of symbols declared.
        /// </summary>
        /// <returns>The set of compiler symbols declared in this symbol table instance.</returns>
        public IEnumerator<CompilerSymbol> GetEnumerator()
        {
            // Iterates the live list; changing Symbols during enumeration makes List throw.
            foreach (var symbol in Symbols)
            {
                yield return symbol;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
