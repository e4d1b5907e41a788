namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// <see cref="Domain" /> representing a linear domain.
    /// </summary>
    internal class LinearDomain : Domain
    {
        /// <summary>
        /// Constructs a <see cref="LinearDomain" /> object bounded by
        /// the start and end points.
        /// </summary>
        /// <param name="start">Start bound of the domain.</param>
        /// <param name="end">End bound of the domain.</param>
        public LinearDomain(double start, double end)
            : base(start, end)
        {
        }

        /// <summary>
        /// Gets the scaled value, which for a linear domain is identical
        /// to the value passed in.
        /// </summary>
        /// <param name="value">Value being scaled.</param>
        /// <returns>The value unchanged.</returns>
        public override double GetScaledValue(double value)
        {
            // Scaling is the identity, so converting to and from this domain never changes a
            // value, and GetScaledValue and GetUnscaledValue are exact inverses.
            return value;
        }

        /// <summary>
        /// Gets the unscaled value, which for a linear domain is identical
        /// to the value passed in.
        /// </summary>
        /// <param name="value">Value being scaled.</param>
        /// <returns>The value unchanged.</returns>
        public override double GetUnscaledValue(double value)
        {
            return value;
        }
    }
}
