using System;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Type of a cluster whose first element in an 'Any Scalar Data-Type'
    /// </summary>
    public abstract class WaveformType : MeasureDataType
    {
        /// <summary>
        /// Gets the data type of the waveform's Y values.
        /// </summary>
        public BaseType YDataType { get; private set; }

        /// <summary>
        /// Constructor that builds the waveform cluster around the given Y data type.
        /// </summary>
        protected WaveformType(BaseType waveformDataType)
        {
            // The original Y type is kept here as well, so callers need not dig it out of the
            // cluster.
            YDataType = waveformDataType;
            // The element order is fixed at timestamp, double, Y data, extended cluster, then
            // variant; code that indexes elements depends on this order.
            var dataCluster = new ClusterType();
            dataCluster.Elements.Add(new TimestampType());
            dataCluster.Elements.Add(new DoubleType());
            dataCluster.Elements.Add(waveformDataType);
            // The nested cluster holds a boolean, an int32 and a string, and is added as the
            // fourth element.
            var extendedClusterType = new ClusterType();
            extendedClusterType.Elements.Add(new BooleanType());
            extendedClusterType.Elements.Add(new Int32Type());
            extendedClusterType.Elements.Add(new StringType());
            dataCluster.Elements.Add(extendedClusterType);
            dataCluster.Elements.Add(new VariantType());
            // This replaces any element type set earlier, so the waveform always wraps this
            // five-element cluster.
            ElementType = dataCluster;
        }
    }
}
