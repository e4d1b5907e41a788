using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a control used to visualize the window which allows drag/drop of a MultiPlotCursor in a
    /// <see cref="Graph"/>.
    /// </summary>
    public partial class GraphCursorDragThumb
    {
        private readonly MultiPlotCursor _associatedCursor;
        private readonly Graph _associatedGraph;
        private bool _dragging;
        private GraphCursorThumbMode _mode;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphCursorDragThumb"/> class.
        /// </summary>
        /// <param name="associatedCursor">cursor associated with this thumb.</param>
        /// <param name="associatedGraph">Graph that is hosting the cursors.</param>
        /// <param name="name">The label of the cursor.</param>
        /// <param name="timingMetadata">The x axis timing metadata.</param>
        public GraphCursorDragThumb(MultiPlotCursor associatedCursor, Graph associatedGraph, string name, IGraphPanelTimingMetadata timingMetadata)
        {
            InitializeComponent();

            // Both arrows start Hidden in the XAML, so the OnScreen state matches the initial
            // visuals even when the setter returns early.
            Mode = GraphCursorThumbMode.OnScreen;

            _associatedCursor = associatedCursor;
            _associatedGraph = associatedGraph;
            MouseDown += ThumbMouseDown;
            // Releasing the button ends the drag through the same handler that clears mouse
            // capture.
            MouseUp += ThumbMouseLeave;
            MouseMove += ThumbMouseMove;
            ThumbShape.Fill = _associatedCursor.TargetBrush;

            // The thumb shows and hides together with its cursor.
            Binding visibilityBinding = new Binding("Visibility") { Source = associatedCursor };
            SetBinding(VisibilityProperty, visibilityBinding);

            // The x-value text is reformatted with the timing metadata whenever the cursor's
            // Values change.
            var timingBinding = new Binding("Values")
            {
                Source = _associatedCursor,
                Converter = new MultiPlotCursorXValueConverter(timingMetadata)
            };
            xAxisValueTextBlock.SetBinding(TextBlock.TextProperty, timingBinding);

            NameTextBlock.Text = name;
        }

        /// <summary>
        /// Event allowing notification of when new position data is available for the cursor.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs<Point>> PositionChanged;

        internal GraphCursorThumbMode Mode
        {
            get => _mode;
            set
            {
                // Returning on an unchanged mode skips resetting the arrow visibility.
                if (_mode == value)
                {
                    return;
                }
                _mode = value;
                switch (_mode)
                {
                    case GraphCursorThumbMode.OnScreen:
                        LeftArrow.Visibility = Visibility.Hidden;
                        RightArrow.Visibility = Visibility.Hidden;
                        break;
                    case GraphCursorThumbMode.OffScreenLeft:
                        LeftArrow.Visibility = Visibility.Visible;
                        RightArrow.Visibility = Visibility.Hidden;
                        break;
                    case GraphCursorThumbMode.OffScreenRight:
                        LeftArrow.Visibility = Visibility.Hidden;
                        RightArrow.Visibility = Visibility.Visible;
                        break;
                }
            }
        }

        /// <summary>
        /// Raises the PositionChanged event.
        /// </summary>
        /// <param name="point">Location of the cursor.</param>
        protected virtual void OnPositionChanged(Point point)
        {
            var handler = PositionChanged;
            // Old and new values are both the current point because no previous position is kept.
            handler?.Invoke(this, new ValueChangedEventArgs<Point>(point, point, PropertyChangeSource.Interactive));
        }

        private void ThumbMouseMove(object sender, MouseEventArgs e)
        {
            if (_dragging)
            {
                // Mouse capture taken in ThumbMouseDown keeps MouseMove arriving while the pointer
                // is outside the thumb, so the drag continues.
                var pos = _associatedGraph.GetPlotAreaPosition(e);
                _associatedCursor.SetScreenPosition(pos);
                OnPositionChanged(pos);
            }
        }

        private void ThumbMouseLeave(object sender, RoutedEventArgs e)
        {
            Mouse.Capture(null);
            if (_dragging)
            {
                // Reports the cursor's own screen position rather than the last mouse position,
                // once per drag.
                OnPositionChanged(_associatedCursor.GetScreenPosition());
            }
            _dragging = false;
        }

        private void ThumbMouseDown(object sender, MouseButtonEventArgs e)
        {
            _dragging = true;
            // Capture routes mouse input to the thumb until the button is released.
            Mouse.Capture(this);
        }
    }
}
