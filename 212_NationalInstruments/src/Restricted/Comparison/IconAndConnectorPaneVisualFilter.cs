using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

// Written new (no part holds it): the visual half of the icon and connector pane filters page
// (IconAndConnectorPaneFilterViewModel.CreateFilter), from the differences the icon and connector pane wrappers report.
namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Filters the differences of an icon and connector pane that are not its terminals': its connector pane template,
    /// its icon's visuals (the icon and its list view image), and its other properties. The terminals' differences are
    /// left to <see cref="IconAndConnectorPaneFunctionalFilter"/> and always shown here.
    /// </summary>
    public class IconAndConnectorPaneVisualFilter : ICompareResultFilter
    {
        private readonly bool _showTemplate;
        private readonly bool _showIconVisual;
        private readonly bool _showProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="IconAndConnectorPaneVisualFilter"/> class; each flag shows one kind
        /// of change.
        /// </summary>
        public IconAndConnectorPaneVisualFilter(bool showTemplate, bool showIconVisual, bool showProperties)
        {
            _showTemplate = showTemplate;
            _showIconVisual = showIconVisual;
            _showProperties = showProperties;
        }

        /// <inheritdoc />
        public bool IsVisible(object result)
        {
            var description = result as DifferenceDescription;
            var compareResult = description?.CompareResult;
            if (description == null || (compareResult?.Source ?? compareResult?.Target) is ConnectorPaneTerminalWrapper)
            {
                return true;
            }
            if (ReferenceEquals(description.Symbol, ConnectorPaneWrapper.TemplatePropertySymbol))
            {
                return _showTemplate;
            }
            if (ReferenceEquals(description.Symbol, IconWrapper.IconVisualPropertySymbol) || ReferenceEquals(description.Symbol, IconWrapper.ListViewVisualPropertySymbol))
            {
                return _showIconVisual;
            }
            return _showProperties;
        }

        /// <inheritdoc />
        public bool IsTheSame(ICompareResultFilter filter)
        {
            var typedFilter = filter as IconAndConnectorPaneVisualFilter;
            return typedFilter != null &&
                _showTemplate == typedFilter._showTemplate &&
                _showIconVisual == typedFilter._showIconVisual &&
                _showProperties == typedFilter._showProperties;
        }
    }
}
