using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// An immutable symbol table
    /// To build a ReadOnlySymbolTable, use the <see cref="ISymbolTableBuilder"/> interface or <see cref="SymbolTable"/>
    /// </summary>
    public sealed class ReadOnlySymbolTable : IReadOnlySymbolTable
    {
        /// <summary>
        /// An empty ReadOnlySymbolTable instance
        /// </summary>
        public static readonly ReadOnlySymbolTable Empty = new ReadOnlySymbolTable(System.Linq.Enumerable.Empty<Symbol>());

        /// <summary>
        /// Keyed by symbol name; names must be unique.
        /// </summary>
        private readonly IDictionary<string, Symbol> _symbols = new Dictionary<string, Symbol>();

        /// <summary>
        /// Creates a read-only symbol table from the specified symbols.
        /// </summary>
        /// <param name="compilerSymbols"></param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Checked by Verifier")]
        public ReadOnlySymbolTable(IEnumerable<Symbol> compilerSymbols)
        {
            Verifier.VerifyArgumentIsNotNull(compilerSymbols, nameof(compilerSymbols));

            foreach (var symbol in compilerSymbols)
            {
                // Dictionary.Add throws on a duplicate symbol name, so the constructor fails
                // rather than keeping one of the two entries.
                _symbols.Add(symbol.Name, symbol);
            }
        }

        /// <summary>
        /// Overwrite of <see cref="IEquatable{T}.Equals(T)"/> Intended for testing purposes,
        /// particularly whether target symbol serializes in deterministic way.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IReadOnlySymbolTable other)
        {
           return SymbolTableExtensions.IReadOnlySymbolTableEqualsCore(this, other);
        }

        /// <summary>
        /// Overwrite of <see cref="object.GetHashCode()"/> Intended for testing purposes,
        /// </summary>
        public override int GetHashCode()
        {
            return SymbolTableExtensions.GetIReadOnlySymbolTableHashCodeCore(this);
        }

        /// <summary>
        /// Does the given symbol info exist in the table?
        /// </summary>
        public bool ContainsSymbol(string name)
        {
            return _symbols.ContainsKey(name);
        }

        /// <summary>
        /// Gets the symbol with the specified name.
        /// </summary>
        /// <param name="name">The symbol name.</param>
        public Symbol this[string name]
        {
            get
            {
               // Indexer throws KeyNotFoundException for an unknown name; check ContainsSymbol
               // first when absence is possible.
               return _symbols[name];
            }
        }

        /// <summary>
        /// How many symbol info are in this table
        /// </summary>
        public int Count
        {
            get{ return _symbols.Count; }
        }

        /// <summary/>
        public IEnumerator<Symbol> GetEnumerator()
        {
            // Enumeration order follows the dictionary and is not guaranteed to match the input
            // order.
            return _symbols.Values.GetEnumerator();
        }

        /// <summary/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
