using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// NodeTerminalVisualImpl for use with SystemHardwarePassthroughTerminals
    /// </summary>
    /// <seealso cref="System.Windows.FrameworkElement" />
    /// <seealso cref="NationalInstruments.Design.ITerminalVisual" />
    internal sealed class SystemHardwarePartsViewVisual : FrameworkElement, ITerminalVisual
    {
        private bool _highlightTerminal;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwarePartsViewVisual"/> class.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="side">The side.</param>
        public SystemHardwarePartsViewVisual(Terminal terminal, DesignerEditControlViewModel designer, TerminalSide side)
        {
            Terminal = terminal;
            Designer = designer;
            Side = side;
        }
        /// <summary>
        /// Gets or sets the terminal.
        /// </summary>
        /// <value>The terminal.</value>
        public Terminal Terminal { get; set; }

        /// <summary>
        /// Gets or sets the side.
        /// </summary>
        /// <value>The side.</value>
        public TerminalSide Side { get; set; }

        /// <summary>
        /// Gets or sets the designer.
        /// </summary>
        /// <value>The designer.</value>
        public DesignerEditControlViewModel Designer { get; set; }

        /// <summary>
        /// Gets the wiring tool view model.
        /// </summary>
        /// <value>The wiring tool view model.</value>
        private WiringToolViewModel WiringToolViewModel => WiringToolViewModel.GetWiringTool(Designer);

        /// <summary>
        /// Gets the selection fill.
        /// </summary>
        /// <value>The selection fill.</value>
        public Brush SelectionFill => SystemHardwareWiringConstants.TerminalPaddingBrush;

        /// <summary>
        /// Renders the click handle of the terminal when it can be wired.
        /// </summary>
        /// <param name="drawingContext">The drawing instructions for this element.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The handle is hidden for a missing or already connected terminal, and during a wire
            // drag when the wire cannot end here.
            if (Terminal == null
                || Terminal.Connected
                || (WiringToolViewModel.InWireOperation
                    && !SystemDiagramWiringHelper.WiringCanEndOnTerminal(Terminal,
                        WiringToolViewModel.WiringContext)))
            {
                // The current preview end of a wire is still drawn, even when the checks above
                // would hide it.
                if (Terminal != WiringToolViewModel.PreviewWiringEnd)
                {
                    return;
                }
            }

            var clickHandle = new NineGridData
            {
                VectorSource = SystemDiagramDesignImages.ClickHandle.Value
            };
            // Zoom is applied once by transform to the image and separately to the padding
            // rectangle below.
            var zoom = (float)Designer.WindowZoom;
            var zoomTransform = new ScaleTransform(zoom, zoom);

            // The padding rectangle is the image scaled by the zoom; the 3 and 2 match the padding
            // added in MeasureOverride.
            var width = 3f + clickHandle.ImageSize.Width * zoom;
            var height = 2f + clickHandle.ImageSize.Height * zoom;
            drawingContext.DrawRectangle(SelectionFill, null,
                new Rect(0, 0, width, height));

            TranslateTransform translateTransform = null;

            // The 3 pixel horizontal padding goes on the outer side: a left handle shifts its
            // image right by 3, a right handle keeps it at x = 0. Both shift down by 1.
            switch (Side)
            {
                case TerminalSide.Left:
                    translateTransform = new TranslateTransform(3, 1);
                    break;
                case TerminalSide.Right:
                    translateTransform = new TranslateTransform(0, 1);
                    break;
            }
            // Zoom is pushed first, so the translation below is in unzoomed units and scales with
            // the image.
            drawingContext.PushTransform(zoomTransform);
            drawingContext.PushTransform(translateTransform);
            RenderData.Render(NationalInstruments.Core.PlatformVisual.NullVisual, drawingContext, clickHandle,
                new Size(((NineGridSource)clickHandle.VectorSource).Width, ((NineGridSource)clickHandle.VectorSource).Height));
            // One Pop per pushed transform, in reverse order, so later drawing is not left
            // transformed.
            drawingContext.Pop();
            drawingContext.Pop();
        }

        /// <summary>
        /// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement"></see>-derived class.
        /// </summary>
        /// <param name="availableSize">The available size that parent elements can give to the child elements.</param>
        /// <returns>
        /// The size that this element determines it needs during layout, based on its calculations of child element sizes.
        /// </returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Measured size is the constant terminal size plus the 3 by 2 padding, independent of
            // availableSize and of zoom.
            var terminalSize = SystemHardwareWiringConstants.TerminalSizeInPartsView;
            terminalSize.Height += 2f;
            terminalSize.Width += 3f;
            return terminalSize;
        }

        /// <summary>
        /// Initializes the specified positioning.
        /// </summary>
        /// <param name="positioning">The positioning.</param>
        public void Initialize(TerminalSide positioning)
        {
        }

        /// <summary>
        /// Gets a value indicating whether [should show terminal names].
        /// </summary>
        /// <value><c>true</c> if [should show terminal names]; otherwise, <c>false</c>.</value>
        public bool ShouldShowTerminalNames => false;

        /// <summary>
        /// Highlights the terminal.
        /// </summary>
        /// <param name="highlight">if set to <c>true</c> [highlight].</param>
        public void HighlightTerminal(bool highlight)
        {
            // Invalidate only when the value changes, to avoid needless re-renders.
            if (_highlightTerminal != highlight)
            {
                _highlightTerminal = highlight;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Scales to.
        /// </summary>
        /// <param name="scale">The scale.</param>
        /// <returns></returns>
        public bool ScaleTo(double scale) => false;

        /// <summary>
        /// Updates the arrange rect.
        /// </summary>
        /// <param name="defaultArrangeRect">The default arrange rect.</param>
        /// <param name="transformedHotspot">The transformed hotspot.</param>
        /// <param name="determinedPositioning">The determined positioning.</param>
        /// <param name="viewModel">The view model.</param>
        /// <param name="wireElement">The wire element.</param>
        /// <param name="isHighlighted">if set to <c>true</c> [is highlighted].</param>
        /// <returns></returns>
        public SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot,
            TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted)
        {
            return defaultArrangeRect;
        }
    }
}
