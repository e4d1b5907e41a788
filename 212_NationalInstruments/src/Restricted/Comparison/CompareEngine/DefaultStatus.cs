namespace NationalInstruments.Restricted.Comparison.CompareEngine
{
    /// <summary>
    /// the default status is used to compute the longest sequence of equal elements pair.
    /// </summary>
    internal class DefaultStatus : IStatus
    {
        /// <summary>
        /// initialize a new instance of the <see cref="DefaultStatus"/> class.
        /// </summary>
        /// <param name="length">the default length status.</param>
        public DefaultStatus(int length)
        {
            this.Length = length;
        }

        /// <summary>
        /// initialize a new instance of the <see cref="DefaultStatus"/> class.
        /// default the length is 0.
        /// </summary>
        public DefaultStatus()
            : this(0)
        {
        }

        /// <summary>
        /// Gets or sets the length of sequence.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// determine if this instance is greater than rightStatus object.
        /// </summary>
        /// <param name="rightStatus">the right status object.</param>
        /// <returns>a result indicates whether this instance is greater than rightStatus object.</returns>
        public bool GreaterThan(IStatus rightStatus)
        {
            // Comparing with any other IStatus type always gives false, both here and in Equal.
            DefaultStatus right = rightStatus as DefaultStatus;
            if (right != null)
            {
                return this.Length > right.Length;
            }

            return false;
        }

        /// <summary>
        /// determine if this instance is equal to rightStatus object.
        /// </summary>
        /// <param name="rightStatus">the right status object.</param>
        /// <returns>a result indicates whether this instance is equal to rightStatus object.</returns>
        public bool Equal(IStatus rightStatus)
        {
            DefaultStatus right = rightStatus as DefaultStatus;
            if (right != null)
            {
                return this.Length == right.Length;
            }

            return false;
        }

        /// <summary>
        /// determine the next status is SequenceLengthStatus based rightStatus object.
        /// </summary>
        /// <param name="rightStatus">the right status object.</param>
        /// <returns>the next status.</returns>
        public IStatus NextStatus(IStatus rightStatus)
        {
            // Only the argument's length counts: a length of 4 gives 5, and an argument that is
            // not a DefaultStatus gives 0.
            DefaultStatus left = rightStatus as DefaultStatus;
            int length = 0;
            if (left != null)
            {
                length = left.Length + 1;
            }

            return new DefaultStatus(length);
        }
    }
}
