using System;
using System.Collections.Generic;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.MrdCompare
{
    /// <summary>
    /// Holds the results of comparing two multirate diagrams: diagram, icon, connector pane and properties.
    /// The groups are rebuilt on every read of ResultGroups.
    /// </summary>
    public class MrdDefinitionCompareResult : IDefinitionCompareResult
    {
        private readonly IMatchResultSet _dspDiagramMatchSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="MrdDefinitionCompareResult"/> class.
        /// </summary>
        public MrdDefinitionCompareResult(IEnumerable<CompareResult> dspDiagramCompareResult, CompareResult iconCompareResult,
            CompareResult connectorPaneCompareResult, CompareResult propertiesCompareResult, IMatchResultSet dspDiagramMatchSet,
            Definition source, Definition target)
        {
            DspDiagramCompareResult = dspDiagramCompareResult;
            IconCompareResult = iconCompareResult;
            ConnectorPaneCompareResult = connectorPaneCompareResult;
            PropertiesCompareResult = propertiesCompareResult;
            _dspDiagramMatchSet = dspDiagramMatchSet;
            Source = source;
            Target = target;
        }

        /// <summary>The diagram compare results.</summary>
        public IEnumerable<CompareResult> DspDiagramCompareResult { get; private set; }

        /// <summary>The icon compare result.</summary>
        public CompareResult IconCompareResult { get; private set; }

        /// <summary>The connector pane compare result.</summary>
        public CompareResult ConnectorPaneCompareResult { get; private set; }

        /// <summary>The compare result of the diagram model's own properties.</summary>
        public CompareResult PropertiesCompareResult { get; private set; }

        /// <inheritdoc />
        public Definition Source { get; private set; }

        /// <inheritdoc />
        public Definition Target { get; private set; }

        /// <inheritdoc />
        public IEnumerable<ResultGroup> ResultGroups
        {
            get { return MrdCompareEngine.GroupCompareResult(this); }
        }

        /// <inheritdoc />
        public bool HasPropertyChanges
        {
            get { return PropertiesCompareResult != null; }
        }

        /// <summary>
        /// The diagram's match set; no other root component keeps one.
        /// </summary>
        public IMatchResultSet GetMatchResultSet(Type rootComponentType)
        {
            return rootComponentType == DiagramWrapper.DiagramType ? _dspDiagramMatchSet : null;
        }

        /// <summary>
        /// Returns the groups of a new result holding the results each root component's sub filter shows.
        /// </summary>
        public IEnumerable<ResultGroup> GetFilteredResultGroups(DocumentCompareResultFilter filter)
        {
            if (filter == null)
            {
                return ResultGroups;
            }
            var iconFilter = filter.GetSubFilter(IconWrapper.IconGroupType);
            var result = new MrdDefinitionCompareResult(
                DspDiagramCompareResult.GetFilteredResults(filter.GetSubFilter(DiagramWrapper.DiagramType)),
                IconCompareResult.GetFilteredResult(iconFilter),
                ConnectorPaneCompareResult.GetFilteredResult(iconFilter),
                PropertiesCompareResult,
                _dspDiagramMatchSet, Source, Target);
            return MrdCompareEngine.GroupCompareResult(result);
        }
    }
}
