/*
 * A control holding graph tool buttons lets the user choose a graph's default interaction and step
 * a cursor through digital data. Inside its template, toggle buttons whose Content is a
 * GraphInteraction select that interaction. Plain buttons whose Content is a command string zoom
 * to fit or move the graph's cursor. The Graph property is shared by these handlers and is also
 * bound into the template's horizontal zoom control. Graph may be set once; replacing it later
 * throws.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;
using MultiPlotCursor = NationalInstruments.Controls.MultiPlotCursor;
using Range = NationalInstruments.Controls.Range<double>;

namespace NationalInstruments.DataManagement.Design
{
    internal class SamplingProbeGraphInteractionPalette : Control
    {
        /// <summary>
        /// Command names are matched against a plain button's string Content in OnButtonClicked.
        /// </summary>
        public static readonly string ZoomToFitCommand = "ZoomToFit";
        public static readonly string MoveNextCommand = "MoveNext";
        public static readonly string MovePreviousCommand = "MovePrevious";
        public static readonly string MoveUpCommand = "MoveUpCommand";
        public static readonly string MoveDownCommand = "MoveDownCommand";

        /// <summary>
        /// The toggle button whose interaction is currently applied, or null when none is checked.
        /// </summary>
        private ToggleButton _currentInteractionButton;

        /// <summary>
        /// Graph is set once: GraphChangedShim throws on any change after a non-null value,
        /// including a change back to null.
        /// </summary>
        public static readonly DependencyProperty GraphProperty =
            DependencyProperty.Register("Graph", typeof(Controls.Primitives.IInteractiveGraph), typeof(SamplingProbeGraphInteractionPalette), new PropertyMetadata(null, GraphChangedShim));

        static SamplingProbeGraphInteractionPalette()
        {
            // Makes the themed style keyed on this type, and so its template with the PART_ parts,
            // apply by default.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SamplingProbeGraphInteractionPalette), new FrameworkPropertyMetadata(typeof(SamplingProbeGraphInteractionPalette)));
            // The palette itself is skipped by Tab; focus goes to the buttons inside it.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(SamplingProbeGraphInteractionPalette), new FrameworkPropertyMetadata(false));
        }

        public SamplingProbeGraphInteractionPalette()
        {
            InitializeInstance();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must supply a HorizontalZoomControl named PART_HorizontalZoom. The
            // binding call below needs it to be non-null.
            ZoomControl = GetTemplateChild("PART_HorizontalZoom") as HorizontalZoomControl;
            Log.AssertIsNotNull(3194383033, ZoomControl, "'PART_HorizontalZoom' control was not found.  Couldn't set binding.");
            // Binding to this.Graph keeps the zoom control on the same graph as the palette
            // without copying the value.
            ZoomControl.SetBinding(HorizontalZoomControl.GraphProperty,
                new Binding { Source = this, Path = new PropertyPath("Graph") });
        }

        public Controls.Primitives.IInteractiveGraph Graph
        {
            [return: MaybeNull]
            get { return (Controls.Primitives.IInteractiveGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        public HorizontalZoomControl ZoomControl { get; private set; }

        private void InitializeInstance()
        {
            // Handlers on the palette catch routed events that bubble up from every button in the
            // template, and e.OriginalSource identifies which one fired.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClicked));
            AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnToolButtonChecked));
            AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnToolButtonUnchecked));
        }



        private void OnToolButtonChecked(object sender, RoutedEventArgs e)
        {
            var button = e.OriginalSource as ToggleButton;
            // Only toggle buttons that carry a GraphInteraction as Content take part; for other
            // checked toggle buttons the state below is left alone.
            var interactivity = button?.Content as NationalInstruments.Controls.GraphInteraction;
            //If the new button has been checked then make sure only it is checked.
            if (interactivity != null)
            {
                //Only one button can be checked at One time.
                if (_currentInteractionButton != button)
                {
                    // Guaranteed to only have one button checked now.
                    if (_currentInteractionButton != null)
                        _currentInteractionButton.IsChecked = false;
                    // The assignment comes after unchecking the old button. That uncheck runs
                    // OnToolButtonUnchecked at once, which sets _currentInteractionButton to null
                    // and may reset DefaultInteraction to None. This line and the assignment below
                    // then apply the new button.
                    _currentInteractionButton = button;
                }
            }
            var graph = Graph;
            if (graph != null && interactivity != null)
                graph.DefaultInteraction = interactivity;
        }

        private void OnToolButtonUnchecked(object sender, RoutedEventArgs e)
        {
            // Events from buttons other than the tracked one are ignored, so an uncheck that is
            // not the current tool never clears the interaction.
            if (e.OriginalSource != _currentInteractionButton) return;
            var graph = Graph;
            var interactivity = _currentInteractionButton?.Content as NationalInstruments.Controls.GraphInteraction;
            // The reset applies only if the graph still uses this button's interaction, so an
            // interaction set elsewhere is kept.
            if (graph != null && graph.DefaultInteraction == interactivity)
                graph.DefaultInteraction = NationalInstruments.Controls.GraphInteraction.None;
            _currentInteractionButton = null;
        }

        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            // Commands act only on a DigitalGraph; for any other graph, clicks do nothing.
            var graph = Graph as NationalInstruments.Controls.DigitalGraph;
            // Toggle buttons are left to the Checked/Unchecked handlers; only plain Buttons are
            // read as commands.
            var button = e.OriginalSource is ToggleButton ? null : e.OriginalSource as Button;
            if (button != null && graph != null)
            {
                string command = (button.Content as string) ?? string.Empty;

                // The view range is read before the cursor moves, so SetNewViewRange compares the
                // new cursor position with the range shown at the time of the click. The
                // horizontal axis must be an AxisDouble, and GetPlotCursor needs a MultiPlotCursor
                // child.
                Range range = ((NationalInstruments.Controls.AxisDouble)graph.HorizontalAxis).Range;
                MultiPlotCursor cursor = graph.GetPlotCursor();

                if (command.Equals(ZoomToFitCommand))
                {
                    graph.ZoomToFit();
                }
                else
                {
                    if (command.Equals(MoveNextCommand) && cursor != null)
                    {
                        cursor.MoveNext();
                        SetNewViewRange(graph, cursor, range);
                    }
                    else
                    {
                        if (command.Equals(MovePreviousCommand) && cursor != null)
                        {
                            cursor.MovePrevious();
                            SetNewViewRange(graph, cursor, range);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The axis is recentred only when the cursor has left the visible range, and the width is
        /// kept. For example, with range 0..10 and the cursor at 12, delta is 5 and the new range
        /// is 7..17. A cursor at 4 leaves the range unchanged.
        /// </summary>
        private void SetNewViewRange(NationalInstruments.Controls.DigitalGraph graph, MultiPlotCursor cursor, Range range)
        {
            double val = (double)cursor.AxisValue;
            double min = range.Minimum;
            double max = range.Maximum;
            if (val > max || val < min)
            {
                double delta = (max - min) / 2.0;
                Range newRange = new Range(val - delta, val + delta);
                ((NationalInstruments.Controls.AxisDouble)graph.HorizontalAxis).Range = newRange;
            }
        }

        /// <summary>
        /// The first assignment, with an old value of null, is allowed. Any later change throws
        /// because the template binding and event wiring are not redone for a new graph.
        /// </summary>
        private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
            {
                // Unsupported by binding.
                throw new NotSupportedException("change of graph is not supported");
            }
        }
    }
}
