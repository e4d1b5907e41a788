namespace NationalInstruments.DataManagement.Design
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Core;
    using NationalInstruments.DataInfrastructure.Primitives;

    /// <summary>
    /// Helper methods for retrieving time domain data from an axis.
    /// </summary>
    [StableApi]
    public static class GraphAxisHelper
    {
        /// <summary>
        /// Try to get the <see cref="PrecisionDateTime"/> from the specific axis object.
        /// </summary>
        /// <param name="axis">Axis to get PrecisionDateTime object from.</param>
        /// <returns>The PrecisionDateTime or null if not successful.</returns>
        public static PrecisionDateTime? GetPrecisionOffsetFromAxis(this Axis<double> axis)
        {
            // Returns null when the axis source start is not a PrecisionDateTime.
            return ((ISourceDataProvider)axis).TryGetSourceDataStart() as PrecisionDateTime?;
        }

        /// <summary>
        /// Get the data range from the graph.
        /// </summary>
        /// <param name="graph">Graph to get data from.</param>
        /// <returns>The data range.</returns>
        [ExcludeFromCodeCoverage]
        internal static Range<double> GetDataRange(this Graph graph)
        {
            // Only the first axis is used and it must be an Axis of double; a plain double offset
            // is supported besides a timestamp.
            var axisStart = GetOffsetFromAxis((Axis<double>)graph.Axes[0]);

            return GetDataRange(graph, axisStart);
        }

        /// <summary>
        /// Get the <see cref="PrecisionDateTime"/> data range from the graph.
        /// </summary>
        /// <param name="graph">Graph to get data from.</param>
        /// <returns>The <see cref="PrecisionDateTime"/> data range.</returns>
        [ExcludeFromCodeCoverage]
        internal static Range<PrecisionDateTime>? GetPrecisionDataRange(this Graph graph)
        {
            var offsetFromAxis = GetPrecisionOffsetFromAxis((Axis<double>)graph.Axes[0]);
            if (offsetFromAxis.HasValue)
            {
                return GetPrecisionDataRange(graph, offsetFromAxis.Value);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Get the data range from the axis.
        /// </summary>
        /// <param name="graph">Graph to get data from.</param>
        /// <param name="axisStart">Start of the graph Axis</param>
        /// <returns>Range of double to represent the graph axis range.</returns>
        [ExcludeFromCodeCoverage]
        public static Range<double> GetDataRange(Graph graph, PrecisionDateTime axisStart)
        {
            PrecisionTimeDescriptor timeDescriptor = default;

            timeDescriptor.TryConvert(axisStart, out double newAxisStart);

            return GetDataRange(graph, newAxisStart);
        }

        [ExcludeFromCodeCoverage]
        private static double GetOffsetFromAxis(Axis<double> axis)
        {
            // An axis without a usable start is treated as offset zero.
            double offset = 0;
            var axisStart = ((ISourceDataProvider)axis).TryGetSourceDataStart();

            if (axisStart is PrecisionDateTime precisionDateTime)
            {
                PrecisionTimeDescriptor timeDescriptor = default;

                timeDescriptor.TryConvert(precisionDateTime, out offset);
            }
            else if (axisStart is double doubleOffset)
            {
                offset = doubleOffset;
            }

            return offset;
        }

        [ExcludeFromCodeCoverage]
        private static Range<double> GetDataRange(Graph graph, double offset)
        {
            var axis = (Axis<double>)graph.Axes[0];
            // The axis range is relative; adding the offset gives absolute values, e.g. offset 100
            // with axis 2 to 5 gives 102 to 105.
            var minimum = offset + axis.Range.Minimum;
            var maximum = offset + axis.Range.Maximum;

            var dataRange = Range.Create(minimum, maximum);

            return dataRange;
        }

        [ExcludeFromCodeCoverage]
        private static Range<PrecisionDateTime> GetPrecisionDataRange(Graph graph, PrecisionDateTime offset)
        {
            var axis = (Axis<double>)graph.Axes[0];

            // Same shift as the double form, kept in precision time by adding the axis bounds as
            // seconds.
            var minimum = offset.AddSeconds(axis.Range.Minimum);
            var maximum = offset.AddSeconds(axis.Range.Maximum);

            var dataRange = Range.Create(minimum, maximum);

            return dataRange;
        }
    }
}
