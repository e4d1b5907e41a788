using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Filters the visual differences by kind: wire layout, position, size, or other visual properties.
    /// Descriptions that are not visual changes are always shown.
    /// </summary>
    public class CompareResultVisualFilter : ICompareResultFilter
    {
        private readonly bool _showProperties;
        private readonly bool _showPosition;
        private readonly bool _showSize;
        private readonly bool _showWireLayout;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareResultVisualFilter"/> class; each flag shows one kind of visual change.
        /// </summary>
        public CompareResultVisualFilter(bool showProperties, bool showPosition, bool showSize, bool showWireLayout)
        {
            _showProperties = showProperties;
            _showPosition = showPosition;
            _showSize = showSize;
            _showWireLayout = showWireLayout;
        }

        /// <inheritdoc />
        public bool IsVisible(object result)
        {
            var description = result as DifferenceDescription;
            if (description == null || (description.DifferenceTypes & DifferenceTypes.VisualChanged) == 0)
            {
                return true;
            }

            // A wire's layout change is the wire topology difference; moves and resizes carry their own flags.
            if (ReferenceEquals(description.Symbol, WireWrapper.WireTopologyPropertySymbol))
            {
                return _showWireLayout;
            }

            if ((description.DifferenceTypes & DifferenceTypes.PositionChanged) != 0)
            {
                return _showPosition;
            }

            if ((description.DifferenceTypes & DifferenceTypes.SizeChanged) != 0)
            {
                return _showSize;
            }

            return _showProperties;
        }

        /// <inheritdoc />
        public bool IsTheSame(ICompareResultFilter filter)
        {
            var typedFilter = filter as CompareResultVisualFilter;
            return typedFilter != null &&
                _showProperties == typedFilter._showProperties &&
                _showPosition == typedFilter._showPosition &&
                _showSize == typedFilter._showSize &&
                _showWireLayout == typedFilter._showWireLayout;
        }
    }
}
