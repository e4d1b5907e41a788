using System.Windows;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

// Written new: no part of this generation declares them. 341's hardware parts view visuals implement ITerminalVisual and
// its cable joint visual derives from DefaultTerminalVisual; the wiring terminal adorner shows the visuals a node's view
// model makes (ICustomizeTerminalVisuals.CreateTerminalVisual) and drives them through ITerminalVisual.
namespace NationalInstruments.Design
{
    /// <summary>A visual the wiring adorner shows for a terminal, that sets itself up and highlights itself.</summary>
    public interface ITerminalVisual
    {
        /// <summary>Gets whether the adorner names the terminal (in its tool tip) while the visual is shown.</summary>
        bool ShouldShowTerminalNames { get; }

        /// <summary>Sets the visual up for the side of the element it stands on.</summary>
        /// <param name="positioning">The side.</param>
        void Initialize(TerminalSide positioning);

        /// <summary>Scales the visual to the designer's zoom.</summary>
        /// <param name="scale">The zoom.</param>
        /// <returns>Whether the visual scaled itself (false when it doesn't scale).</returns>
        bool ScaleTo(double scale);

        /// <summary>Shows the terminal highlighted (the one nearest to the pointer) or not.</summary>
        /// <param name="highlight">Whether it is highlighted.</param>
        void HighlightTerminal(bool highlight);

        /// <summary>Gets the rectangle the visual is arranged in, from the one the adorner would give it.</summary>
        /// <param name="defaultArrangeRect">The adorner's rectangle (centred on the hotspot).</param>
        /// <param name="transformedHotspot">The terminal's hotspot, relative to the adorned element.</param>
        /// <param name="determinedPositioning">The side the terminal stands on.</param>
        /// <param name="viewModel">The view model of the adorned element.</param>
        /// <param name="wireElement">The wire being drawn, or null.</param>
        /// <param name="isHighlighted">Whether the terminal is highlighted.</param>
        /// <returns>The rectangle.</returns>
        SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot, TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted);
    }

    /// <summary>
    /// The plain terminal visual: a small square, outlined, filled with the terminal's brush
    /// (<see cref="GetTerminalVisualBrush"/>) while it is highlighted.
    /// </summary>
    public class DefaultTerminalVisual : FrameworkElement, ITerminalVisual
    {
        private const double MarkSize = 6;
        private bool _highlighted;
        private double _scale = 1;

        /// <summary>Gets or sets the terminal the visual shows, or null.</summary>
        public WireableTerminal Terminal { get; set; }

        /// <summary>Gets or sets the wire joint the visual shows, or null.</summary>
        public WireJoint Joint { get; set; }

        /// <summary>Gets the side of the element the visual stands on.</summary>
        public TerminalSide Positioning { get; private set; }

        /// <inheritdoc />
        public virtual bool ShouldShowTerminalNames => true;

        /// <inheritdoc />
        public virtual void Initialize(TerminalSide positioning)
        {
            Positioning = positioning;
        }

        /// <inheritdoc />
        public virtual bool ScaleTo(double scale)
        {
            _scale = scale > 0 ? scale : 1;
            InvalidateMeasure();
            return true;
        }

        /// <inheritdoc />
        public virtual void HighlightTerminal(bool highlight)
        {
            if (_highlighted != highlight)
            {
                _highlighted = highlight;
                InvalidateVisual();
            }
        }

        /// <inheritdoc />
        public virtual SMRect UpdateArrangeRect(SMRect defaultArrangeRect, SMPoint transformedHotspot, TerminalSide determinedPositioning, IViewModel viewModel, Element wireElement, bool isHighlighted)
        {
            return defaultArrangeRect;
        }

        /// <summary>Gets the brush the highlighted mark is filled with: black by default.</summary>
        /// <param name="terminal">The terminal, or null.</param>
        /// <param name="joint">The wire joint, or null.</param>
        /// <returns>The brush.</returns>
        protected virtual PlatformBrush GetTerminalVisualBrush(WireableTerminal terminal, WireJoint joint)
        {
            return Brushes.Black;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            return new Size(MarkSize * _scale, MarkSize * _scale);
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var brush = (Brush)GetTerminalVisualBrush(Terminal, Joint) ?? Brushes.Black;
            drawingContext.DrawRectangle(_highlighted ? brush : Brushes.Transparent, new Pen(brush, 1), new Rect(RenderSize));
        }
    }
}
