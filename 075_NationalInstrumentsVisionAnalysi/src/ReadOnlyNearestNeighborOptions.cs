using System;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents read-only options for a nearest neighbor classification session.
    /// </summary>
    public class ReadOnlyNearestNeighborOptions : IEquatable<ReadOnlyNearestNeighborOptions>
    {
        /// <summary>
        /// Defaults are MinimumMeanDistance, Sum and K = 3, set through the constructor chain
        /// below.
        /// </summary>
        NearestNeighborMethod _method;

        NearestNeighborMetric _metric;

        int _k;

        /// <summary>
        /// Null for detached instances. When it is set, every getter rereads the values from this
        /// session.
        /// </summary>
        ClassifierSession _owner;

        internal ReadOnlyNearestNeighborOptions() : this(NearestNeighborMethod.MinimumMeanDistance)
        {

        }

        internal ReadOnlyNearestNeighborOptions(NearestNeighborMethod method) : this(method, NearestNeighborMetric.Sum)
        {

        }

        internal ReadOnlyNearestNeighborOptions(NearestNeighborMethod method, NearestNeighborMetric metric) : this(method, metric, 3)
        {

        }

        internal ReadOnlyNearestNeighborOptions(NearestNeighborMethod method, NearestNeighborMetric metric, int k)
        {
            _method = method;
            _metric = metric;
            _k = k;
        }

        internal ReadOnlyNearestNeighborOptions(ClassifierSession owner) : this()
        {
            _owner = owner;
        }

        /// <summary>
        /// Internal usage only.
        /// </summary>
        internal void UpdateData()
        {
            // Without an owner, the stored fields are returned as they are, with no native call.
            if (_owner != null)
            {
                _owner.ThrowIfDisposed();
                CVI_NearestNeighborOptions cvi_NearestNeighborOptions = new CVI_NearestNeighborOptions();
                try
                {
                    Utilities.ThrowError(VisionDll.imaqGetNearestNeighborOptions(_owner._session, out cvi_NearestNeighborOptions));
                }
                catch (VisionException ex)
                {
                    // These two codes are tolerated rather than raised. Any other error is
                    // rethrown with its original stack.
                    if (ex.VisionErrorCode == ErrorCode.CVI_INVALID_OPTION || ex.VisionErrorCode == ErrorCode.CVI_INVALID_CLASSIFIER)
                    {
                        /* No action needed */
                    }
                    else
                    {
                        throw;
                    }
                }
                NearestNeighborOptions actual = cvi_NearestNeighborOptions.ConvertToExternal();
                _method = actual._method;
                _metric = actual._metric;
                _k = actual._k;
            }
        }

        /// <summary>
        /// Gets the nearest neighbor number for a session. This number is the number of nearest neighbors to find a match.
        /// </summary>
        /// <returns>The nearest neighbor number.</returns>
        public int K
        {
            get
            {
                // Refreshes on each read, so the value tracks the session rather than a snapshot.
                UpdateData();
                return _k;
            }
            // Setter limited to the assembly. On a session-bound instance, the next read
            // overwrites this value from the session.
            internal set
            {
                _k = value;
            }
        }

        /// <summary>
        /// Gets the metric for a session. This is the method in which distances and the best match are calculated.
        /// </summary>
        /// <returns>The <see cref="NationalInstruments.Vision.Analysis.NearestNeighborMetric"/>.</returns>
        public NearestNeighborMetric Metric
        {
            get
            {
                UpdateData();
                return _metric;
            }
            internal set
            {
                _metric = value;
            }
        }

        /// <summary>
        /// Gets the method for a session. This is the method in which distances and the best match are calculated.
        /// </summary>
        /// <returns>The <see cref="NationalInstruments.Vision.Analysis.NearestNeighborMethod"/>.</returns>
        public NearestNeighborMethod Method
        {
            get
            {
                UpdateData();
                return _method;
            }
            internal set
            {
                _method = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ReadOnlyNearestNeighborOptions other)
        {
            // Compares the stored fields directly without refreshing, so a session-bound instance
            // compares on its last-read values.
            return other != null && _method == other._method
                                 && _metric == other._metric
                                 && _k == other._k;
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
            // An exact type match is required, so through this overload a read-only instance never
            // equals a NearestNeighborOptions.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            ReadOnlyNearestNeighborOptions other = (ReadOnlyNearestNeighborOptions)obj;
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
            return _method.GetHashCode() ^ _metric.GetHashCode() ^ _k.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Uses the fields, not the properties, so it does not reach the session.
            return "ReadOnlyNearestNeighborOptions: Method=" + _method + ", Metric=" + _metric + ", K=" + _k;
        }
    }
}
