using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using ResultGroup = NationalInstruments.Comparison.ResultGroup;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.TypeDefinitionCompare
{
    /// <summary>
    /// Holds the results of comparing two type definitions. The groups are rebuilt on every read of
    /// ResultGroups.
    /// </summary>
    public class TypeDefinitionCompareResult : IDefinitionCompareResult
    {
        /// <summary>
        /// The result groups contained in this type definition compare result.
        /// </summary>
        public IEnumerable<ResultGroup> ResultGroups { get { return TypeDefinitionCompareEngine.GroupCompareResult(this); } }

        /// <summary>
        /// Gets the match result sets.
        /// </summary>
        /// <param name="rootComponentType">
        /// The type of the root component whose match info should be returned
        /// </param>
        public IMatchResultSet GetMatchResultSet(Type rootComponentType)
        {
            // TD does not Support this one since it has no match results.
            return null;
        }

        /// <summary>
        /// Returns a new collection of result groups, based on the given filter.
        /// </summary>
        /// <param name="filter">The filter whose results should be used.</param>
        public IEnumerable<ResultGroup> GetFilteredResultGroups(DocumentCompareResultFilter filter)
        {
            // A null filter groups this result as it is.
            TypeDefinitionCompareResult result;

            if (filter == null)
            {
                result = this;
            }
            else
            {
                // Only the icon and panel results are filtered. Contents and definition settings
                // results pass through unchanged.
                var subFilter = filter.GetSubFilter(IconWrapper.IconGroupType);
                var filteredIconResults = IconCompareResult.GetFilteredResult(subFilter);

                var controlDefinitionSubFilter =
                    filter.GetSubFilter(ControlDefinitionPanelWrapper.ControlDefinitionPanelType);
                var filteredControlDefinitionCompareResults =
                    ControlDefinitionPanelCompareResults.GetFilteredResults(controlDefinitionSubFilter);

                // Builds a new result so that this instance stays unfiltered.
                result = new TypeDefinitionCompareResult(filteredIconResults, ContentsCompareResults, DefinitionPropertiesCompareResult, filteredControlDefinitionCompareResults, Source, Target);
            }

            return TypeDefinitionCompareEngine.GroupCompareResult(result);
        }

        /// <summary>
        /// Indicates whether or not there are changes in the panel properties of the definition.
        /// </summary>
        public bool HasPropertyChanges
        {
            // True whenever a definition settings result exists, whatever that result contains.
            get { return DefinitionPropertiesCompareResult != null; }
        }

        /// <summary>
        /// The source definition of the compare result.
        /// </summary>
        public Definition Source { get; private set; }

        /// <summary>
        /// The target definition of the compare result.
        /// </summary>
        public Definition Target { get; private set; }

        /// <summary>
        /// Gets the compare result for Icon.
        /// </summary>
        public CompareResult IconCompareResult { get; private set; }

        /// <summary>
        /// Gets the compare results for panel settings
        /// </summary>
        public CompareResult DefinitionPropertiesCompareResult { get; private set; }

        /// <summary>
        /// Gets the compare results for TypeDefinition Contents
        /// </summary>
        public IEnumerable<CompareResult> ContentsCompareResults { get; private set; }

        public IEnumerable<CompareResult> ControlDefinitionPanelCompareResults { get; }


        public TypeDefinitionCompareResult(CompareResult iconCompareResult, IEnumerable<CompareResult> contentsCompareResults, CompareResult definitionPropertiesCompareResult, IEnumerable<CompareResult> controlDefinitionPanelCompareResults, Definition source, Definition target)
        {
            IconCompareResult = iconCompareResult;
            DefinitionPropertiesCompareResult = definitionPropertiesCompareResult;
            ContentsCompareResults = contentsCompareResults;
            ControlDefinitionPanelCompareResults = controlDefinitionPanelCompareResults;
            Source = source;
            Target = target;
        }

        /// <summary>
        /// A null icon or settings result is left out. Union also drops duplicates, and it throws
        /// if ContentsCompareResults is null.
        /// </summary>
        public IEnumerable<CompareResult> AllResults()
        {
            var iconResults = IconCompareResult == null ? Enumerable.Empty<CompareResult>() : new[] { IconCompareResult };
            var definitionPropertiesResults = DefinitionPropertiesCompareResult == null ? Enumerable.Empty<CompareResult>() : new[] { DefinitionPropertiesCompareResult };
            return iconResults.Union(ContentsCompareResults).Union(definitionPropertiesResults).Union(ControlDefinitionPanelCompareResults ?? Enumerable.Empty<CompareResult>());
        }



    }
}
