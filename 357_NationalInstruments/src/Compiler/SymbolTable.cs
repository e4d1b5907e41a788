using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Symbol for the symbol table
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{Name} = {Value}")]
    public sealed class Symbol : IEquatable<Symbol>
    {
        /// <summary>
        /// The name of the symbol
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The value of the symbol
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// The type of this symbol in the symbol table.
        /// </summary>
        public SymbolType SymbolType { get; private set; }

        /// <summary>
        /// Constructor that creates a compile symbol.
        /// </summary>
        /// <param name="name">The name of the symbol</param>
        /// <param name="value">The value of the symbol</param>
        /// <param name="symbolType">The symbol type</param>
        public Symbol( string name, string value, SymbolType symbolType)
        {
            // Null name or value is rejected here, so Equals and GetHashCode can call members on
            // both strings without null checks.
            Verifier.VerifyArgumentIsNotNull( name, "name" );
            Verifier.VerifyArgumentIsNotNull( value, "value" );
            Name = name;
            Value = value;
            SymbolType = symbolType;
        }

        /// <summary>
        /// Equality check for <see cref="Symbol"/>
        /// </summary>
        /// <param name="other"><see cref="Symbol"/> to compare against this instance</param>
        /// <returns>true if instances named, valued, and of equal type name, value, and type.    False otherwise.</returns>
        public bool Equals(Symbol other)
        {
            // Name and value are compared ordinally and case-sensitively, so "Debug" and "debug"
            // are different symbols. The table's dictionary distinguishes names the same way.
            return (Name.Equals(other.Name) && Value.Equals(other.Value)
                && SymbolType.Equals(other.SymbolType));
        }

        /// <summary>
        /// Equality check for <see cref="Symbol"/>
        /// </summary>
        /// <param name="obj">The <see cref="Object"/> to compare against this instance</param>
        /// <returns>
        /// true if <paramref name="obj"/> is of the same type as this object with
        /// the same name and value, and symbol type.  Otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any object that is not a Symbol compares unequal instead of throwing on the cast.
            return obj is Symbol && Equals((Symbol)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>A hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Different weights keep swapped fields from cancelling out. With Name "A" and Value
            // "B", A is weighted 3 and B 5; after a swap the weights are reversed. Overflow from
            // the multiplications wraps in the default unchecked context.
            return 3 * Name.GetHashCode() ^ 5 * Value.GetHashCode() ^ 7 * SymbolType.GetHashCode();
        }
    }

    /// <summary>
    /// Table containing a set of <see cref="Symbol"/>s
    /// </summary>
    [Serializable]
    public sealed class SymbolTable : IReadOnlySymbolTable
    {
        /// <summary>
        /// Keyed by symbol name, so a table holds at most one symbol per name. Each key must equal
        /// its Symbol's Name, which Add and the indexer setter keep true.
        /// </summary>
        private readonly IDictionary<string, Symbol> _symbols;

        private SymbolTable()
        {
            // The default string comparer makes names case-sensitive, consistent with
            // Symbol.Equals.
            _symbols = new Dictionary<string, Symbol>();
        }

        /// <summary>
        /// Constructor that initializes the table with a list
        /// of symbols.
        /// </summary>
        /// <param name="symbols">List of symbols to be stored in the table</param>
        public SymbolTable(IEnumerable<Symbol> symbols) : this()
        {
            // A repeated name in the input makes Add throw, so the constructor fails instead of
            // letting a later duplicate win.
            Verifier.VerifyArgumentIsNotNull(symbols, "symbols" );

            foreach (Symbol symbol in symbols)
            {
                Add(symbol);
            }
        }

        /// <summary>
        /// Creates a symbol table with no symbols.
        /// </summary>
        /// <returns>A SymbolTable with no symbols.</returns>
        public static SymbolTable Create()
        {
            return new SymbolTable();
        }

        /// <summary>
        /// Adds a new symbol to the table.
        /// </summary>
        /// <param name="symbol">The symbol being added to the table that contains the 
        /// name and value of the parameter</param>
        /// <remarks>
        /// If the symbol name already exists, an exception will be thrown.
        /// </remarks>
        public void Add(Symbol symbol)
        {
            // Dictionary.Add throws ArgumentException when the name is already present. Use the
            // indexer setter to replace an existing symbol.
            _symbols.Add(symbol.Name, symbol);
        }

        /// <summary>
        /// Checks if the table contains a symbol by a particular name.
        /// </summary>
        /// <param name="name">Name of the symbol to be tested for existence
        /// in the table.</param>
        /// <returns>True if the symbol is contained in the table.  False otherwise.</returns>
        public bool ContainsSymbol(string name)
        {
            return _symbols.ContainsKey(name);
        }

        /// <summary>
        /// Indexer property to extract a symbol for the table
        /// given a symbol name.
        /// </summary>
        /// <param name="name">Name of the symbol to extract</param>
        /// <returns>Symbol with the given name in the table.  An exception is thrown
        /// if no such symbol exists.</returns>
        public Symbol this[string name]
        {
            get
            {
                return _symbols[name];
            }

            set
            {
                // The key must match the symbol's own name, or lookups by Symbol.Name would miss.
                // Unlike Add, the setter inserts or replaces.
                if (!name.Equals(value.Name))
                {
                    throw new ArgumentException("Adding a symbol by a name that doesn't match the compiler symbol's name is illegal.");
                }
                else
                {
                    _symbols[name] = value;
                }
            }
        }

        /// <summary>
        /// Removes the symbol by the specified name from the symbol table.
        /// </summary>
        /// <param name="name">The name of the symbol to remove.</param>
        /// <returns>True if the symbol was successfully removed, else false</returns>
        /// <remarks>
        /// If no symbol by the name exists, this function is a no-op.
        /// </remarks>
        public bool Remove(string name)
        {
            return _symbols.Remove(name);
        }

        /// <summary>
        /// Adds a group of symbols into the table.
        /// </summary>
        /// <param name="symbols">List of symbols to add to the table</param>
        public void AddRange(IEnumerable<Symbol> symbols)
        {
            // Symbols are added one at a time with no rollback. If a later symbol duplicates a
            // name, the earlier ones stay in the table and the exception propagates.
            foreach (Symbol symbol in symbols)
            {
                Add(symbol);
            }
        }

        #region IEnumerable<Symbol> Members

        /// <summary>
        /// Gets an enumerator for the symbols contained in the table.
        /// </summary>
        /// <returns>Enumerator for the symbols in the table.</returns>
        public IEnumerator<Symbol> GetEnumerator()
        {
            // Order follows the dictionary and is not sorted. Code that needs a stable order, such
            // as the hash code, has to sort.
            return _symbols.Values.GetEnumerator();
        }

        #endregion IEnumerable<Symbol> Members

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable Members
    
        /// <summary>
        /// <see cref="ICollection{Symbol}.Count"/>
        /// </summary>
        public int Count { get { return _symbols.Count; } }

        /// <summary>
        /// Equality check method for symbol tables
        /// </summary>
        /// <param name="other">Symbol to compare this instance against</param>
        /// <returns>
        /// True if both symbol tables have the same number of symbols, the same symbol names
        /// with the same symbol values,  Otherwise, false.
        /// </returns>
        public bool Equals(IReadOnlySymbolTable other)
        {
            return SymbolTableExtensions.IReadOnlySymbolTableEqualsCore(this, other);
        }

        /// <summary>
        /// Equality check for <see cref="SymbolTable"/>
        /// </summary>
        /// <param name="obj"><see cref="Object"/> to compare against this instance</param>
        /// <returns>
        /// True if <paramref name="obj"/> is a <see cref="SymbolTable"/> and local Equals is true.  False otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any IReadOnlySymbolTable implementation can compare equal to a SymbolTable with the
            // same contents, not just another SymbolTable.
            return obj is IReadOnlySymbolTable && Equals((IReadOnlySymbolTable)obj);
        }

        
        /// <summary>
        /// Returns a hash code for the symbol table
        /// </summary>
        /// <returns>A hash code for the symbol table</returns>
        public override int GetHashCode()
        {
            // The hash is computed from the current contents. A table that changes after being
            // used as a dictionary key or set member will no longer be found there.
            return SymbolTableExtensions.GetIReadOnlySymbolTableHashCodeCore(this);
        }
    }

    /// <summary>
    /// Extensions for the <see cref="IReadOnlySymbolTable"/> and types that implement this interface.
    /// </summary>
    public static class SymbolTableExtensions
    {
        /// <summary>
        /// Gets all symbols from the provided table that are defined as conditional disable symbols
        /// or reserved conditional disable symbols.
        /// </summary>
        /// <param name="symbolTable">The symbol table to search for conditional disable symbols in.</param>
        /// <returns>Enumerable of the symbols from <paramref name="symbolTable"/> with symbol type
        /// of either <see cref="SymbolType.ConditionalDisableSymbol"/> or 
        /// <see cref="SymbolType.ReservedConditionalDisableSymbol"/>.</returns>
        public static IEnumerable<Symbol> GetConditionalDisableSymbols( this IReadOnlySymbolTable symbolTable )
        {
            // The filter is lazy, so it reflects the table's contents at the time the result is
            // enumerated.
            return symbolTable.Where( symbol => symbol.SymbolType == SymbolType.ConditionalDisableSymbol || symbol.SymbolType == SymbolType.ReservedConditionalDisableSymbol );
        }
        /// <summary>
        /// Gets the symbol from the provided table if it exists.
        /// </summary>
        /// <param name="symbolTable">The symbol table to search for <paramref name="name"/> in.</param>
        /// <param name="name">The name of the symbol to search for.</param>
        /// <param name="resultingSymbol">When the method returns the symbol named <paramref name="name"/> if it existed in the table, otherwise null.</param>
        /// <returns>True if the symbol table contained a symbol with the specified name.  False otherwise.</returns>
        public static bool TryGetSymbol(this IReadOnlySymbolTable symbolTable, string name, out Symbol resultingSymbol)
        {
            Verifier.VerifyArgumentIsNotNull( name, "name" );
            // Checking first means a missing name returns false instead of triggering the
            // indexer's missing-key exception.
            if( symbolTable.ContainsSymbol( name ) )
            {
                resultingSymbol = symbolTable[name];
                return true;
            }
            else
            {
                resultingSymbol = null;
                return false;
            }
        }

        /// <summary>
        /// Merges two <see cref="IReadOnlySymbolTable"/>s together.
        /// </summary>
        /// <param name="firstTable">First symbol table</param>
        /// <param name="secondTable">Second symbol table</param>
        /// <returns>A new, concatenated <see cref="IReadOnlySymbolTable"/></returns>
        public static IReadOnlySymbolTable MergeCompilerSymbolTables(this IReadOnlySymbolTable firstTable,
            IReadOnlySymbolTable secondTable)
        {
            // The first table wins on a name clash. For example, first {A=1} and second {A=2, B=3}
            // merge to {A=1, B=3}. The filter is lazy and runs while the new table is being
            // filled, so neither input should change during the call.
            IEnumerable<Symbol> filteredSecondTable = secondTable.Where(compilerSymbol => !firstTable.ContainsSymbol(compilerSymbol.Name));
            return new SymbolTable(firstTable.Concat(filteredSecondTable));
        }

        /// <summary>
        /// Implements the core logic of element-wise symbol table equality check.
        /// </summary>
        /// <param name="firstTable">First symbol table</param>
        /// <param name="secondTable">Second symbol table</param>
        /// <returns>
        /// true if both symbol tables have the same number of symbols and every symbol in both tables
        /// are equals according to <see cref="Symbol.Equals"/>, otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = "This is a static method. Users of the SymbolTable need to override GetHashCode to match Equals.")]
        internal static bool IReadOnlySymbolTableEqualsCore(IReadOnlySymbolTable firstTable, IReadOnlySymbolTable secondTable)
        {
            Verifier.VerifyArgumentIsNotNull(firstTable, "firstTable");
            // Comparing counts first rejects tables of different sizes without any lookups. With
            // equal counts and unique names, finding every first-table name in the second proves
            // both hold the same set of names.
            if (secondTable == null || firstTable.Count != secondTable.Count)
            {
                return false;
            }

            foreach (Symbol symbol in firstTable)
            {
                Symbol secondTableSymbol;
                if (!secondTable.TryGetSymbol(symbol.Name, out secondTableSymbol))
                {
                    return false;
                }

                // A matching name is not enough: value and SymbolType must also match.
                if (!symbol.Equals(secondTableSymbol))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns a hash code for the symbol table.
        /// </summary>
        /// <returns>A hash code for the symbol table</returns>
        [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = "This is a static method. Users of the SymbolTable need to override hash code to match Equals, which calls this method.")]
        internal static int GetIReadOnlySymbolTableHashCodeCore(IReadOnlySymbolTable symbolTable)
        {
            // These are the FNV-1a 32-bit offset basis and prime. The cast wraps the unsigned
            // basis into a negative int.
            int hash = unchecked((int)2166136261);
            // Sorting by name makes the result independent of enumeration order, so tables that
            // are Equal get equal hashes. Each step multiplies by the prime and then mixes in one
            // symbol's hash, with overflow wrapping.
            symbolTable.OrderBy(symbol => symbol.Name).ForEach(symbol => hash = unchecked((hash * 16777619) ^ symbol.GetHashCode()));
            return hash;
        }

        /// <summary>
        /// Extension method on Envoy to combine the aggregated table with the static source code symbol table
        /// </summary>
        /// <param name="envoyToCompile">Source Envoy to combine symbol table from</param> 
        /// <returns>combined symbol table</returns>
        public static IReadOnlySymbolTable ComputeSymbolTable(this Envoy envoyToCompile)
        {
            var aggregateService = envoyToCompile.QueryInheritedService<ComponentSymbolTableAggregationService>().FirstOrDefault();
            // Without an aggregation service the result is an empty table, never null.
            if (aggregateService == null)
            {
                return SymbolTable.Create();
            }

            return aggregateService.ComputeSymbolTable(envoyToCompile);
        }

        /// <summary>
        /// Extension method to create a <see cref="IReadOnlySymbolTable"/> from a set of <see cref="CompilerSymbolTable"/>s.
        /// </summary>
        /// <param name="sourceModelCompilerSymbolTable">The <see cref="CompilerSymbolTable"/> to convert.</param>
        /// <returns>The output <see cref="IReadOnlySymbolTable"/>.</returns>
        public static IReadOnlySymbolTable ConvertToSymbolTable(this CompilerSymbolTable sourceModelCompilerSymbolTable)
        {
            SymbolTable outputTable = SymbolTable.Create();

            foreach(CompilerSymbol symbol in sourceModelCompilerSymbolTable.CompilerSymbols)
            {
                // For a duplicated name, the first occurrence is kept and later ones are dropped
                // without an exception. Entries whose name or value is empty or contains
                // characters other than ASCII letters, digits or underscore are skipped. Every
                // kept entry becomes a ConditionalDisableSymbol.
                if(!outputTable.ContainsSymbol(symbol.Name) && IsValidSymbolString(symbol.Name) && IsValidSymbolString(symbol.Value))
                {
                    outputTable.Add(new Symbol(symbol.Name, symbol.Value, SymbolType.ConditionalDisableSymbol));
                }
            }
            
            return outputTable;
        }
        /// <summary>
        /// Verifies if the symbol string is valid.
        /// </summary>
        /// <param name="s">The string.</param>
        /// <returns>True if <paramref name="s"/> is a valid; false otherwise.</returns>
        public static bool IsValidSymbolString(this string s)
        {
            // The anchors and + require the whole string to match with at least one character.
            // "A_1" passes; "", "A-1" and "A 1" fail. Regex.IsMatch throws ArgumentNullException
            // for null.
            Regex r = new Regex("^[a-zA-Z0-9_]+$");
            return r.IsMatch(s);
        }
    }
}
