using System;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a ThumbnailGraphAdapter for the <see cref="Graph" /> control.
    /// </summary>
    public class ThumbnailCartesianGraphAdapter : ThumbnailGraphAdapter
    {
        /// <summary>
        /// Identifies the Graph dependency property.
        /// </summary>
        public new static readonly DependencyProperty GraphProperty = DependencyProperty.Register("Graph", typeof(Graph),
            typeof(ThumbnailCartesianGraphAdapter), new PropertyMetadata(null, GraphChangedShim));

        /// <summary>
        /// Initializes a new instance of <see cref="ThumbnailCartesianGraphAdapter" />.
        /// </summary>
        public ThumbnailCartesianGraphAdapter()
        {
        }

        /// <summary>
        /// Gets or sets the new Graph value.
        /// </summary>
        public new Graph Graph
        {
            get
            {
                // The cast cannot fail for a non-null value because the property is registered
                // with type Graph, so WPF rejects other types on SetValue.
                return (Graph)GetValue(GraphProperty);
            }
            set
            {
                // Going through SetValue rather than a field is what triggers GraphChangedShim and
                // the base OnGraphChanged notification.
                SetValue(GraphProperty, value);
            }
        }

        /// <summary>
        /// Throws InvalidCastException if new value is not of type Graph.
        /// </summary>
        private static void GraphChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as ThumbnailCartesianGraphAdapter).OnGraphChanged((Graph)e.OldValue, (Graph)e.NewValue);
        }

        /// <summary>
        /// Creates a new instance of the freezable.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning calls this to get an empty instance of the same type before
            // copying property values. Returning a base adapter here would make clones lose the
            // Cartesian Graph property.
            return new ThumbnailCartesianGraphAdapter();
        }
    }
}
