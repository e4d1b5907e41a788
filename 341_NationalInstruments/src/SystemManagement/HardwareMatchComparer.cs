using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Base class of a comparer that compares one user device against another and determines
    /// the closest match.
    /// </summary>
    [StableApi]
    public class HardwareMatchComparer : IHardwareMatchComparer
    {
        /// <inheritdoc />
        public virtual HardwareCompareResult<ISystemModelContent> Compare(ISystemModelContent a, ISystemModelContent b)
        {
            // Items that fail the basic criteria are a non-match with no child results, so slot
            // contents are never compared for them.
            if (!MeetsBasicMatchCriteria(a, b))
            {
                return new HardwareCompareResult<ISystemModelContent>(a, b, HardwareMatchType.None);
            }

            // Pairs where both slots are empty are dropped so they neither appear in the result
            // nor affect the aggregate type.
            var childCompareResults = GenerateDescendantCompareResults(a, b)
                .Where(r => r.FirstContent != null || r.SecondContent != null).ToList();

            var aggregateType = ComputeAggregateMatchType(a, b, childCompareResults);

            return new HardwareCompareResult<ISystemModelContent>(a, b, aggregateType, childCompareResults);
        }

        /// <inheritdoc />
        public virtual bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b)
        {
            // Catalog names must be equal first; the alias symbol is required only when the first
            // content's alias is writable, and the symbol set is always taken from a, not b.
            return DoCatalogNamesMatch(a, b) && DoSymbolsMatch(a, b, GetBasicMatchingSymbols(a));
        }

        private bool DoCatalogNamesMatch(ISystemModelContent a, ISystemModelContent b)
        {
            var catalogNameA = GetCatalogName(a);
            var catalogNameB = GetCatalogName(b);

            return catalogNameA == catalogNameB;
        }

        private IEnumerable<DynamicPropertySymbol> GetBasicMatchingSymbols(ISystemModelContent content)
        {
            var result = new HashSet<DynamicPropertySymbol>();
            AddBasicMatchingSymbols(content, result);
            return result;
        }

        private IEnumerable<DynamicPropertySymbol> GetSupplementaryMatchingSymbols(ISystemModelContent content)
        {
            var result = new HashSet<DynamicPropertySymbol>();
            AddSupplementaryMatchingSymbols(content, result);
            return result;
        }

        private bool DoSymbolsMatch(
            ISystemModelContent a,
            ISystemModelContent b,
            IEnumerable<DynamicPropertySymbol> symbolsToCheck)
        {
            return symbolsToCheck.All(s => SymbolValuesAreEqual(a, b, s));
        }

        /// <inheritdoc />
        public ISet<DynamicPropertySymbol> GetRelevantSymbolsForMatching(ISystemModelContent content)
        {
            var result = new HashSet<DynamicPropertySymbol>();
            AddBasicMatchingSymbols(content, result);
            AddSupplementaryMatchingSymbols(content, result);
            return result;
        }

        /// <summary>
        /// Add symbols that must be co-equal on both pieces of hardware in order to match at all.
        /// </summary>
        /// <param name="content">The model content whose symbols to check.</param>
        /// <param name="symbolSet">The initial set of symbols to match.</param>
        protected virtual void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            if (!DiscoveryUtilities.IsHardwareAliasReadOnly(content))
            {
                symbolSet.Add(DiscoverySymbols.HardwareAlias);
            }
        }

        /// <summary>
        /// Add symbols that when all differ, would still result in a Partial Match not an Exact Match.
        /// </summary>
        /// <param name="content">The model content being checked for symbols.</param>
        /// <param name="symbolSet">The initial set of symbols.</param>
        protected virtual void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {

        }
     
        /// <summary>
        /// Generates the child-results object for a subchild
        /// </summary>
        /// <param name="a">The first content</param>
        /// <param name="b">The second content</param>
        /// <returns>An enumerable of <see cref="HardwareCompareResult{T}"/></returns>
        protected virtual IEnumerable<HardwareCompareResult<ISystemModelContent>> GenerateDescendantCompareResults(
            ISystemModelContent a,
            ISystemModelContent b)
        {
            // Slots are paired by position via Zip, so the comparison stops at the shorter slot
            // list and extra slots on either side are ignored. A slot holding no hardware yields
            // null, which CompareContents handles.
            var childrenAOrderedByBusParent = GetChildSlots(a)
                .Select(GetHardwareInSlot);
            var childrenBOrderedByBusParent = GetChildSlots(b)
                .Select(GetHardwareInSlot);
            return childrenAOrderedByBusParent
                .Zip(childrenBOrderedByBusParent, CompareContents);
        }

        /// <summary>
        /// Gets the children slots of a content.
        /// </summary>
        /// <param name="parent">The parent content whose children slots we're interested in.</param>
        /// <returns>An enumerable of <see cref="IProcess"/>.</returns>
        protected virtual IEnumerable<IProcess> GetChildSlots(ISystemModelContent parent)
        {
            return ((IProcess)parent).Subprocesses.OfKind<SlotKind>();
        }

        private IProcess GetHardwareInSlot(IProcess slot)
        {
            return slot.Subprocesses.OfKind<HardwareKind>().FirstOrDefault();
        }

        private HardwareMatchType ComputeAggregateMatchType(
            ISystemModelContent a,
            ISystemModelContent b,
            IEnumerable<HardwareCompareResult<ISystemModelContent>> childCompareResults)
        {
            // Any child that is partial or none, including hardware present on only one side,
            // downgrades the parent to Partial, never to None.
            if (childCompareResults.Any(c => c.MatchType != HardwareMatchType.Exact))
            {
                return HardwareMatchType.Partial;
            }
            else if (!DoSymbolsMatch(a, b, GetSupplementaryMatchingSymbols(a)))
            {
                return HardwareMatchType.Partial;
            }

            return HardwareMatchType.Exact;
        }

        /// <inheritdoc />
        public virtual int GetMatchHashCode(ISystemModelContent content)
        {
            // This hash code matches the intent of when the equals function decides two things
            // are EQUAL in this comparer. This requirement is important so that we can use
            // things like defaultdicts that depend on these to always be linked.

            var hashCode = GetCatalogName(content).GetHashCode();

            foreach (var symbol in GetBasicMatchingSymbols(content))
            {
                object valueUnsafe;

                if (content.TryGetValueUnsafe(symbol, out valueUnsafe))
                {
                    int valueHashCode;
                    var valueUnsafeSymbol = valueUnsafe as string;
                    if (valueUnsafeSymbol != null)
                    {
                        // String values hash through the same case folding used by
                        // StringSymbolComparison so equal-by-comparison strings give equal hashes.
                        valueHashCode = GetHashCodeForStringValue(valueUnsafeSymbol, StringSymbolComparison);
                    }
                    else
                    {
                        valueHashCode = symbol.EqualityComparer.GetHashCode(valueUnsafe);
                    }

                    hashCode = HashCodeHelper.CombineHashCodes(hashCode, valueHashCode);
                }
            }

            return hashCode;
        }
             
        /// <summary>
        /// Ignore-case comparisons are hashed by upper-casing first, for example "abc" and "ABC"
        /// both hash as "ABC" under OrdinalIgnoreCase.
        /// </summary>
        private static int GetHashCodeForStringValue(
            string value,
            StringComparison stringSymbolComparison)
        {
            switch (stringSymbolComparison)
            {
                case StringComparison.CurrentCultureIgnoreCase: 
                    return value.ToUpper(CultureInfo.CurrentCulture).GetHashCode();
                
                case StringComparison.InvariantCultureIgnoreCase:
                case StringComparison.OrdinalIgnoreCase:
                    return value.ToUpperInvariant().GetHashCode();
                
                case StringComparison.CurrentCulture:
                case StringComparison.Ordinal:
                default:
                    return value.GetHashCode();
            }
        }

        /// <summary>
        /// This protected virtual property allows the default behavior of string
        /// symbols to be overridden.  String symbols may be in the list of relevant
        /// symbols being matched upon.  If that be the case, the
        /// StringSymbol.ValueEquals() method may be used properly.  The return
        /// value of this protected virtual property will be used when using
        /// StringSymbol.ValueEquals().
        /// </summary>
        protected virtual StringComparison StringSymbolComparison
        {
            get 
            { 
                return StringComparison.CurrentCulture; 
            }
        }

        /// <summary>
        /// This method is used to check if the symbol values from each of the given system model content
        /// are equal.
        /// </summary>
        /// <param name="a">System model content</param>
        /// <param name="b">System model content</param>
        /// <param name="symbol">Dynamic property symbol</param>
        /// <returns>Boolean indicating if the symbol values from each of the given system model content
        /// are equal.
        /// </returns>
        protected bool SymbolValuesAreEqual(
            ISystemModelContent a,
            ISystemModelContent b,
            DynamicPropertySymbol symbol)
        {
            object valueA, valueB;
            // A symbol missing on either side counts as unequal, so two contents that both lack it
            // do not match on it.
            if (!a.TryGetValueUnsafe(symbol, out valueA) ||
                !b.TryGetValueUnsafe(symbol, out valueB))
            {
                return false;
            }
            var stringSymbol = valueA as string;
            if (stringSymbol != null)
            {
                // This cast throws if a holds a string and b holds a non-string value for the same
                // symbol.
                string stringValueB = (string) valueB;
                return stringSymbol.Equals(stringValueB, StringSymbolComparison);
            }
            return symbol.EqualityComparer.Equals(valueA, valueB);
        }

        private XName GetCatalogName(ISystemModelContent content)
        {
            return content.GetValue(FacadeSymbols.CatalogItemName);
        }

        /// <summary>
        /// Get the compare results of two contents
        /// </summary>
        /// <param name="discoveryContent">Discovery content</param>
        /// <param name="diagramContent">Diagram content</param>
        /// <returns>The result of the comparison</returns>
        protected internal static HardwareCompareResult<ISystemModelContent> CompareContents(
            ISystemModelContent discoveryContent,
            ISystemModelContent diagramContent)
        {
            // Two empty slots are an exact match; one empty slot against occupied hardware is a
            // non-match.
            if (discoveryContent == null && diagramContent == null)
            {
                return new HardwareCompareResult<ISystemModelContent>(null, null, HardwareMatchType.Exact);
            }

            if (discoveryContent == null || diagramContent == null)
            {
                return new HardwareCompareResult<ISystemModelContent>(discoveryContent, diagramContent, HardwareMatchType.None);
            }

            // The designed (diagram) content supplies the comparer; without one registered, the
            // pair is a non-match.
            return diagramContent.QueryService<IHardwareMatchComparer>()
                .FirstOrDefault()?.Compare(discoveryContent, diagramContent)
                ?? new HardwareCompareResult<ISystemModelContent>(discoveryContent, diagramContent, HardwareMatchType.None);
        }
    }
}
