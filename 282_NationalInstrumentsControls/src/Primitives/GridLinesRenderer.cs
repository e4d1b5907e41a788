// Written new: declared nowhere in the tree; GridLines creates it for a scale's data mapper, the grid-lines manager
// gives it the scale's divisions and adds it to the graph's layers, and SmithGridLinesRenderer derives from it.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Draws the grid lines of a scale: a line across the plot area at each of the scale's divisions.
    /// </summary>
    /// <typeparam name="TData">The type of data the scale represents.</typeparam>
    public class GridLinesRenderer<TData> : DependencyObject, IRenderable
    {
        private NotifyingCollection<TData> _subdivisions;
        private NotifyingCollection<TData> _filterDivisions;
        private Orientation _axisOrientation;

        /// <summary>
        /// Initializes a new instance of <see cref="GridLinesRenderer{TData}"/>.
        /// </summary>
        /// <param name="options">The options the lines are drawn with.</param>
        /// <param name="dataMapper">The data mapper of the scale.</param>
        public GridLinesRenderer(RenderTargetOptions options, IDataMapper<TData> dataMapper)
        {
            Options = options;
            DataMapper = dataMapper;
        }

        /// <summary>Occurs when the grid lines need to be drawn again.</summary>
        public event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>Gets the options the lines are drawn with.</summary>
        public RenderTargetOptions Options { get; }

        /// <summary>Gets the data mapper of the scale.</summary>
        public IDataMapper<TData> DataMapper { get; }

        /// <summary>Gets the render modes this renderer draws in.</summary>
        public SupportedRenderModes SupportedRenderModes => SupportedRenderModes.Vector;

        /// <summary>Gets or sets whether a line is drawn at the minimum of the range.</summary>
        public bool DrawMinimumGridLine { get; set; }

        /// <summary>Gets or sets whether a line is drawn at the maximum of the range.</summary>
        public bool DrawMaximumGridLine { get; set; }

        /// <summary>Gets or sets the orientation of the scale the lines belong to.</summary>
        public Orientation AxisOrientation
        {
            get { return _axisOrientation; }
            set
            {
                _axisOrientation = value;
                OnInvalidated();
            }
        }

        /// <summary>Gets or sets the divisions to draw lines at.</summary>
        public NotifyingCollection<TData> Subdivisions
        {
            get { return _subdivisions; }
            set { Replace(ref _subdivisions, value); }
        }

        /// <summary>Gets or sets divisions that get no line (those another renderer draws).</summary>
        public NotifyingCollection<TData> FilterDivisions
        {
            get { return _filterDivisions; }
            set { Replace(ref _filterDivisions, value); }
        }

        /// <summary>
        /// Draws a line across the plot area at each division that the filter leaves, within the range.
        /// </summary>
        public virtual void Render(RenderArgs renderArgs)
        {
            var subdivisions = Subdivisions;
            if (subdivisions == null || DataMapper == null)
            {
                return;
            }

            var filter = FilterDivisions;
            var values = subdivisions
                .Where(d => filter == null || !filter.Contains(d))
                .Select(d => DataMapper.Map(d))
                .Where(IsDrawn)
                .ToArray();
            if (values.Length == 0)
            {
                return;
            }

            // A horizontal scale has vertical grid lines, and a vertical scale horizontal ones.
            var lineOrientation = AxisOrientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal;
            renderArgs.RenderTarget.DrawConstantLines(Options, lineOrientation, values.ToBuffer());
        }

        private bool IsDrawn(double relativeValue)
        {
            if (double.IsNaN(relativeValue) || relativeValue < 0.0 || relativeValue > 1.0)
            {
                return false;
            }

            if (relativeValue == 0.0)
            {
                return DrawMinimumGridLine;
            }

            return relativeValue != 1.0 || DrawMaximumGridLine;
        }

        private void Replace(ref NotifyingCollection<TData> field, NotifyingCollection<TData> value)
        {
            if (field != null)
            {
                ((System.Collections.Specialized.INotifyCollectionChanged)field).CollectionChanged -= OnDivisionsChanged;
            }

            field = value;
            if (field != null)
            {
                ((System.Collections.Specialized.INotifyCollectionChanged)field).CollectionChanged += OnDivisionsChanged;
            }

            OnInvalidated();
        }

        private void OnDivisionsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            OnInvalidated();
        }

        private void OnInvalidated()
        {
            OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>Raises <see cref="Invalidated"/> (derived renderers redraw when their own settings change).</summary>
        protected void OnInvalidated(RenderInvalidatedEventArgs e)
        {
            Invalidated?.Invoke(this, e);
        }
    }
}
