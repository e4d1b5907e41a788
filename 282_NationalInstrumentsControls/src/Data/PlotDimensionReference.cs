using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Returns a reference to the plot data dimension that contains min/max data.
    /// </summary>
    public struct PlotDimensionReference : IEquatable<PlotDimensionReference>
    {
        /// <inheritdoc />
        public override string ToString()
        {
            return "{0}: PlotIndex={1}, Dimension={2}".FormatWithCurrentCulture(GetType().Name, PlotIndex, Dimension);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotDimensionReference" /> structure.
        /// </summary>
        /// <param name="plotIndex">The plot index.</param>
        /// <param name="dimension">The plot dimension index that contains min/max data.</param>
        public PlotDimensionReference(int plotIndex, int dimension)
        {
            // Both indexes are rejected when negative, so every constructed reference holds zero
            // or positive values; default(PlotDimensionReference) still yields zero for both.
            plotIndex.GuardParam(nameof(plotIndex)).IsInRange(plotIndex >= 0, "Plot index must be greater than or equal to zero.");
            dimension.GuardParam(nameof(dimension)).IsInRange(dimension >= 0, "Dimension must be greater than or equal to zero.");
            PlotIndex = plotIndex;
            Dimension = dimension;
        }

        /// <summary>
        /// Gets the index associated with the plot.
        /// </summary>
        public int PlotIndex { get; }

        /// <summary>
        /// Gets the plot dimension index that contains min/max data.
        /// </summary>
        public int Dimension { get; }

        /// <inheritdoc />
        public bool Equals(PlotDimensionReference other)
        {
            // Plain integer comparison; the comparer form mirrors Sample and gives the same result
            // as ==.
            return EqualityComparer<int>.Default.Equals(PlotIndex, other.PlotIndex) &&
                EqualityComparer<int>.Default.Equals(Dimension, other.Dimension);
        }

        /// <inheritdoc />
        public static bool operator ==(PlotDimensionReference left, PlotDimensionReference right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(PlotDimensionReference left, PlotDimensionReference right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is PlotDimensionReference && Equals((PlotDimensionReference)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            int hash = PlotIndex.SafeGetHashCode();
            // Same 33x shift-and-add mix as Sample, so (PlotIndex, Dimension) pairs like (1,0) and
            // (0,1) hash differently.
            hash = (hash << 5) + hash ^ Dimension.SafeGetHashCode();
            return hash;
        }
    }
}
