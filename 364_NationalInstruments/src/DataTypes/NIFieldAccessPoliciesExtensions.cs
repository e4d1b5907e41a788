namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Functions unique to the NIFieldAccessPolicies enum that are not implemented on all enum instances.
    /// Meant to be accessed by extension methods for consistency with other NI-DataTypes apis.
    /// </summary>
    public static class NIFieldAccessPoliciesExtensions
    {
        /// <summary>
        /// Determines if the access policies include read.
        /// </summary>
        /// <param name="niFieldAccessPolicies">The NIFieldAccessPolicies to check.</param>
        /// <returns>True if the access policies include NIFieldAccessPolicies.Read, false otherwise.</returns>
        public static bool HasRead(this NIFieldAccessPolicies niFieldAccessPolicies)
        {
            // A masked test like this is true whenever the Read bits are present, whatever other
            // flags are also set.
            return (niFieldAccessPolicies & NIFieldAccessPolicies.Read) == NIFieldAccessPolicies.Read;
        }

        /// <summary>
        /// Determines if the access policies includes write.
        /// </summary>
        /// <param name="niFieldAccessPolicies">The NIFieldAccessPolicies to check.</param>
        /// <returns>True if the access policies include NIFieldAccessPolicies.Write, false otherwise.</returns>
        public static bool HasWrite(this NIFieldAccessPolicies niFieldAccessPolicies)
        {
            // Like HasRead, other flags set alongside Write do not affect the result.
            return (niFieldAccessPolicies & NIFieldAccessPolicies.Write) == NIFieldAccessPolicies.Write;
        }

        /// <summary>
        /// Determines if the access policies include reset.
        /// </summary>
        /// <param name="niFieldAccessPolicies">The NIFieldAccessPolicies to check.</param>
        /// <returns>True if the access policies include NIFieldAccessPolicies.Reset, false otherwise.</returns>
        public static bool HasReset(this NIFieldAccessPolicies niFieldAccessPolicies)
        {
            // If Reset were a combination of several bits, every one of those bits would have to
            // be set for this to be true.
            return (niFieldAccessPolicies & NIFieldAccessPolicies.Reset) == NIFieldAccessPolicies.Reset;
        }
    }
}
