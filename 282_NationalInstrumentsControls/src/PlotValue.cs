using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

// ReSharper disable once CheckNamespace

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Associates data in Cartesian coordinates with its basis.
    /// </summary>
    public class PlotValue : IEquatable<PlotValue>
    {
        #region Members

        /// <summary>
        /// Caches the hash after the first computation. Later changes to the items of Value are not
        /// reflected in it.
        /// </summary>
        private int? _hashCode;

        #endregion

        /// <summary>
        /// Gets the graph that contains the plot from which this value came.
        /// </summary>
        public IQueryableGraph Graph
        {
            // Resolved on every access from the observer's current graph parent, not captured at
            // construction.
            get { return Proxy.UnwrapTo<IQueryableGraph>(PlotObserver.GraphParent); }
        }

        /// <summary>
        /// Determines the relative position where this plot value will be rendered.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "By design")]
        public Point GetRelativePosition()
        {
            // Uses the graph's data-to-relative mapping for this plot, so the result follows the
            // plot's current scales.
            return Graph.DataToRelative(PlotObserver, Value);
        }

        #region Constructors

        /// <summary>
        /// Constructs a new PlotValue.
        /// </summary>
        /// <param name="plotObserver">The plot that contains this value.</param>
        /// <param name="value">The value.</param>
        /// <param name="valueIndex">Index of the (x,y) pair for XY values.  Zero for Y-only values.</param>
        public PlotValue(IPlotObserver plotObserver, IList value, int valueIndex)
            : this(plotObserver, value, valueIndex, 1)
        {
        }

        /// <summary>
        /// Constructs a new PlotValue.
        /// </summary>
        /// <param name="plotObserver">The plot that contains this value.</param>
        /// <param name="value">The value.</param>
        /// <param name="valueIndex">Index of the (x,y) pair for XY values.  Zero for Y-only values.</param>
        /// <param name="confidence">A measure of the degree to which this value is representative
        /// of the data that it is drawn from.</param>
        public PlotValue(IPlotObserver plotObserver, IList value, int valueIndex, double confidence)
        {
            // The observer must be valid and its graph parent must unwrap to IQueryableGraph.
            // Graph and GetRelativePosition depend on this.
            DalneLix.NotNull(DalneLix.GuardParam(plotObserver, "plotObserver"))
                .Satisfies(plotObserver.IsValid, "Plot observer must be valid.")
                .Satisfies(Proxy.Unwrap<IGraph>(plotObserver.GraphParent) is IQueryableGraph, "Plot observer must have an IQueryableGraph parent.");
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));
            // A negative index is rejected; zero is the value used for Y-only data.
            DalneLix.IsInRange(DalneLix.GuardParam(valueIndex, "valueIndex"), valueIndex >= 0, "Value must be non-negative.");
            // Confidence outside VisibleRelativeRange is rejected. The message states this range
            // as zero to one, inclusive.
            DalneLix.IsInRange(DalneLix.GuardParam(confidence, "confidence"), MathUtility.VisibleRelativeRange.Contains(confidence), "Value must be between zero and one, inclusive.");
            
            PlotObserver = plotObserver;
            Value = value;
            ValueIndex = valueIndex;
            Confidence = confidence;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the data.
        /// </summary>
        public IList Value { get; }

        /// <summary>
        /// Gets the index of the (x,y) pair in <see cref="Value"/> for XY plots.
        /// </summary>
        /// <value>Zero for Y-only values.</value>
        public int ValueIndex { get; }

        /// <summary>
        /// Gets the confidence that this value is representative of the data that it's drawn from.  This value
        /// is between zero and one, inclusive.
        /// </summary>
        public double Confidence { get; }

        /// <summary>
        /// Gets the plot from which this value came.
        /// </summary>
        public IPlotObserver PlotObserver { get; }

        #endregion

        #region IEquatable<PlotValue> implementation

        /// <summary>
        /// Values are compared element by element, so two PlotValues with distinct but equal lists
        /// are equal.
        /// </summary>
        private bool EqualsCore(PlotValue other)
        {
            // The cheaper scalar fields are compared before the list, so most unequal pairs exit
            // early.
            return ValueIndex == other.ValueIndex &&
                   Confidence.Equals(other.Confidence) &&
                   PlotObserver.Equals(other.PlotObserver) &&
                   Value.ListEqual(other.Value);
        }

        /// <summary>
        /// Combines the same fields that EqualsCore compares, so equal instances get equal hashes.
        /// </summary>
        private int GetHashCodeCore()
        {
            if (!_hashCode.HasValue)
            {
                var values = MathUtility.CombineHashCodes(
                    Confidence.GetHashCode(),
                    MathUtility.CombineHashCodes(
                        ValueIndex.GetHashCode(),
                        PlotObserver.GetHashCode()));
                foreach (var val in Value)
                {
                    // Each element's hash is folded in in order, so the same items in a different
                    // order usually hash differently. A null element throws here.
                    values = MathUtility.CombineHashCodes(values, val.GetHashCode());
                }

                _hashCode = values;
            }

            return _hashCode.Value;
        }

        #endregion

        /// <summary>
        /// Gets a copy of the <see cref="Value"/> as an <see cref="object"/> array.
        /// </summary>
        internal object[] CopyValueToArray()
        {
            // Copies into a new array, so callers can modify the result without touching Value.
            var array = new object[Value.Count];
            Value.CopyTo(array, 0);
            return array;
        }

        #region Implementation of IEquatable<PlotValue>

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(PlotValue other)
        {
            // A null argument returns false; the fields of the other instance are never read in
            // that case.
            return (other != null) && EqualsCore(other);
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The plot value object to compare to this instance.</param>
        /// <returns>Returns <c>true</c> if <paramref name="obj"/> is a <see cref="PlotValue"/> that is equal to this one.</returns>
        public sealed override bool Equals(object obj)
        {
            // Sealed together with GetHashCode so that subclasses cannot make equality and hashing
            // disagree.
            return Equals(obj as PlotValue);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCodeCore();
        }

        #endregion
    }
}
