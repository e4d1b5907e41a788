using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Designer
{
#if SILVERLIGHT
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
#endif
    // default is just a red circle with a red ring around it.
    internal class DefaultTerminalVisual : Grid, ITerminalVisual
    {
        private readonly Ellipse _visual;

        private static readonly Brush _selectedTerminalFillBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0xFF, 0x00, 0xFF));
        private static readonly Brush _terminalFillBrush = new SolidColorBrush(Color.FromArgb(0xFF, 128, 0, 0));
        private static readonly Brush _terminalStrokeBrush = new SolidColorBrush(Color.FromArgb(128, 128, 0, 0));

        internal DefaultTerminalVisual()
        {
            _visual = new Ellipse { Fill = _terminalFillBrush, Stroke = _terminalStrokeBrush, Width = 10, Height = 10 };
            Children.Add(_visual);
        }

        /// <summary>
        /// Sets-up this object as needed once the positioning is known.
        /// </summary>
        /// <param name="positioning">The positioning.</param>
        public void Initialize(TerminalVisualPositioning positioning)
        {
            // no-op
        }

        /// <summary>
        /// Indicates whether the terminal name should be shown when this visual displays itself.
        /// </summary>
        /// <remarks>With visuals that assume all terminals are too be displayed with the same visual and support
        /// a terminal name ToolTip, it is better that the visual do that rather than the framework forcing a separate
        /// visual to be used for the names which would not make sense given the assumed visualization.
        /// </remarks>
        public bool ShouldShowTerminalNames
        {
            get { return true; }
        }

        /// <summary>
        /// Provides the opportunity to adjust the visualization based upon the scale parameter.
        /// </summary>
        /// <param name="scale">The current <see cref="IGraphView.GraphMapping"/> scale.</param>
        /// <returns>
        /// False if the visual should not be displayed when the current scale does not meet certain criteria.
        /// </returns>
        public bool ScaleTo(double scale)
        {
            return true;
        }

        /// <summary>
        /// Highlights this visualization.
        /// </summary>
        public void HighlightTerminal(bool highlight)
        {
            if (highlight)
            {
                _visual.Fill = _selectedTerminalFillBrush;
                _visual.Width = 14;
                _visual.Height = 14;
            }
            else
            {
                _visual.Fill = _terminalFillBrush;
                _visual.Width = 10;
                _visual.Height = 10;
            }
        }

        /// <summary>
        /// Provides an opportunity to account for visual shifting, scaling, or other transformation issues, ideally in very simple and non-processor-intensive ways.
        /// </summary>
        /// <param name="defaultArrangeRect">The default <see cref="Rect"/> used to <c>Arrange</c> the Terminal Visual.</param>
        /// <param name="transformedHotspot">The transformed hotspot for the terminal.  An approximation of the visual's "sweet spot" in GraphView coordinates.</param>
        /// <param name="determinedPositioning">The determined positioning of the Terminal Visual.</param>
        /// <param name="terminal">The <see cref="Terminal"/> being visualized.</param>
        /// <param name="isHighlighted">A value indicating whether or not this visual is highlighted, that is, whether or not the mouse is positioned over the visual and it is therefore <c>Active</c>.</param>
        /// <returns>A <see cref="Rect"/> used to <c>Arrange</c> the Terminal Visual.  Expected to be cheap.</returns>
        public Rect UpdateArrangeRect(Rect defaultArrangeRect, Point transformedHotspot, TerminalVisualPositioning determinedPositioning, Terminal terminal, bool isHighlighted)
        {
            return defaultArrangeRect;
        }
    }
}
