using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents options for a nearest neighbor classification session.
    /// </summary>
    [Serializable]
    public sealed class NearestNeighborOptions : ReadOnlyNearestNeighborOptions, IEquatable<NearestNeighborOptions>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.NearestNeighborOptions"/> class.
        /// </summary>
        public NearestNeighborOptions() : this(NearestNeighborMethod.MinimumMeanDistance)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.NearestNeighborOptions"/> class.
        /// </summary>
        /// <param name="method">
        /// The method for a session. This is the method in which distances and the best match are calculated.
        /// </param>
        public NearestNeighborOptions(NearestNeighborMethod method) : this(method, NearestNeighborMetric.Sum)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.NearestNeighborOptions"/> class.
        /// </summary>
        /// <param name="method">
        /// The method for a session. This is the method in which distances and the best match are calculated.
        /// </param>
        /// <param name="metric">
        /// The metric for a session. This is the method in which distances and the best match are calculated.
        /// </param>
        public NearestNeighborOptions(NearestNeighborMethod method, NearestNeighborMetric metric) : this(method, metric, 3)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.NearestNeighborOptions"/> class.
        /// </summary>
        /// <param name="method">
        /// The method for a session. This is the method in which distances and the best match are calculated.
        /// </param>
        /// <param name="metric">
        /// The metric for a session. This is the method in which distances and the best match are calculated.
        /// </param>
        /// <param name="k">
        /// The nearest neighbor number for a session. This number is the number of nearest neighbors to find a match.
        /// </param>
        public NearestNeighborOptions(NearestNeighborMethod method, NearestNeighborMetric metric, int k) : base(method, metric, k)
        {

        }

        /// <summary>
        /// Gets or sets the method for a session. This is the method in which distances and the best match are calculated.
        /// </summary>
        /// <returns>The <see cref="NearestNeighborMethod"/>.</returns>
        public new NearestNeighborMethod Method
        {
            // These new properties hide the base ones to add public setters. Code holding a
            // ReadOnlyNearestNeighborOptions reference still sees get-only properties.
            get
            {
                return base.Method;
            }
            set
            {
                // Writes the shared base field, so the value is visible through both the hidden
                // and the hiding property.
                base.Method = value;
            }
        }

        /// <summary>
        /// Gets or sets the metric for a session. This is the method in which distances and the best match are calculated.
        /// </summary>
        /// <returns>The <see cref="NearestNeighborMetric"/>.</returns>
        public new NearestNeighborMetric Metric
        {
            get
            {
                return base.Metric;
            }
            set
            {
                base.Metric = value;
            }
        }

        /// <summary>
        /// Gets or sets the nearest neighbor number for a session. This number is the number of nearest neighbors to find a match.
        /// </summary>
        /// <returns>The nearest neighbor number.</returns>
        public new int K
        {
            get
            {
                // Instances built by the public constructors have no owner, so this returns the
                // stored value without a session call.
                return base.K;
            }
            set
            {
                // No range check is made; any integer is stored.
                base.K = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(NearestNeighborOptions other)
        {
            // base.Equals binds to the field-by-field overload that takes
            // ReadOnlyNearestNeighborOptions, so method, metric and K must all match.
            return other != null && base.Equals(other);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required, so this never equals a plain
            // ReadOnlyNearestNeighborOptions, even with the same values.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            NearestNeighborOptions other = (NearestNeighborOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the same fields the base equality compares, so equal instances always hash
            // the same.
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Reads through the properties; with no owner, this makes no native call.
            return "NearestNeighborOptions: Method=" + Method + ", Metric=" + Metric + ", K=" + K;
        }
    }
}
