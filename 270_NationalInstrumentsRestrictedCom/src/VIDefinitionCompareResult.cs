using System;
using System.Collections.Generic;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Holds the results of comparing two VIs: block diagram, front panel, icon, connector pane and properties.
    /// The groups are rebuilt on every read of ResultGroups.
    /// </summary>
    public class VIDefinitionCompareResult : IDefinitionCompareResult
    {
        private readonly IMatchResultSet _blockDiagramMatchSet;
        private readonly IMatchResultSet _frontPanelMatchSet;

        /// <summary>
        /// Initializes a new instance of the <see cref="VIDefinitionCompareResult"/> class.
        /// </summary>
        public VIDefinitionCompareResult(IEnumerable<CompareResult> blockDiagramCompareResult, IEnumerable<CompareResult> frontPanelCompareResult,
            CompareResult iconCompareResult, CompareResult connectorPaneCompareResult, CompareResult propertiesCompareResult,
            IMatchResultSet blockDiagramMatchSet, IMatchResultSet frontPanelMatchSet, Definition source, Definition target)
        {
            BlockDiagramCompareResult = blockDiagramCompareResult;
            FrontPanelCompareResult = frontPanelCompareResult;
            IconCompareResult = iconCompareResult;
            ConnectorPaneCompareResult = connectorPaneCompareResult;
            PropertiesCompareResult = propertiesCompareResult;
            _blockDiagramMatchSet = blockDiagramMatchSet;
            _frontPanelMatchSet = frontPanelMatchSet;
            Source = source;
            Target = target;
        }

        /// <summary>The block diagram compare results.</summary>
        public IEnumerable<CompareResult> BlockDiagramCompareResult { get; private set; }

        /// <summary>The front panel compare results.</summary>
        public IEnumerable<CompareResult> FrontPanelCompareResult { get; private set; }

        /// <summary>The icon compare result.</summary>
        public CompareResult IconCompareResult { get; private set; }

        /// <summary>The connector pane compare result.</summary>
        public CompareResult ConnectorPaneCompareResult { get; private set; }

        /// <summary>The compare result of the VI's own properties.</summary>
        public CompareResult PropertiesCompareResult { get; private set; }

        /// <inheritdoc />
        public Definition Source { get; private set; }

        /// <inheritdoc />
        public Definition Target { get; private set; }

        /// <inheritdoc />
        public IEnumerable<ResultGroup> ResultGroups
        {
            get { return VICompareEngine.GroupCompareResult(this); }
        }

        /// <inheritdoc />
        public bool HasPropertyChanges
        {
            get { return PropertiesCompareResult != null; }
        }

        /// <summary>
        /// The block diagram's or the front panel's match set; no other root component keeps one.
        /// </summary>
        public IMatchResultSet GetMatchResultSet(Type rootComponentType)
        {
            if (rootComponentType == DiagramWrapper.DiagramType)
            {
                return _blockDiagramMatchSet;
            }
            if (rootComponentType == FrontPanelWrapper.FrontPanelType)
            {
                return _frontPanelMatchSet;
            }
            return null;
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
            var result = new VIDefinitionCompareResult(
                BlockDiagramCompareResult.GetFilteredResults(filter.GetSubFilter(DiagramWrapper.DiagramType)),
                FrontPanelCompareResult.GetFilteredResults(filter.GetSubFilter(FrontPanelWrapper.FrontPanelType)),
                IconCompareResult.GetFilteredResult(iconFilter),
                ConnectorPaneCompareResult.GetFilteredResult(iconFilter),
                PropertiesCompareResult,
                _blockDiagramMatchSet, _frontPanelMatchSet, Source, Target);
            return VICompareEngine.GroupCompareResult(result);
        }
    }
}
