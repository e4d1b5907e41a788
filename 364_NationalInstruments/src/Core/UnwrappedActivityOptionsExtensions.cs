namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for UnwrappedActivityOptions
    /// </summary>
    public static class UnwrappedActivityOptionsExtensions
    {
        /// <summary>
        /// Checks if the set of options has a certain flag set.
        /// </summary>
        /// <param name="options">The set of options.</param>
        /// <param name="toCheck">Flag to check.</param>
        /// <returns>Whether the flag is set.</returns>
        public static bool HasOption(this UnwrappedActivityOptions options, UnwrappedActivityOptions toCheck)
        {
            // All bits of toCheck must be set; a toCheck of zero always gives true.
            return (options & toCheck) == toCheck;
        }
    }
}
