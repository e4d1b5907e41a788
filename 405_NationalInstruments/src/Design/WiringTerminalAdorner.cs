using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The adorner the wiring tool shows over a wireable element under the pointer: a small square at each of the
    /// element's terminals, the one nearest to the pointer marked, with a tooltip that names it. Parts override how the
    /// terminal visuals are made, measured and arranged, and the tooltip's text.
    /// </summary>
    public class WiringTerminalAdorner : Adorner
    {
        private const double TerminalSize = 6;
        private readonly Dictionary<WireableTerminal, Rectangle> _terminalVisuals = new Dictionary<WireableTerminal, Rectangle>();

        /// <summary>Initializes a new instance of the <see cref="WiringTerminalAdorner"/> class.</summary>
        /// <param name="adornedElement">The visual of the element whose terminals are shown.</param>
        /// <param name="tool">The wiring tool.</param>
        /// <param name="hackMousePosition">The pointer's position when the adorner is made (the adorner may be made
        /// outside of a mouse event).</param>
        public WiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition hackMousePosition)
            : base((UIElement)adornedElement.Visual)
        {
            WiringTool = tool;
            VisualChildren = new System.Windows.Media.VisualCollection(this);
            CreateTerminals(hackMousePosition);
            if (hackMousePosition != UIPosition.InvalidPosition)
            {
                UpdateLastMousePosition(hackMousePosition);
            }
        }

        /// <summary>Gets the wiring tool that shows the adorner.</summary>
        public WiringTool WiringTool { get; }

        /// <summary>Gets the designer the tool works in.</summary>
        public DesignerEditControlViewModel Designer => WiringTool?.Designer;

        /// <summary>Gets the terminal nearest to the pointer's last position, or null.</summary>
        public WireableTerminal HotTerminal { get; private set; }

        /// <summary>Gets the visuals the adorner shows.</summary>
        protected System.Windows.Media.VisualCollection VisualChildren { get; }

        /// <summary>Gets the element whose terminals are shown (the adorned visual's view model's element).</summary>
        protected Element AdornedModel => ((AdornedElement as FrameworkElement)?.DataContext as IElementViewModel)?.Element;

        /// <inheritdoc />
        protected override int VisualChildrenCount => VisualChildren.Count;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index) => VisualChildren[index];

        /// <summary>Tells the adorner where the pointer is: the terminal nearest to it becomes the hot terminal.</summary>
        /// <param name="position">The pointer's position.</param>
        public virtual void UpdateLastMousePosition(UIPosition position)
        {
            var point = position.GetPosition(new PlatformVisual(AdornedElement));
            HotTerminal = _terminalVisuals.Keys
                .OrderBy(t => WiringHelpers.GetDistance(t.Hotspot, point))
                .FirstOrDefault();
            foreach (var pair in _terminalVisuals)
            {
                pair.Value.Fill = pair.Key == HotTerminal ? Brushes.Black : Brushes.Transparent;
            }
            ToolTip = GetTooltipText(AdornedModel);
            InvalidateVisual();
        }

        /// <summary>Gets the tooltip text: the name of the hot terminal.</summary>
        /// <param name="element">The adorned element.</param>
        /// <returns>The text.</returns>
        protected virtual string GetTooltipText(Element element)
        {
            return HotTerminal?.Documentation?.InstanceName ?? string.Empty;
        }

        /// <summary>Makes the terminal visuals: a square for each visible wireable terminal of the adorned element.</summary>
        /// <param name="hackMousePosition">The pointer's position when the adorner is made.</param>
        protected virtual void CreateTerminals(UIPosition hackMousePosition)
        {
            var connectable = AdornedModel as Connectable;
            if (connectable == null)
            {
                return;
            }
            foreach (var terminal in connectable.Terminals.OfType<WireableTerminal>().Where(t => t.Visible))
            {
                var visual = new Rectangle { Width = TerminalSize, Height = TerminalSize, Stroke = Brushes.Black, Fill = Brushes.Transparent };
                _terminalVisuals[terminal] = visual;
                VisualChildren.Add(visual);
            }
        }

        /// <summary>Measures the terminal visuals.</summary>
        /// <param name="availableSize">The room there is.</param>
        /// <returns>The size the adorner wants: the adorned element's.</returns>
        protected virtual System.Drawing.SizeF MeasureNodeTerminals(System.Drawing.SizeF availableSize)
        {
            foreach (var visual in _terminalVisuals.Values)
            {
                visual.Measure(new Size(TerminalSize, TerminalSize));
            }
            var size = AdornedElement.RenderSize;
            return new System.Drawing.SizeF((float)size.Width, (float)size.Height);
        }

        /// <summary>Arranges the terminal visuals, each centred on its terminal's hotspot (relative to the element).</summary>
        /// <returns>The rectangle the terminals take.</returns>
        protected virtual SMRect ArrangeNodeTerminals()
        {
            var size = AdornedElement.RenderSize;
            foreach (var pair in _terminalVisuals)
            {
                var hotspot = pair.Key.Hotspot;
                pair.Value.Arrange(new Rect(hotspot.X - (TerminalSize / 2), hotspot.Y - (TerminalSize / 2), TerminalSize, TerminalSize));
            }
            return new SMRect(0, 0, (float)size.Width, (float)size.Height);
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            var size = MeasureNodeTerminals(new System.Drawing.SizeF((float)constraint.Width, (float)constraint.Height));
            return new Size(size.Width, size.Height);
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            ArrangeNodeTerminals();
            return finalSize;
        }
    }
}
