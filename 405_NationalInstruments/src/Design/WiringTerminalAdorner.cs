using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using NationalInstruments.CommonModel;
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
        private readonly Dictionary<WireableTerminal, FrameworkElement> _terminalVisuals = new Dictionary<WireableTerminal, FrameworkElement>();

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

        /// <summary>Gets the visuals of the terminals the adorner shows, by terminal.</summary>
        public IReadOnlyDictionary<WireableTerminal, FrameworkElement> TerminalVisuals => _terminalVisuals;

        /// <summary>Gets the designer the tool works in.</summary>
        public DesignerEditControlViewModel Designer => WiringTool?.Designer;

        /// <summary>Gets the terminal nearest to the pointer's last position, or null.</summary>
        public WireableTerminal HotTerminal { get; private set; }

        /// <summary>Gets the terminal the pointer was last over (<see cref="UpdateMouseOverTerminal"/>), or null.</summary>
        public WireableTerminal MouseOverTerminal { get; private set; }

        /// <summary>Gets the element whose terminals are shown, as a connectable, or null.</summary>
        public Connectable Connectable => AdornedModel as Connectable;

        /// <summary>Gets the visuals the adorner shows.</summary>
        protected System.Windows.Media.VisualCollection VisualChildren { get; }

        /// <summary>Gets the element whose terminals are shown (the adorned visual's view model's element).</summary>
        protected Element AdornedModel => AdornedViewModel?.Element;

        /// <summary>Gets the view model of the adorned visual (its data context), or null.</summary>
        protected IElementViewModel AdornedViewModel => (AdornedElement as FrameworkElement)?.DataContext as IElementViewModel;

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
                .OrderBy(t => WiringHelpers.GetDistance(GetTerminalHotspot(t), point))
                .FirstOrDefault();
            foreach (var pair in _terminalVisuals)
            {
                if (pair.Value is Rectangle mark)
                {
                    mark.Fill = pair.Key == HotTerminal ? Brushes.Black : Brushes.Transparent;
                }
                (pair.Value as ITerminalVisual)?.HighlightTerminal(pair.Key == HotTerminal);
            }
            ToolTip = GetTooltipText(AdornedModel);
            InvalidateVisual();
        }

        /// <summary>Tells the adorner where the pointer moved, before the hot terminal is worked out (an adorner whose
        /// terminals follow the pointer places them here); nothing by default.</summary>
        /// <param name="position">The pointer's position.</param>
        public virtual void UpdateTerminalPosition(UIPosition position)
        {
        }

        /// <summary>Gets whether a wire may start or end at a terminal of the adorned element: the terminal is shown.</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether it can.</returns>
        protected virtual bool CanWireTo(DesignerEditControlViewModel designer, WireableTerminal terminal)
        {
            return terminal != null && terminal.Visible;
        }

        /// <summary>Gets the side of the adorned element a terminal's mark faces: the left for a hotspot in the left
        /// half of the element, else the right.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The side.</returns>
        protected virtual TerminalSide GetTerminalSide(WireableTerminal terminal)
        {
            return GetTerminalHotspot(terminal).X < AdornedElement.RenderSize.Width / 2 ? TerminalSide.Left : TerminalSide.Right;
        }

        /// <summary>Gets a terminal's hotspot relative to the adorned element (where its mark is centred).</summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The hotspot.</returns>
        protected virtual SMPoint GetTerminalHotspot(WireableTerminal terminal)
        {
            return terminal.Hotspot;
        }

        /// <summary>Gets the rectangle a terminal's mark is arranged in: centred on its hotspot.</summary>
        /// <param name="positioning">The side the mark faces.</param>
        /// <param name="hotspot">The hotspot.</param>
        /// <param name="visualSize">The size of the mark.</param>
        /// <returns>The rectangle.</returns>
        public virtual SMRect GetAdjustedArrangeRect(TerminalSide positioning, SMPoint hotspot, SMSize visualSize)
        {
            return new SMRect(hotspot.X - (visualSize.Width / 2), hotspot.Y - (visualSize.Height / 2), visualSize.Width, visualSize.Height);
        }

        /// <summary>Gets the terminal at a press or move: the one whose mark is the event's source, else the one whose
        /// hotspot is within the hit distance of the pointer; null when none is.</summary>
        /// <param name="originalSource">The event's original source.</param>
        /// <param name="position">The pointer's position.</param>
        /// <returns>The terminal, or null.</returns>
        protected Element GetTerminalFromPosition(object originalSource, UIPosition position)
        {
            var marked = _terminalVisuals.FirstOrDefault(pair => pair.Value == originalSource).Key;
            if (marked != null)
            {
                return marked;
            }
            var point = position.GetPosition(new PlatformVisual(AdornedElement));
            return _terminalVisuals.Keys
                .Where(t => WiringHelpers.GetDistance(GetTerminalHotspot(t), point) <= WiringToolViewModel.HitTestDistance)
                .OrderBy(t => WiringHelpers.GetDistance(GetTerminalHotspot(t), point))
                .FirstOrDefault();
        }

        /// <summary>Tells the adorner which element the pointer is over: over a terminal while a wire is drawn, the
        /// wire's end is previewed on it.</summary>
        /// <param name="mouseOver">The element under the pointer.</param>
        /// <param name="position">The pointer's position.</param>
        protected virtual void UpdateMouseOverTerminal(Element mouseOver, UIPosition position)
        {
            MouseOverTerminal = mouseOver as WireableTerminal;
            if (MouseOverTerminal != null)
            {
                WiringTool?.WiringToolViewModel?.PreviewEndWiringOnTerminal(MouseOverTerminal, position);
            }
        }

        /// <summary>Handles a press on the adorner: on a terminal it starts a wire there, or ends the wire being drawn.</summary>
        /// <param name="originalSource">The event's original source.</param>
        /// <param name="position">The pointer's position.</param>
        public virtual void ProcessMouseLeftButtonDown(object originalSource, UIPosition position)
        {
            if (GetTerminalFromPosition(originalSource, position) is WireableTerminal terminal)
            {
                WiringTool?.WiringToolViewModel?.StartOrEndWiringFromTerminal(terminal, new PlatformVisual(AdornedElement));
            }
        }

        /// <inheritdoc />
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var position = new UIPosition(this, e);
            UpdateTerminalPosition(position);
            UpdateLastMousePosition(position);
            UpdateMouseOverTerminal(GetTerminalFromPosition(e.OriginalSource, position), position);
        }

        /// <inheritdoc />
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            ProcessMouseLeftButtonDown(e.OriginalSource, new UIPosition(this, e));
            e.Handled = true;
        }

        /// <summary>Gets the tooltip text: the name of the hot terminal.</summary>
        /// <param name="element">The adorned element.</param>
        /// <returns>The text.</returns>
        protected virtual string GetTooltipText(Element element)
        {
            FrameworkElement hotVisual;
            if (HotTerminal != null && _terminalVisuals.TryGetValue(HotTerminal, out hotVisual) && (hotVisual as ITerminalVisual)?.ShouldShowTerminalNames == false)
            {
                return string.Empty;
            }
            return HotTerminal?.Documentation?.InstanceName ?? string.Empty;
        }

        /// <summary>Makes the terminal visuals for each visible wireable terminal of the adorned element: the one its view
        /// model makes (<see cref="ICustomizeTerminalVisuals.CreateTerminalVisual"/>, set up through
        /// <see cref="ITerminalVisual"/>), else a square.</summary>
        /// <param name="hackMousePosition">The pointer's position when the adorner is made.</param>
        protected virtual void CreateTerminals(UIPosition hackMousePosition)
        {
            var connectable = AdornedModel as Connectable;
            if (connectable == null)
            {
                return;
            }
            foreach (var terminal in connectable.Terminals.OfType<WireableTerminal>().Where(t => CanWireTo(Designer, t)))
            {
                var custom = (AdornedViewModel as ICustomizeTerminalVisuals)?.CreateTerminalVisual(terminal).AsFrameworkElement;
                var visual = custom ?? new Rectangle { Width = TerminalSize, Height = TerminalSize, Stroke = Brushes.Black, Fill = Brushes.Transparent };
                if (visual is ITerminalVisual terminalVisual)
                {
                    terminalVisual.Initialize(GetTerminalSide(terminal));
                    terminalVisual.ScaleTo(Designer?.WindowZoom ?? 1.0);
                }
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
                visual.Measure(visual is ITerminalVisual ? new Size(double.PositiveInfinity, double.PositiveInfinity) : new Size(TerminalSize, TerminalSize));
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
                var side = GetTerminalSide(pair.Key);
                var hotspot = GetTerminalHotspot(pair.Key);
                var terminalVisual = pair.Value as ITerminalVisual;
                var markSize = terminalVisual == null ? new SMSize((float)TerminalSize, (float)TerminalSize) : new SMSize((float)pair.Value.DesiredSize.Width, (float)pair.Value.DesiredSize.Height);
                var rect = GetAdjustedArrangeRect(side, hotspot, markSize);
                if (terminalVisual != null)
                {
                    rect = terminalVisual.UpdateArrangeRect(rect, hotspot, side, AdornedViewModel, WiringTool?.WiringToolViewModel?.WiringContext?.CurrentWire, pair.Key == HotTerminal);
                }
                pair.Value.Arrange(new Rect(rect.X, rect.Y, rect.Width, rect.Height));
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
