using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Extension methods for collections of DifferenceDescriptions
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Null checks are intentionally omitted: ReSharper automatically generates comments reminding us about them")]
    public static class DifferenceDescriptionExtensions
    {
        #region PropertySymbol
        /// <summary>
        /// Gets the first DifferenceDescription containing the symbol, or null if no such entry exists.
        /// If there are multiple DifferenceDescriptions which reference the PropertySymbol, the first entry is returned.
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbol">The symbol to look for</param>
        /// <returns>The first DifferenceDescription containing the symbol.</returns>
        public static DynamicPropertyDifferenceDescription FirstOrDefault(this IEnumerable<DifferenceDescription> differences, PropertySymbol symbol)
        {
            // Symbol is typed as object, so == is reference equality. The cast is applied after
            // the first match is chosen, so a first match of another type gives null even if a
            // later match has the right type.
            return differences.FirstOrDefault(dd => dd.Symbol == symbol) as DynamicPropertyDifferenceDescription;
        }

        /// <summary>
        /// Whether any of the DifferenceDescriptions reference this particular symbol
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbol">The symbol to look for</param>
        /// <returns>True if the symbol is found, false otherwise.</returns>
        public static bool Contains(this IEnumerable<DifferenceDescription> differences, PropertySymbol symbol)
        {
            // Reference comparison; a null symbol matches every description whose Symbol is null.
            return differences.Any(dd => dd.Symbol == symbol);
        }

        /// <summary>
        /// Whether any of the DifferenceDescriptions reference any of the supplied symbols
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbols">The symbols to search for</param>
        /// <returns>True if any of the symbols were found, false otherwise.</returns>
        public static bool ContainsAny(this IEnumerable<DifferenceDescription> differences, IEnumerable<PropertySymbol> symbols)
        {
            // Contains is resolved with object as the element type, so it uses Equals rather than
            // reference equality. symbols is enumerated again for each description: 10
            // descriptions and 5 symbols can take up to 50 comparisons, and a lazy sequence is
            // re-executed every time.
            return differences.Any(dd => symbols.Contains(dd.Symbol));
        }
        #endregion

        #region ArtificialPropertySymbol

        /// <summary>
        /// Gets whether all the DifferenceDescriptions have a specific ArtificialPropertySymbol
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbol">The ArtificialPropertySymbol to search for</param>
        /// <returns>Whether all the DifferenceDescriptions have a specific ArtificialPropertySymbol</returns>
        public static bool All(this IEnumerable<DifferenceDescription> differences, ArtificialPropertySymbol symbol)
        {
            // Returns true for an empty sequence, because LINQ All does.
            return differences.All(dd => dd.Symbol == symbol);
        }
        
        /// <summary>
        /// Gets the first DifferenceDescription containing the symbol, or null if no such entry exists.
        /// If there are multiple DifferenceDescriptions which reference the PropertySymbol, the first entry is returned.
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbol">The symbol to look for</param>
        /// <returns>The first DifferenceDescription containing the symbol.</returns>
        public static ArtificialPropertyDifferenceDescription FirstOrDefault(this IEnumerable<DifferenceDescription> differences, ArtificialPropertySymbol symbol)
        {
            // Same rule as the PropertySymbol overload: the first reference match is cast, and a
            // match of another type yields null.
            return differences.FirstOrDefault(dd => dd.Symbol == symbol) as ArtificialPropertyDifferenceDescription;
        }

        /// <summary>
        /// Whether any of the DifferenceDescriptions reference this particular ArtificialPropertySymbol
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbol">The symbol to look for</param>
        /// <returns>True if the symbol is found, false otherwise.</returns>
        public static bool Contains(this IEnumerable<DifferenceDescription> differences, ArtificialPropertySymbol symbol)
        {
            // Reference comparison, the same as the PropertySymbol overload.
            return differences.Any(dd => dd.Symbol == symbol);
        }

        /// <summary>
        /// Whether any of the DifferenceDescriptions reference any of the supplied ArtificialPropertySymbol
        /// </summary>
        /// <param name="differences">The set of DifferenceDescriptions to search</param>
        /// <param name="symbols">The ArtificialPropertySymbols to search for</param>
        /// <returns>True if any of the symbols were found, false otherwise.</returns>
        public static bool ContainsAny(this IEnumerable<DifferenceDescription> differences, IEnumerable<ArtificialPropertySymbol> symbols)
        {
            // As in the PropertySymbol overload, this compares with Equals and re-enumerates
            // symbols once per description.
            return differences.Any(dd => symbols.Contains(dd.Symbol));
        }
        #endregion
    }
}
