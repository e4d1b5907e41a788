namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helpers for <see cref="RuntimeBehaviorFlags"/>.
    /// </summary>
    public static class RuntimeBehaviorFlagsHelper
    {
        /// <summary>
        /// Checks if the given flags are functional or not.
        /// </summary>
        /// <returns>True if the <paramref name="behavior"/> is <see cref="RuntimeBehaviorFlags.Default"/> (Functional), False otherwise.</returns>
        public static bool IsFunctional(this RuntimeBehaviorFlags behavior)
        {
            // Only the exact default value counts as functional; any extra flag makes the behavior
            // non-functional.
            return behavior == RuntimeBehaviorFlags.Default;
        }
    }
}
