// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// SMBrush.FromBrush (364) tells the gradient brushes from a solid one; the theme editor's colour edits go through it.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Media
{
    /// <summary>
    /// Gradient stops kept in the order they are added; foreach over the collection itself binds to
    /// the public struct enumerator, not to the interface ones below.
    /// </summary>
    public sealed class GradientStopCollection : IEnumerable<GradientStop>
    {
        private readonly List<GradientStop> _stops = new List<GradientStop>();

        public void Add(GradientStop stop) => _stops.Add(stop);

        public Enumerator GetEnumerator() => new Enumerator(_stops.GetEnumerator());

        IEnumerator<GradientStop> IEnumerable<GradientStop>.GetEnumerator() => _stops.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _stops.GetEnumerator();

        public struct Enumerator : IEnumerator<GradientStop>
        {
            /// <summary>
            /// Left non-readonly on purpose: the list's enumerator is a mutable struct, so a
            /// readonly field would make each MoveNext advance a copy and never move.
            /// </summary>
            private List<GradientStop>.Enumerator _inner;

            internal Enumerator(List<GradientStop>.Enumerator inner)
            {
                _inner = inner;
            }

            public GradientStop Current => _inner.Current;

            object IEnumerator.Current => Current;

            public bool MoveNext() => _inner.MoveNext();

            /// <summary>
            /// Reset is not supported; a fresh pass needs a new GetEnumerator call.
            /// </summary>
            public void Reset() => throw new NotSupportedException();

            public void Dispose() => _inner.Dispose();
        }
    }

    public abstract class GradientBrush : Brush
    {
        /// <summary>
        /// Starts empty, so stops can be added at once; the setter can replace the whole
        /// collection.
        /// </summary>
        public GradientStopCollection GradientStops { get; set; } = new GradientStopCollection();
    }

    public sealed class LinearGradientBrush : GradientBrush
    {
        public Point StartPoint { get; set; }

        public Point EndPoint { get; set; }
    }

    /// <summary>
    /// Only holds its geometry values; nothing reads them to draw.
    /// </summary>
    public sealed class RadialGradientBrush : GradientBrush
    {
        public Point Center { get; set; }

        public Point GradientOrigin { get; set; }

        public double RadiusX { get; set; }

        public double RadiusY { get; set; }
    }
}
