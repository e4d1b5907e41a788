using System;

using NationalInstruments.Restricted.Comparison.CompareEngine;

namespace NationalInstruments.Restricted.Comparison.Matching
{
    /// <summary>
    /// Defines a problem status for BFS.
    /// </summary>
    public class WeightStatus : IStatus
    {
        /// <summary>
        /// Gets or sets the length
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// Gets or sets the weight.
        /// </summary>
        public int Weight { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightStatus"/> class.
        /// </summary>
        /// <param name="length">The length of the path.</param>
        /// <param name="weight">The weight of the path.</param>
        public WeightStatus(int length, int weight)
        {
            Length = length;
            Weight = weight;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeightStatus"/> class.
        /// This instance defaults to 0 for both the length and the weight.
        /// </summary>
        public WeightStatus() : this(0, 0)
        {
        }

        /// <inheritdoc/>
        public bool GreaterThan(IStatus rightStatus)
        {
            WeightStatus rs = rightStatus as WeightStatus;
            // Length is compared first and Weight only breaks ties, so (2,9) is not greater than
            // (3,1). A null or non-WeightStatus argument gives false.
            return (rs != null && (Length > rs.Length || (Length == rs.Length && Weight > rs.Weight)));
        }

        /// <inheritdoc/>
        public bool Equal(IStatus rightStatus)
        {
            WeightStatus rs = rightStatus as WeightStatus;
            return (rs != null && (Length == rs.Length && Weight == rs.Weight));
        }

        /// <inheritdoc/>
        public IStatus NextStatus(IStatus rightStatus)
        {
            WeightStatus rs = rightStatus as WeightStatus;
            int l = 0;
            int w = 0;
            if (null != rs)
            {
                // Length comes from the argument plus one, not from this status, while the weights
                // add. For this weight 4 and argument (2,3) the result is (3,7). A null or
                // non-WeightStatus argument gives (0,0).
                l = rs.Length + 1;
                w = Weight + rs.Weight;
            }

            return new WeightStatus(l, w);
        }
    }
}
