/*
 * Shows a connectable element's wiring terminals as an adorner: one visual per terminal at its
 * hotspot, an optional name label per terminal, a caption with the element's name above it, and a
 * transparent overlay over the element. Mouse events are resolved to a terminal, first by matching
 * the event source against the terminal visuals and then by distance to each hotspot. The hovered
 * terminal is highlighted and reported to the WiringTool, and a click on it asks the tool to start
 * or end a wire. A 100 ms timer fades the labels in after 400 ms without mouse movement. Between
 * Loaded and Unloaded, a change to the model's terminal collection makes the next layout pass
 * rebuild every terminal visual.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using MouseHelper = System.Windows.Input.MouseHelper;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The adorner for InteractiveDesigner. The adorner contains a set of terminals for each
    /// connectable element.
    /// </summary>
    public partial class WiringTerminalAdorner : Adorner
    {
        /// <summary>
        /// Property to block the wiring terminal text based on a model element.
        /// </summary>
        public static readonly DependencyProperty TextVisibilityProperty = DependencyProperty.Register("TextVisibility", typeof(double), typeof(WiringTerminalAdorner), new PropertyMetadata(0d));
        /// <summary>
        /// Set when the adorner loads and the model is a Connectable with a non-null terminal
        /// collection; stays null otherwise, and ProcessMouseMove then skips hit testing.
        /// </summary>
        private Connectable m_connectable;
        /// <summary>
        /// Transparent grid over the adorned element's bounds; it takes hits only in the case set
        /// in ArrangeOverride.
        /// </summary>
        private Grid m_elementOverlay;
        /// <summary>
        /// Ticks every 100 ms while the adorner is loaded and drives the delayed fade-in of the
        /// terminal labels.
        /// </summary>
        private DispatcherTimer m_heartbeatTimer;
        /// <summary>
        /// The terminal under the mouse, or null. It must be assigned before
        /// UpdateHighlightTerminal runs, because the platform cursor hook reads this field.
        /// </summary>
        private WireableTerminal m_highlightTerminal;
        /// <summary>
        /// Environment.TickCount at the last mouse activity; the heartbeat compares it with the
        /// current tick count to detect 400 ms of idleness.
        /// </summary>
        private int m_lastMoveTime;
        /// <summary>
        /// Set once the fade-in animation has started, so the heartbeat does not restart it;
        /// cleared only when the labels are hidden.
        /// </summary>
        private bool m_madeTextVisible;
        private readonly TextBlock m_terminalTip;
        /// <summary>
        /// One entry per terminal shown. It is replaced by a new dictionary on every rebuild and is
        /// briefly null between ClearTerminals and CreateTerminals.
        /// </summary>
        private Dictionary<WireableTerminal, TerminalVisualInfo> m_terminalVisuals;
        private readonly WiringTool m_tool;
        /// <summary>
        /// Set by TerminalsCollectionChanged and consumed by HandleLayoutUpdated, so the terminal
        /// visuals are rebuilt inside a layout pass instead of inside the change notification.
        /// </summary>
        private bool m_updateTerminals;
        /// <summary>
        /// False when the adorned model is a Structure; it is one of the conditions for making the
        /// overlay hit-testable.
        /// </summary>
        private bool m_enableElementOverlayDuringWiring;
        /// <summary>
        /// Children render in insertion order, so the overlay is drawn first, the caption next, and
        /// the terminal visuals and labels on top of both.
        /// </summary>
        private readonly VisualCollection m_visualChildren;
        /// <summary>
        /// Starts true, so the first ShowTerminalText(true) returns early and the labels rely on
        /// their zero opacity until the heartbeat fades them in.
        /// </summary>
        private bool m_terminalTextShowing = true;

        /// <summary>
        /// Pairs a terminal's visual with its label grid. Text is null when names are not shown;
        /// Visual is always set by CreateVisualForTerminal.
        /// </summary>
        internal struct TerminalVisualInfo
        {
            public FrameworkElement Text { get; set; }
            public FrameworkElement Visual { get; set; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WiringTerminalAdorner"/> class.
        /// </summary>
        public WiringTerminalAdorner(UIElement adornedElement, WiringTool tool)
            : base(adornedElement)
        {
            // Stored first because CreateTerminals, which runs below, builds converters that take
            // the tool.
            m_tool = tool;

            // The adorner must not take keyboard focus away from the designer it decorates.
            PlatformSupport.SetFocusable(this, false);

            m_visualChildren = new VisualCollection(this);

            InitializeCursor();

            m_terminalTip = new TextBlock();
            m_terminalTip.Text = string.Empty;
            m_terminalTip.IsHitTestVisible = false;
            m_terminalTip.Visibility = Visibility.Collapsed;
            // Mid-grey text with full alpha.
            m_terminalTip.Foreground = new SolidColorBrush(Color.FromArgb(255, 153, 153, 153));

            m_elementOverlay = new Grid();
            m_elementOverlay.Background = Brushes.Transparent;
            // The overlay is added before the caption so the caption is drawn above it.
            m_visualChildren.Add(m_elementOverlay);

            m_visualChildren.Add(m_terminalTip);

            // Applies the creation animation with 300 passed as its duration.
            DesignerNodeHelpers.ApplyAdornerCreateAnimation(this, 300);

            MouseLeftButtonDown += OnMouseLeftButtonDown;
            MouseMove += OnMouseMove;
            MouseLeave += OnMouseLeave;
            MouseEnter += OnMouseEnter;
            Loaded += HandleLoaded;
            Unloaded += HandleUnloaded;

            // Builds the terminal visuals immediately, so they exist for the first measure even
            // before Loaded.
            CreateTerminals();

            // Created here but started only in HandleLoaded and stopped in HandleUnloaded, so it
            // does not tick while detached.
            m_heartbeatTimer = new DispatcherTimer();
            m_heartbeatTimer.Interval = TimeSpan.FromMilliseconds(100);
            m_heartbeatTimer.Tick += HandleHeartbeatTimerTick;
        }

        /// <summary>
        /// Gets or sets the terminal visibility based on the model.
        /// </summary>
        /// <value>The terminal visibility.</value>
        public double TextVisibility
        {
            // Each label grid binds its Opacity to this property; it is 0 while hidden and
            // animated up to 1 by the heartbeat.
            get { return (double)GetValue(TextVisibilityProperty); }
            set { SetValue(TextVisibilityProperty, value); }
        }

        /// <summary>
        /// Gets the number of visual child elements within this parent visual.
        /// </summary>
        /// <returns>The number of visual child elements for this element.</returns>
        protected override int VisualChildrenCount
        {
            get { return m_visualChildren.Count; }
        }

        /// <summary>
        /// Gets the transaction manager for the associated model.
        /// </summary>
        private ITransactionManager TransactionManager
        {
            get
            {
                // Resolves the model each time it is read, so it follows whatever model the
                // adorned element currently maps to.
                var element = DesignerNodeHelpers.GetModelForVisual(AdornedElement);
                return element.TransactionManager;
            }
        }

        /// <summary>
        /// Determines the visual position of the terminal relative to the visual bounds of connectable
        /// that the terminal belongs to.
        /// </summary>
        /// <param name="terminal">The terminal to determine the positioning for.</param>
        /// <returns>The terminal position.</returns>
        public static TerminalVisualPositioning DeterminePositioning(WireableTerminal terminal)
        {
            // Only an exact 0.5 selects Above or Below. For example, X 0.5 with Y 0.2 gives Above,
            // X 0.5 with Y 0.5 gives Below, X 0.49 gives LeftOf and X 0.51 gives RightOf.
            if (terminal.RelativeHotspotX == 0.5)
            {
                if (terminal.RelativeHotspotY < 0.5)
                {
                    return TerminalVisualPositioning.Above;
                }
                return TerminalVisualPositioning.Below;
            }
            if (terminal.RelativeHotspotX < 0.5)
            {
                return TerminalVisualPositioning.LeftOf;
            }
            return TerminalVisualPositioning.RightOf;
        }
        
        /// <inheritdoc />
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // Discards the incoming transform: the adorner is not moved as a whole, and
            // ArrangeOverride places every child itself through GetAdornerTransform.
            return new TranslateTransform();
        }
        
        /// <summary>
        /// Returns a value indicating whether or not the controls has showable terminals.
        /// For those controls where the controls take up over the space of terminals, it
        /// is advantageous to hide the terminals when the control is not selected.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the element has terminals to show that go outside
        /// its visual boundaries; otherwise <see langword="false"/>.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Showable", Justification = "TODO")]
        public static bool HasShowableTerminals(DependencyObject toTest)
        {
            Element element = DesignerNodeHelpers.GetModelForVisual(toTest);
            IViewConnectable connectable = element as IViewConnectable;

            if (connectable == null)
            {
                return false;
            }

            if (element is Structure)
            {
                // Structures take up a huge amount of space, so we don't want to show
                // the terminals all the time
                return false;
            }

            foreach (var terminal in connectable.VisibleTerminals)
            {
                // Counts only terminals owned by the element itself, matching the filter
                // CreateNodeTerminals uses when it builds visuals.
                if (terminal.Parent == connectable)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the <see cref="WireableTerminal"/> the mouse is hovering over or click-dragging.
        /// </summary>
        /// <value>
        /// The <see cref="WireableTerminal"/> the mouse is hovering over.
        /// </value>
        internal WireableTerminal MouseOverTerminal
        {
            get { return m_highlightTerminal; }
        }

        internal void UpdateLastMouseMoveTime()
        {
            // Any mouse activity makes the labels visible again and restarts the 400 ms idle wait
            // that precedes their fade-in.
            ShowTerminalText(true);
            m_lastMoveTime = Environment.TickCount;
        }

        internal void ProcessMouseMove(object originalSource, UIPosition position)
        {
            UpdateLastMouseMoveTime();

            // m_connectable is set only in HandleLoaded, so hit testing is skipped until the
            // adorner has loaded and the model belongs to a file.
            if (m_connectable != null && m_connectable.File != null)
            {
                var overTerminal = GetTerminalFromPosition(originalSource, position);

                if (overTerminal != null)
                {
                    UpdateMouseOverTerminal(overTerminal, position);
                }
                else
                {
                    ClearMouseOverTerminal();
                }
            }
        }

        internal void ProcessMouseLeftButtonDown(object originalSource, UIPosition uipos)
        {
            // Unlike ProcessMouseMove, this does not require the adorner to be loaded; the lookup
            // only needs the model to be an IViewConnectable.
            var overTerminal = GetTerminalFromPosition(originalSource, uipos);
            if (overTerminal != null)
            {
                // Hides the labels and resets their opacity to 0; the heartbeat fades them in
                // again only after a later mouse move shows them.
                ShowTerminalText(false);

                m_tool.StartOrEndWiringFromTerminal(overTerminal, AdornedElement as FrameworkElement);
            }
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The overlay is arranged over the adorned element's desired size, mapped into adorner
            // coordinates.
            GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);

            Rect visualRect = new Rect(new Point(0, 0), AdornedElement.DesiredSize);
            visualRect = transform.TransformBounds(visualRect);

            m_elementOverlay.Arrange(visualRect);
            // The overlay takes hits only during a wire operation, on a non-Structure element with
            // exactly one terminal visual. Hits on it then reach this adorner's mouse handlers,
            // and GetTerminalFromPosition falls back to its position checks.
            m_elementOverlay.IsHitTestVisible = m_tool.InWireOperation && m_enableElementOverlayDuringWiring && m_terminalVisuals.Count == 1;
            ArrangeNodeTerminals();
            // Runs after the terminals so the cursor image is placed at the latest recorded
            // pointer position.
            PlatformArrangeOverride(finalSize);

            return finalSize;
        }

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            return m_visualChildren[index];
        }
        
        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            // Children are measured so they have a DesiredSize for ArrangeNodeTerminals, but the
            // adorner itself requests no size.
            m_elementOverlay.Measure(availableSize);
            
            MeasureNodeTerminals(availableSize);

            // Infinite space lets the caption take its natural one-line size for centring in
            // ArrangeNodeTerminals.
            m_terminalTip.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

            return new Size();
        }

        /// <summary>
        /// Arranges in two passes: the first places each terminal visual against its hotspot and
        /// unions the rectangles, and the second places each label outside that union, so labels
        /// never overlap the terminals.
        /// </summary>
        private void ArrangeNodeTerminals()
        {
            Rect visualRect = PlatformSupport.GetVisualRect(AdornedElement, this);

            GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);

            Rect aggregateBounds = new Rect(0, 0, 0, 0);
            // Despite its name, this becomes true once the first rectangle has been seen; that
            // first rectangle seeds the union instead of the empty (0,0,0,0) rectangle.
            bool first = false;

            foreach (var terminalInfo in m_terminalVisuals)
            {
                var terminal = terminalInfo.Key;
                Point hotspot = transform.Transform(terminal.ActualHotspot);
                TerminalVisualPositioning positioning = DeterminePositioning(terminal);

                // Fallback size used when an entry has no visual.
                Size visualSize = new Size(10, 10);
                if (terminalInfo.Value.Visual != null)
                {
                    visualSize = terminalInfo.Value.Visual.DesiredSize;
                }

                Rect thisRect = new Rect(new Point(), visualSize);

                // Each case puts the visual on the terminal's side of the hotspot. For example,
                // LeftOf with hotspot (100, 50) and a 10×10 visual gives a rectangle at (90, 45),
                // so its right edge touches the hotspot and it is centred vertically on it.
                switch (positioning)
                {
                    case TerminalVisualPositioning.LeftOf:
                        thisRect.X = hotspot.X - visualSize.Width;
                        thisRect.Y = hotspot.Y - visualSize.Height/2.0;
                        break;
                    case TerminalVisualPositioning.RightOf:
                        thisRect.X = hotspot.X;
                        thisRect.Y = hotspot.Y - visualSize.Height/2.0;
                        break;
                    case TerminalVisualPositioning.Above:
                        thisRect.X = hotspot.X - visualSize.Width/2.0;
                        thisRect.Y = hotspot.Y - visualSize.Height;
                        break;
                    case TerminalVisualPositioning.Below:
                        thisRect.X = hotspot.X - visualSize.Width/2.0;
                        thisRect.Y = hotspot.Y;
                        break;
                }

                if (terminalInfo.Value.Visual != null)
                {
                    if (terminalInfo.Value.Visual is ITerminalVisual terminalVisual)
                    {
                        // A custom visual may replace the computed rectangle; the returned one is
                        // used both for arranging and for the union below.
                        thisRect = terminalVisual.UpdateArrangeRect(thisRect, hotspot, positioning, terminal, terminal == m_highlightTerminal);
                    }
                    terminalInfo.Value.Visual.Arrange(thisRect);
                }

                if (first)
                {
                    aggregateBounds.Union(thisRect);
                }
                else
                {
                    first = true;
                    aggregateBounds = thisRect;
                }
            }

            foreach (KeyValuePair<WireableTerminal, TerminalVisualInfo> terminalProperties in m_terminalVisuals)
            {
                var terminal = terminalProperties.Key;
                TerminalVisualPositioning positioning = DeterminePositioning(terminal);

                FrameworkElement text = terminalProperties.Value.Text;

                Point hotspot = transform.Transform(terminal.ActualHotspot);
                Point textPos = hotspot;

                Size textSize = new Size();
                if (text != null)
                {
                    textSize = text.DesiredSize;
                }

                // Just a magic offset, don't want text to be too close to the terminals
                double offset = 0;

                // Side labels align to the edge of the union and centre on their own hotspot. Top
                // and bottom labels centre horizontally on the whole union, 4 pixels beyond it, so
                // all labels on one side share a column or row.
                switch (positioning)
                {
                    case TerminalVisualPositioning.LeftOf:
                        textPos.X = aggregateBounds.Left - textSize.Width - offset;
                        textPos.Y = hotspot.Y - textSize.Height / 2.0;
                        break;
                    case TerminalVisualPositioning.RightOf:
                        textPos.X = aggregateBounds.Right + offset;
                        textPos.Y = hotspot.Y - textSize.Height / 2.0;
                        break;
                    case TerminalVisualPositioning.Above:
                        textPos.X = aggregateBounds.Left + (aggregateBounds.Width - textSize.Width) / 2.0;
                        textPos.Y = aggregateBounds.Top - textSize.Height - 4;
                        break;
                    case TerminalVisualPositioning.Below:
                        textPos.X = aggregateBounds.Left + (aggregateBounds.Width - textSize.Width) / 2.0;
                        textPos.Y = aggregateBounds.Bottom + 4;
                        break;
                }

                if (text != null)
                {
                    text.Arrange(new Rect(textPos, text.DesiredSize));
                }
            }

            var terminalTipPosition = new Point();
            // The caption is centred horizontally over the adorned element, with its bottom 5
            // pixels above the element's top.
            terminalTipPosition.X = visualRect.Left + (visualRect.Width - m_terminalTip.DesiredSize.Width)/2.0;
            terminalTipPosition.Y = visualRect.Top - 5 - m_terminalTip.DesiredSize.Height;
            m_terminalTip.Arrange(new Rect(terminalTipPosition, m_terminalTip.DesiredSize));
        }
        
        private void ClearMouseOverTerminal()
        {
            if (m_highlightTerminal != null)
            {
                // The previous terminal is captured before the field is nulled, so the platform
                // hook sees no highlight and collapses the cursor, while the old terminal can
                // still be un-highlighted.
                var mouseOverObject = (object)m_highlightTerminal;

                m_highlightTerminal = null;

                UpdateHighlightTerminal(mouseOverObject, null);
            }
        }

        private void ClearTerminals()
        {
            foreach (KeyValuePair<WireableTerminal, TerminalVisualInfo> terminalProperties in m_terminalVisuals)
            {
                // Each entry is removed from the visual collection, matching how
                // CreateNodeTerminals adds it.
                m_visualChildren.Remove(terminalProperties.Value.Text);
                // Terminals with no label grid have a null Text.
                m_visualChildren.Remove(terminalProperties.Value.Visual);
            }

            // Callers must follow this with CreateTerminals, since measure, arrange and hit
            // testing all iterate this dictionary.
            m_terminalVisuals = null;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "TODO")]
        private void CreateNodeTerminals()
        {
            var connectable = DesignerNodeHelpers.GetModelForVisual(AdornedElement as FrameworkElement) as Connectable;
            // Set before the early return, so a model that is null or not attached still enables
            // the overlay.
            m_enableElementOverlayDuringWiring = !(connectable is Structure);

            IViewConnectable viewConnectable = connectable as IViewConnectable;
            // Non-view or detached models get no terminals and no caption, leaving the dictionary
            // empty.
            if (viewConnectable == null || connectable.State != ContentState.Attached)
            {
                return;
            }

            IProvideTerminalVisuals visualProvider = GetVisualProvider();

            // The caption appears only when there is no provider or the provider allows names, and
            // only for a non-empty documentation name.
            if (visualProvider == null || visualProvider.ShouldShowTerminalNames)
            {
                if (!string.IsNullOrEmpty(connectable.Documentation.Name))
                {
                    m_terminalTip.Text = connectable.Documentation.Name;
                    m_terminalTip.Visibility = Visibility.Visible;
                }
            }

            foreach (WireableTerminal terminal in viewConnectable.VisibleTerminals.OfType<WireableTerminal>())
            {
                // Terminals that belong to other elements are not given visuals here.
                if (terminal.Parent != viewConnectable)
                {
                    continue;
                }

                FrameworkElement terminalVisual = null;

                // Create the visual
                terminalVisual = CreateVisualForTerminal(visualProvider, terminal);

                ITerminalVisual terminalVisualProvider = terminalVisual as ITerminalVisual;
                if (terminalVisualProvider != null)
                {
                    // During a rebuild m_highlightTerminal may still hold a terminal, so the new
                    // visual starts with the matching highlight state.
                    terminalVisualProvider.HighlightTerminal(m_highlightTerminal == terminal);
                }

                var makeVisibleWhenConnectedBinding = new Binding("Connected");
                makeVisibleWhenConnectedBinding.Source = terminal;
                makeVisibleWhenConnectedBinding.Converter = new LatchedTerminalConnectedConverter(m_tool);
                // The visual's Visibility follows the terminal's Connected value through the
                // converter, which also receives the tool.
                terminalVisual.SetBinding(VisibilityProperty, makeVisibleWhenConnectedBinding);

                var visualPos = terminal.ActualHotspot;
                visualPos.X -= 4;
                visualPos.Y -= 4;

                String name = terminal.Name;
                if (string.IsNullOrEmpty(name))
                {
                    name = String.Empty;
                }

                Grid terminalText = null;

                // Check whether to show terminal names and text.
                bool showNameText = visualProvider == null ? true : visualProvider.ShouldShowTerminalNames;
                if(showNameText && terminalVisualProvider != null)
                {
                    showNameText = terminalVisualProvider.ShouldShowTerminalNames;
                }

                // Only create the text block when there's some text to render. Otherwise,
                // it will catch spurious mouse events when standing nearby.
                if (showNameText)
                {
                    terminalText = new Grid();
                    // White background at 224 of 255 alpha, so the label stays readable over the
                    // diagram behind it.
                    terminalText.Background = new SolidColorBrush(Color.FromArgb(224, 255, 255, 255));
                    terminalText.IsHitTestVisible = false;
                    TextBlock textBlock = new TextBlock();
                    terminalText.Children.Add(textBlock);
                    textBlock.FontFamily = new FontFamily("Tahoma");
                    textBlock.FontSize = 12;
                    textBlock.Foreground = Brushes.Black;
                    textBlock.IsHitTestVisible = false;
                    textBlock.Text = name;
                    textBlock.Margin = new Thickness(5, 0, 5, 0);

                    var makeVisibleBinding = new Binding("TextVisibility");
                    makeVisibleBinding.Source = this;
                    // Opacity, not Visibility, is bound here, so the fade animation and
                    // ShowTerminalText's visibility switch work independently.
                    terminalText.SetBinding(OpacityProperty, makeVisibleBinding);
                }

                TerminalVisualInfo terminalProperties = new TerminalVisualInfo();
                terminalProperties.Visual = terminalVisual;
                terminalProperties.Text = terminalText;

                // Dictionary.Add throws if the same terminal appears twice in VisibleTerminals.
                m_terminalVisuals.Add(terminal, terminalProperties);

                if (terminalVisual != null)
                {
                    m_visualChildren.Add(terminalVisual);
                }
                if (terminalText != null)
                {
                    m_visualChildren.Add(terminalText);
                }
            }
        }
        
        internal FrameworkElement GetVisualElementForTerminal(WireableTerminal terminal)
        {
            TerminalVisualInfo terminalVisual;
            // Returns null for an unknown terminal and during the brief window after
            // ClearTerminals.
            if (m_terminalVisuals != null && m_terminalVisuals.TryGetValue(terminal, out terminalVisual))
            {
                return terminalVisual.Visual;
            }
            
            return null;
        }

        private void CreateTerminals()
        {
            m_terminalVisuals = new Dictionary<WireableTerminal, TerminalVisualInfo>();

            CreateNodeTerminals();
        }

        /// <summary>
        /// This method creates the visual for a terminal.
        /// </summary>
        /// <param name="visualProvider">The visual provider that should be used to create the visual.</param>
        /// <param name="terminal">The terminal to create the visual for.</param>
        /// <returns>The terminal visual.</returns>
        private FrameworkElement CreateVisualForTerminal(IProvideTerminalVisuals visualProvider, WireableTerminal terminal)
        {
            // Positioning is computed up front because a custom visual is initialised with it
            // after creation.
            var position = DeterminePositioning(terminal);

            FrameworkElement terminalVisual = null;
            // The visual is chosen in order: the provider's visual, then a DataTemplate found as a
            // resource of the adorned element, then DefaultTerminalVisual, so the result is never
            // null.
            if (visualProvider != null)
            {
                // Ask the visual provider for the visual
                terminalVisual = visualProvider.CreateTerminalVisual(terminal);
            }

            if (terminalVisual == null)
            {
                // Search for an embedded resource to use for the visual
                var template = ((FrameworkElement)AdornedElement).TryFindResource(TerminalVisualSupport.TerminalResourceName) as DataTemplate;
                if (template != null)
                {
                    terminalVisual = (FrameworkElement)template.LoadContent();
                }
            }

            if (terminalVisual == null)
            {
                terminalVisual = new DefaultTerminalVisual();
            }

            // Any template bindings resolve against the terminal itself.
            terminalVisual.DataContext = terminal;

            if (terminalVisual is ITerminalVisual customVisual)
            {
                customVisual.Initialize(position);
            }

            return terminalVisual;
        }

        private WireableTerminal GetTerminalFromPosition(object originalSource, UIPosition uipos)
        {
            var element = DesignerNodeHelpers.GetModelForVisual(AdornedElement as FrameworkElement);

            var connectable = element as IViewConnectable;
            if (connectable == null)
            {
                return null;
            }
            
            WireableTerminal overTerminal = null;

            var candidateControl = originalSource as FrameworkElement;

            // First, check if the origin is in one of the terminal controls, which
            // would mean that the cursor in question is hovering over a terminal control
            // rather than a node logic element
            if (candidateControl != null)
            {
                // A match counts when the event source is the visual itself or lies inside it; the
                // first such entry wins.
                foreach (var terminalProperties in m_terminalVisuals)
                {
                    if (terminalProperties.Value.Visual == null)
                    {
                        continue;
                    }
                    if (terminalProperties.Value.Visual != candidateControl &&
                        !PlatformSupport.IsAncestorOf(terminalProperties.Value.Visual, candidateControl))
                    {
                        continue;
                    }
                    // The mouse is hovering over this terminal control
                    overTerminal = terminalProperties.Key;
                    break;
                }
            }

            // Next, if the mouse is not hovering over a terminal control, check
            // the logic element to see if it is inside a highlight
            if (overTerminal == null && connectable != null)
            {
                // Position is taken relative to the adorned element, the same space as
                // ActualHotspot.
                var mousePos = uipos.GetPosition(AdornedElement);

                // This scan is not filtered by Parent the way visual creation is, so a terminal
                // without a visual can still be found. The first terminal in list order that
                // matches wins.
                foreach (var terminal in connectable.VisibleTerminals.OfType<WireableTerminal>())
                {
                    // If the hotspot is within 6 pixels of mouse then this terminal is the one under the mouse.
                    if (Math.Abs(mousePos.X - terminal.ActualHotspot.X) <= 6 && Math.Abs(mousePos.Y - terminal.ActualHotspot.Y) <= 6)
                    {
                        overTerminal = terminal;
                        break;
                    }

                    //If we're in a wire operation, we want to see if we're hovering over any internalTerminals.
                    //The main use for this is when the user wants to wire to a manager node without using their visible terminal.
                    if (m_tool.InWireOperation)
                    {
                        // This is checked for each terminal in turn, so an earlier terminal whose
                        // bounds contain the mouse wins over a later terminal whose hotspot is
                        // nearer.
                        if (terminal.Bounds.Contains(mousePos))
                        {
                            overTerminal = terminal;
                            break;
                        }
                    }
                }
            }

            return overTerminal;
        }

        private IProvideTerminalVisuals GetVisualProvider()
        {
            // First ask ourselves, then check the visual provider
            IProvideTerminalVisuals visualProvider = AdornedElement as IProvideTerminalVisuals;
            if (visualProvider != null)
            {
                return visualProvider;
            }

            visualProvider = TerminalVisualSupport.GetTerminalVisualProvider(AdornedElement);
            return visualProvider;
        }

        private void HandleHeartbeatTimerTick(object sender, EventArgs e)
        {
            // Fires once per showing. The text must be showing, the fade must not have started,
            // and more than 400 ms must have passed since the last move. The int subtraction keeps
            // working when TickCount wraps.
            if (!m_madeTextVisible && m_terminalTextShowing && Environment.TickCount - m_lastMoveTime > 400)
            {
                m_madeTextVisible = true;

                // Animates TextVisibility, and with it every label's opacity, up to 1, with 400
                // passed as the duration.
                DesignerNodeHelpers.ApplyDoubleAnimation(this, 1, 400, TextVisibilityProperty, "TextVisibility");
            }
        }

        private void HandleLayoutUpdated(object sender, EventArgs e)
        {
            // A hidden adorner keeps the flag set, so the rebuild happens on the first layout pass
            // after it becomes visible again.
            if (m_updateTerminals && Visibility == Visibility.Visible)
            {
                m_updateTerminals = false;
                this.ClearTerminals();
                this.CreateTerminals();
            }
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            m_heartbeatTimer.Start();

            Connectable connectable = DesignerNodeHelpers.GetModelForVisual(AdornedElement as FrameworkElement) as Connectable;
            // The cast below assumes the collection raises change notifications; any other
            // collection type makes the cast throw.
            if (connectable != null && connectable.Terminals != null)
            {
                m_connectable = connectable;
                ((INotifyCollectionChanged)connectable.Terminals).CollectionChanged += TerminalsCollectionChanged;
            }

            // Rebuilds requested by TerminalsCollectionChanged are carried out in this handler,
            // which is attached only while loaded.
            LayoutUpdated += HandleLayoutUpdated;

            // Restarts the idle clock so the labels fade in 400 ms after loading even if the mouse
            // never moves.
            UpdateLastMouseMoveTime();
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Each subscription made in HandleLoaded is removed here, so an unloaded adorner no
            // longer reacts to model changes.
            m_heartbeatTimer.Stop();

            if (m_connectable != null && m_connectable.Terminals != null)
            {
                ((INotifyCollectionChanged)m_connectable.Terminals).CollectionChanged -= TerminalsCollectionChanged;
            }

            LayoutUpdated -= HandleLayoutUpdated;
        }

        private void MeasureNodeTerminals(Size availableSize)
        {
            Rect visualRect = PlatformSupport.GetVisualRect(AdornedElement, this);

            GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);

            // Measures the cursor image along with the terminals.
            PlatformMeasureOverride(availableSize);

            foreach (var visualInfo in m_terminalVisuals)
            {
                if (visualInfo.Value.Text != null)
                {
                    visualInfo.Value.Text.Measure(availableSize);
                }

                var terminal = visualInfo.Key;
                // An 8-pixel square at the hotspot, mapped into adorner coordinates, measures the
                // current zoom. For example, a width of 12 gives scale 1.5 and a width of 24 gives
                // 3, capped at 2.
                var terminalPosition = new Rect(terminal.ActualHotspot, new Size(8, 8));
                terminalPosition = terminalPosition.Offseted(0, -4);
                terminalPosition = transform.TransformBounds(terminalPosition);

                if (visualInfo.Value.Visual is ITerminalVisual terminalVisual)
                {
                    terminalVisual.ScaleTo(Math.Min(2.0, terminalPosition.Width / 8.0));
                }

                if (visualInfo.Value.Visual != null)
                {
                    visualInfo.Value.Visual.Measure(availableSize);
                }
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Entering is handled as a move, so a terminal under the pointer is highlighted
            // without waiting for the next movement.
            OnMouseMove(sender, e);
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // The highlight must be cleared here because no further move events arrive to clear it
            // once the pointer has left.
            ClearMouseOverTerminal();

            PlatformMouseLeave(sender, e);
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MouseHelper.ActiveMouseEvent = e;

            this.ProcessMouseLeftButtonDown(e.OriginalSource, new UIPosition(this, e));

            PlatformMouseLeftButtonDown(sender, e);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            this.ProcessMouseMove(e.OriginalSource, new UIPosition(this, e));

            PlatformMouseMove(sender, e);
        }

        private void ShowTerminalText(bool showText)
        {
            // Repeated calls with the same value do nothing, which keeps per-move calls cheap and
            // keeps a running fade from being reset.
            if (showText == m_terminalTextShowing)
            {
                return;
            }
            m_terminalTextShowing = showText;

            if (!showText)
            {
                // Hiding resets the fade flag and the opacity, so the next showing fades in from 0
                // again.
                m_madeTextVisible = false;
                TextVisibility = 0;
            }

            // Show names
            IProvideTerminalVisuals visualProvider = GetVisualProvider();
            // Visibility is toggled only when the provider allows names, matching when the caption
            // is created.
            if (visualProvider == null || visualProvider.ShouldShowTerminalNames)
            {
                foreach (KeyValuePair<WireableTerminal, TerminalVisualInfo> terminalProperties in m_terminalVisuals)
                {
                    if (terminalProperties.Value.Text != null)
                    {
                        // Show
                        if (showText)
                        {
                            terminalProperties.Value.Text.Visibility = Visibility.Visible;
                        }
                        // Hide
                        else
                        {
                            terminalProperties.Value.Text.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        private void TerminalsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // We want to guard ourselves against a late invocation.  When we are removed fromt he
            // tree, the adorner will call RemoveChild, but since this invokes a layout cycle and a
            // Measure, we may be notified of a change first.
            var panelParent = VisualTreeWalker.GetParent(this).Visual as Panel;
            // A Panel parent means the adorner is still in the tree, so the rebuild is deferred to
            // the next layout pass.
            if (panelParent != null)
            {
                m_updateTerminals = true;
            }
            else
            {
                ((INotifyCollectionChanged)m_connectable.Terminals).CollectionChanged -= TerminalsCollectionChanged;
                // Without a Panel parent, the adorner treats itself as removed and drops both
                // subscriptions, so no rebuild happens.
                LayoutUpdated -= HandleLayoutUpdated;
            }
        }

        private void UpdateHighlightTerminal(object previousHighlight, object newHighlight)
        {
            // Get out quick
            if (previousHighlight == newHighlight)
            {
                return;
            }

            // The platform hook runs before the per-visual updates and reads m_highlightTerminal
            // rather than its arguments.
            PlatformUpdateHighlightTerminal(previousHighlight, newHighlight);

            if (previousHighlight != newHighlight)
            {
                // One pass both un-highlights the old terminal and highlights the new one. A null
                // side matches no key, so it is skipped.
                foreach (var terminalProperties in m_terminalVisuals)
                {
                    if (terminalProperties.Key == previousHighlight)
                    {
                        ITerminalVisual terminalVisual = terminalProperties.Value.Visual as ITerminalVisual;
                        if (terminalVisual != null)
                        {
                            terminalVisual.HighlightTerminal(false);
                        }
                        // The casts rely on CreateNodeTerminals building every label as a Grid
                        // whose first child is the TextBlock.
                        if (terminalProperties.Value.Text != null)
                        {
                            ((TextBlock)((Grid)terminalProperties.Value.Text).Children[0]).FontWeight =
                                FontWeights.Normal;
                        }
                    }
                    else if (terminalProperties.Key == newHighlight)
                    {
                        ITerminalVisual terminalVisual = terminalProperties.Value.Visual as ITerminalVisual;
                        if (terminalVisual != null)
                        {
                            terminalVisual.HighlightTerminal(true);
                        }
                        if (terminalProperties.Value.Text != null)
                        {
                            ((TextBlock)((Grid)terminalProperties.Value.Text).Children[0]).FontWeight = FontWeights.Bold;
                        }
                    }
                }
            }
        }

        private void UpdateMouseOverTerminal(WireableTerminal mouseOver, UIPosition position)
        {
            // The tool is notified only when the hovered terminal changes, not on every move over
            // the same terminal.
            if (m_highlightTerminal != mouseOver)
            {
                var previousValue = (object)m_highlightTerminal;

                m_highlightTerminal = mouseOver;

                UpdateHighlightTerminal(previousValue, m_highlightTerminal);

                //We've logically moved over a new terminal.  Let the tool know about it.
                m_tool.PreviewEndWiringOnTerminal(mouseOver, position);
            }
        }
    }
}
