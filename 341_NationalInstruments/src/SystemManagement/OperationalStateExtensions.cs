using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Extensions for <see cref="OperationalState"/>.
    /// </summary>
    [StableApi]
    public static class OperationalStateExtensions
    {
        /// <summary>
        /// Bits 8 to 15 hold warnings and bits 16 to 23 hold errors; the low byte is in neither
        /// mask, so it never counts as a warning or an error.
        /// </summary>
        private const OperationalState WarningMask = (OperationalState)0xFF00;
        private const OperationalState ErrorMask = (OperationalState)0xFF0000;

        /// <summary>
        /// Performs a bitwise mask operation to see if all bits in the mask certain bits are present in the current enum value.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>If the mask bit is present.</returns>
        public static bool HasError(this OperationalState state)
        {
            return state.HasState(ErrorMask);
        }

        /// <summary>
        /// Performs a bitwise mask operation to see if all bits in the mask certain bits are present in the current enum value.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>If the mask bit is present.</returns>
        public static bool HasWarning(this OperationalState state)
        {
            return state.HasState(WarningMask);
        }

        internal static bool HasState(this OperationalState state, OperationalState stateToCheck)
        {
            // This is true when any bit of the mask is set, not only when all of them are. For
            // example, a state of 0x0100 has a warning.
            return (state & stateToCheck) != 0;
        }

        /// <summary>
        /// Checks if the current state has no errors nor warnings.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>True if the current state is normal, otherwise false.</returns>
        public static bool IsNormal(this OperationalState state)
        {
            // A state with only low-byte bits set still counts as normal.
            return !state.HasError() && !state.HasWarning();
        }
    }
}
