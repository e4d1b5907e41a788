using NationalInstruments.Comparison;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

// Written new (no part holds it): the functional half of the icon and connector pane filters page
// (IconAndConnectorPaneFilterViewModel.CreateFilter), from the differences the connector pane terminal wrappers report.
namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Filters the differences of an icon and connector pane's terminals: terminals connected or disconnected (a
    /// connector pane terminal added or deleted), moved (its position difference), or otherwise modified. Other
    /// descriptions are always shown.
    /// </summary>
    public class IconAndConnectorPaneFunctionalFilter : ICompareResultFilter
    {
        private readonly bool _showConnectedDisconnected;
        private readonly bool _showModified;
        private readonly bool _showPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconAndConnectorPaneFunctionalFilter"/> class; each flag shows one
        /// kind of terminal change.
        /// </summary>
        public IconAndConnectorPaneFunctionalFilter(bool showConnectedDisconnected, bool showModified, bool showPosition)
        {
            _showConnectedDisconnected = showConnectedDisconnected;
            _showModified = showModified;
            _showPosition = showPosition;
        }

        /// <inheritdoc />
        public bool IsVisible(object result)
        {
            var description = result as DifferenceDescription;
            var compareResult = description?.CompareResult;
            if (!((compareResult?.Source ?? compareResult?.Target) is ConnectorPaneTerminalWrapper))
            {
                return true;
            }
            if (compareResult is CompareResultAdded || compareResult is CompareResultDeleted)
            {
                return _showConnectedDisconnected;
            }
            if (ReferenceEquals(description.Symbol, ConnectorPaneTerminalWrapper.ConnectorPaneTerminalPositionPropertySymbol))
            {
                return _showPosition;
            }
            return _showModified;
        }

        /// <inheritdoc />
        public bool IsTheSame(ICompareResultFilter filter)
        {
            var typedFilter = filter as IconAndConnectorPaneFunctionalFilter;
            return typedFilter != null &&
                _showConnectedDisconnected == typedFilter._showConnectedDisconnected &&
                _showModified == typedFilter._showModified &&
                _showPosition == typedFilter._showPosition;
        }
    }
}
