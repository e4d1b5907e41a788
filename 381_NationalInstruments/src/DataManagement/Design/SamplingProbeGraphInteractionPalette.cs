/*
 * Defines a WPF toolbar control for a probe graph. Toggle buttons whose Content is a
 * GraphInteraction set the graph's default interaction, plain buttons whose Content is a command
 * string zoom to fit or step the plot cursor, and a templated horizontal zoom control is bound to
 * the same Graph. Routed click, checked and unchecked events from any child reach handlers
 * registered on the palette, which tracks one current toggle at a time. Graph can be assigned only
 * once. The converter reports a toggle as checked when the bound interaction is the same object as
 * its parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;
using UserControl = System.Windows.Controls.UserControl;

namespace NationalInstruments.DataManagement.Design
{
#pragma warning disable CS1591
    internal class SamplingProbeGraphInteractionPalette : Control
    {
        static SamplingProbeGraphInteractionPalette()
        {
            // Points the control at its theme style, and registers Graph with a change callback
            // that rejects reassignment.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SamplingProbeGraphInteractionPalette), new FrameworkPropertyMetadata(typeof(SamplingProbeGraphInteractionPalette)));

            GraphProperty = DependencyProperty.Register(
                "Graph",
                typeof(IInteractiveGraph),
                typeof(SamplingProbeGraphInteractionPalette),
                new PropertyMetadata(null, GraphChangedShim));

            // Tab navigation skips the palette itself.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(typeof(SamplingProbeGraphInteractionPalette), new FrameworkPropertyMetadata(false));
        }

        public SamplingProbeGraphInteractionPalette()
        {
            InitializeInstance();
        }

        public IInteractiveGraph Graph
        {
            get { return (IInteractiveGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        public static readonly DependencyProperty GraphProperty;

        public HorizontalZoomControl ZoomControl { get; private set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must supply PART_HorizontalZoom as a HorizontalZoomControl. Binding its
            // Graph to this palette's Graph keeps the zoom control on the same graph.
            ZoomControl = GetTemplateChild("PART_HorizontalZoom") as HorizontalZoomControl;
            Log.AssertIsNotNull(3194383033, ZoomControl, "'PART_HorizontalZoom' control was not found.  Couldn't set binding.");
            ZoomControl.SetBinding(HorizontalZoomControl.GraphProperty, new System.Windows.Data.Binding("Graph") { Source = this });
        }

        private void InitializeInstance()
        {
            // Handlers on the palette catch routed events raised by any descendant button, so the
            // buttons in the template need no handlers of their own.
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnButtonClicked));
            AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(OnToolButtonChecked));
            AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(OnToolButtonUnchecked));
        }

        /// <summary>
        /// Unchecking the previous toggle raises Unchecked for the still-current button.
        /// OnToolButtonUnchecked then runs at once, may reset the default interaction to None, and
        /// nulls the field before the new button is stored. Afterwards the new interaction becomes
        /// the default.
        /// </summary>
        private void OnToolButtonChecked(object sender, RoutedEventArgs e)
        {
            var button = e.OriginalSource as ToggleButton;
            var interaction = button?.Content as GraphInteraction;
            if (interaction != null && _currentIneractionButton != button)
            {
                if (_currentIneractionButton != null)
                    _currentIneractionButton.IsChecked = false;
                _currentIneractionButton = button;
            }

            var graph = Graph;
            if (graph != null && interaction != null)
            {
                graph.DefaultInteraction = interaction;
            }
        }

        private void OnToolButtonUnchecked(object sender, RoutedEventArgs e)
        {
            if (!ReferenceEquals(e.OriginalSource, _currentIneractionButton))
                return; // ignore unchecking of non-active button

            var graph = Graph;
            if (graph != null)
            {
                var interaction = _currentIneractionButton?.Content as GraphInteraction;
                // The reset happens only if the graph still uses this button's interaction, so an
                // interaction chosen elsewhere is kept.
                if (graph.DefaultInteraction == interaction)
                    graph.DefaultInteraction = GraphInteraction.None;
            }
            _currentIneractionButton = null;
        }

        /// <summary>
        /// Only plain Buttons on a DigitalGraph are handled, and string Content other than the
        /// command names does nothing. The range is captured before the cursor moves, so
        /// SetNewViewRange compares against the view as it was.
        /// </summary>
        private void OnButtonClicked(object sender, RoutedEventArgs e)
        {
            var graph = Graph as DigitalGraph;
            var button = e.OriginalSource as Button;
            if (button is null || graph is null)
                return;

            var content = button.Content as string ?? string.Empty;
            var xRange = ((AxisDouble)graph.HorizontalAxis).Range;
            var cursor = graph.GetPlotCursor();
            if (content.Equals(ZoomToFitCommand))
            {
                graph.ZoomToFit();
            }
            else if (content.Equals(MoveNextCommand) && cursor != null)
            {
                cursor.MoveNext();
                SetNewViewRange(graph, cursor, xRange);
            }
            else if (content.Equals(MovePreviousCommand) && cursor != null)
            {
                cursor.MovePrevious();
                SetNewViewRange(graph, cursor, xRange);
            }
        }

        /// <summary>
        /// If the cursor lands outside the range, the view is recentred on the cursor with the same
        /// width; a cursor inside the range leaves the view alone. Example: range 0 to 10 with the
        /// cursor at 15 gives diff 5 and a new range of 10 to 20.
        /// </summary>
        private void SetNewViewRange(DigitalGraph graph, MultiPlotCursor cursor, Range<double> range)
        {
            var value = (double)cursor.AxisValue;
            var minimum = range.Minimum;
            var maximum = range.Maximum;
            if (value > maximum || value < minimum)
            {
                var diff = (maximum - minimum) / 2;
                var newRange = new Range<double>(value - diff, value + diff);
                ((AxisDouble)graph.HorizontalAxis).Range = newRange;
            }
        }

        public static readonly string
            ZoomToFitCommand = "ZoomToFit",
            MoveNextCommand = "MoveNext",
            MovePreviousCommand = "MovePrevious",
            MoveUpCommand = "MoveUpCommand",
            MoveDownCommand = "MoveDownCommand";

        /// <summary>
        /// The toggle whose interaction was last made the default, or null when none is.
        /// </summary>
        private ToggleButton _currentIneractionButton;

        /// <summary>
        /// The first assignment from null is allowed. Any later change, including setting Graph
        /// back to null, throws NotSupportedException.
        /// </summary>
        private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue != null)
                throw new System.NotSupportedException("change of graph is not supported");
        }
    }

    internal class GraphInteractionToIsCheckedConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Uses reference equality on object, so the result is true only for the very same
        /// interaction instance, which the singleton interactions provide.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Log.AssertIsNotNull(3113833008, value as GraphInteraction, "value should be type GraphInteraction");
            Log.AssertIsNotNull(3398957856, parameter as GraphInteraction, "parameter should be type GraphInteraction");
            return value == parameter;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The conversion is one-way only.
            throw new System.NotSupportedException();
        }
    }
}
