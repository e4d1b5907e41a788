using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Defines properties for hosting a plot and tying to UI bindings.
    /// </summary>
    [StableApi]
    public class GraphPlotBinder : INotifyPropertyChanged
    {
        private readonly Controls.Plot _plot;
        private readonly InterpolatingMultiPlotCursor _cursor1;
        private readonly InterpolatingMultiPlotCursor _cursor2;
        private Binding _cursor1Binding;
        private Binding _cursor2Binding;
        private IMeasurementValueFormatter _customYValueFormatter;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphPlotBinder"/> class.
        /// </summary>
        /// <param name="plot">Graph Plot.</param>
        /// <param name="staticCursors">Optional enumeration of <see cref="InterpolatingMultiPlotCursor"/> bound within the graph.</param>
        public GraphPlotBinder(Controls.Plot plot, IEnumerable<InterpolatingMultiPlotCursor> staticCursors)
        {
            _plot = plot;
            // Cursor readouts are wired only when exactly two cursors are given. Otherwise both
            // cursors and both bindings stay null.
            if (staticCursors != null) // If there are two static cursors, we will pass them in.
            {
                var cursors = staticCursors.ToList();
                if (cursors.Count == 2)
                {
                    _cursor1 = cursors.ElementAt(0);
                    _cursor2 = cursors.ElementAt(1);
                }
            }
            RefreshCursorBindings();
        }

        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="name">Property name.</param>
        protected virtual void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Graph Palette

        /// <summary>
        /// Eagerly refreshes cursor bindings used by the legend.
        /// </summary>
        public void RefreshCursorBindings()
        {
            if (_cursor1 != null)
            {
                // A new Binding is built on every refresh, so the reference check in
                // Cursor1Binding always raises a change. The legend then rebinds with the current
                // formatter.
                Cursor1Binding = new Binding(nameof(InterpolatingMultiPlotCursor.Values))
                {
                    Source = _cursor1,
                    Mode = BindingMode.OneWay,
                    // The converter doesn't use the cursor value but we need to pass it this so that it's aware
                    // of Values getting updated.
                    Converter = new MultiPlotCursorYValueConverter(_plot, CustomYValueFormatter)
                };
            }
            if (_cursor2 != null)
            {
                Cursor2Binding = new Binding(nameof(InterpolatingMultiPlotCursor.Values))
                {
                    Source = _cursor2,
                    Mode = BindingMode.OneWay,
                    // The converter doesn't use the cursor value but we need to pass it this so that it's aware
                    // of Values getting updated.
                    Converter = new MultiPlotCursorYValueConverter(_plot, CustomYValueFormatter)
                };
            }
        }

        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        public string Label
        {
            get
            {
                return _plot.Label.ToString();
            }

            set
            {
                // Compares by text, so assigning the label it already shows raises no change.
                if (_plot.Label.ToString() == value)
                {
                    return;
                }

                _plot.Label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        public SolidColorBrush Color
        {
            get
            {
                // A hidden plot reports a transparent colour. This is why the IsVisible setter
                // also raises a Color change.
                if (!IsVisible)
                {
                    return new SolidColorBrush(Colors.Transparent);
                }
                return (SolidColorBrush)GraphViewerUtility.GetLineRendererOrClone(_plot, false).Stroke;
            }

            set
            {
                // The renderer may be frozen and so shared. Take a clone to modify, then assign it
                // back so the plot uses the change.
                var linePlotRenderer = GraphViewerUtility.GetLineRendererOrClone(_plot, true);
                var currentStroke = linePlotRenderer.Stroke as SolidColorBrush;
                // value must not be null. Colours are compared rather than brush instances, so a
                // new brush of the same colour raises nothing.
                if (currentStroke != null && currentStroke.Color == value.Color)
                {
                        return;
                }
                linePlotRenderer.Stroke = value;
                _plot.Renderer = linePlotRenderer;
                OnPropertyChanged(nameof(Color));
            }
        }

        /// <summary>
        /// Gets or sets the plot thickness.
        /// </summary>
        public double Thickness
        {
            get
            {
                return GraphViewerUtility.GetLineRendererOrClone(_plot, false).StrokeThickness;
            }

            set
            {
                var linePlotRenderer = GraphViewerUtility.GetLineRendererOrClone(_plot, true);
                // Only values that are practically equal to the current thickness are skipped.
                if (Math.Abs(linePlotRenderer.StrokeThickness - value) < double.Epsilon)
                {
                    return;
                }

                linePlotRenderer.StrokeThickness = value;
                _plot.Renderer = linePlotRenderer;
                OnPropertyChanged(nameof(Thickness));
            }
        }

        /// <summary>
        /// Gets or sets whether the plot is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _plot.Visibility == Visibility.Visible;
            }

            set
            {
                // False collapses the plot. Only Visible reads back as true, so a plot Hidden
                // elsewhere reads as not visible.
                var newVisibility = value ? Visibility.Visible : Visibility.Collapsed;

                if (_plot.Visibility == newVisibility)
                {
                    return;
                }

                _plot.Visibility = newVisibility;
                // Color's getter depends on visibility, so bound colour swatches must refresh too.
                OnPropertyChanged(nameof(Color));
                OnPropertyChanged(nameof(IsVisible));
            }
        }
        #endregion

        #region Cursor Measures
        /// <summary>
        /// Gets the binding for the first cursor.
        /// </summary>
        public Binding Cursor1Binding
        {
            get { return _cursor1Binding; }
            private set
            {
                // Reference comparison; RefreshCursorBindings always supplies a new instance.
                if (_cursor1Binding == value)
                {
                    return;
                }
                _cursor1Binding = value;
                OnPropertyChanged(nameof(Cursor1Binding));
            }
        }

        /// <summary>
        /// Gets the binding for the second cursor.
        /// </summary>
        public Binding Cursor2Binding
        {
            get { return _cursor2Binding; }
            private set
            {
                if (_cursor2Binding == value)
                {
                    return;
                }
                _cursor2Binding = value;
                OnPropertyChanged(nameof(Cursor2Binding));
            }
        }

        /// <summary>
        /// Gets or sets a custom Y value formatter. If you set this, you must call <see cref="RefreshCursorBindings"/> for it to take effect.
        /// </summary>
        public IMeasurementValueFormatter CustomYValueFormatter
        {
            get { return _customYValueFormatter; }
            set
            {
                // Cursor bindings are rebuilt so their converters pick up the new formatter.
                if (_customYValueFormatter == value)
                {
                    return;
                }
                _customYValueFormatter = value;
                OnPropertyChanged(nameof(CustomYValueFormatter));
                RefreshCursorBindings();
                RefreshCursorBindings();
            }
        }

        /// <summary>
        /// Sets the depth (Z-index) of a plot.
        /// </summary>
        /// <param name="newZ">The new depth (z-index) of the plot.</param>
        public void SetPlotZIndex(int newZ)
        {
            // Raises no property change.
            _plot.ZIndex = newZ;
        }
        #endregion
    }
}
