using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Extension methods for removing differences from a CompareResultModified
    /// </summary>
    public static class CompareResultModifiedExtensions
    {
        /// <summary>
        /// Removes a difference with the specified ArtificialPropertySymbol
        /// </summary>
        /// <param name="compareResult">The base modified compare result.</param>
        /// <param name="propertySymbol">The specified property symbol
        /// to remove from  the list of difference descriptions.</param>
        public static void RemoveDifference(this CompareResultModified compareResult, ArtificialPropertySymbol propertySymbol)
        {
            // Only the first match is removed. The break is required because
            // DifferenceDescriptions is the underlying list, and continuing the foreach after
            // Remove would throw InvalidOperationException.
            foreach (var diffDescription in compareResult.DifferenceDescriptions)
            {
                // Reference comparison against the symbol.
                if (diffDescription.Symbol == propertySymbol)
                {
                    compareResult.Remove(diffDescription);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes a difference with the specified DynamicPropertySymbol
        /// </summary>
        /// <param name="compareResult">The base modified compare result.</param>
        /// <param name="propertySymbol">The specified property symbol
        /// to remove from  the list of difference descriptions.</param>
        public static void RemoveDifference(this CompareResultModified compareResult, PropertySymbol propertySymbol)
        {
            // Stops after the first removal for the same reason as the overload above: the list
            // being enumerated has just changed.
            foreach (var diffDescription in compareResult.DifferenceDescriptions)
            {
                if (diffDescription.Symbol == propertySymbol)
                {
                    compareResult.Remove(diffDescription);
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first difference with the specified property name.
        /// </summary>
        /// <param name="compareResult">CompareResult on which to remove the difference.</param>
        /// <param name="propertySymbolName">The property name of the difference to remove.</param>
        public static void RemoveDifferenceWithPropertyName(this CompareResultModified compareResult, string propertySymbolName)
        {
            // Stops after the first removal, since continuing to enumerate the changed list would
            // throw.
            foreach (var diffDescription in compareResult.DifferenceDescriptions)
            {
                // Ordinal, case-sensitive string comparison.
                if (diffDescription.PropertyName == propertySymbolName)
                {
                    compareResult.Remove(diffDescription);
                    break;
                }
            }
        }
    }
}
