using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The data for a sampling probe to plot time and digital state.
    /// </summary>
    public struct SamplingProbePlotData
    {
        /// <summary>
        /// Chaining to this() initializes the auto-properties before they are assigned, which a
        /// struct constructor requires.
        /// </summary>
        public SamplingProbePlotData(DigitalSample sample, double time) : this()
        {
            Sample = sample;
            Time = time;
        }

        /// <summary>
        /// The sampled value of the probe.
        /// </summary>
        public DigitalSample Sample { get; private set; }

        /// <summary>
        /// When the sample was taken in seconds.
        /// </summary>
        public double Time { get; private set; }

        public static bool operator !=(SamplingProbePlotData left, SamplingProbePlotData right)
        {
            return !left.Equals(right);
        }

        public static bool operator ==(SamplingProbePlotData left, SamplingProbePlotData right)
        {
            return left.Equals(right);
        }

        public bool Equals(SamplingProbePlotData other)
        {
            // Time uses double.Equals, so two NaN times compare equal, unlike with ==.
            return Time.Equals(other.Time) && Sample.Equals(other.Sample);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Boxed values of other types, including null, are never equal.
            return obj is SamplingProbePlotData && Equals((SamplingProbePlotData)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by the prime 397 before the XOR keeps swapped or matching component
                // hashes from cancelling; unchecked lets the product wrap on overflow.
                return (Sample.GetHashCode() * 397) ^ Time.GetHashCode();
            }
        }
    }
}
