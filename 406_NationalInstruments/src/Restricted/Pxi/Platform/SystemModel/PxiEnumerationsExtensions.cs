using NationalInstruments.Pxi.Platform.Resources;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Contains extension methods for PXI platform services enumeration types.
    /// </summary>
    public static class PxiEnumerationsExtensions
    {
        /// <summary>
        /// Converts the <see cref="CpuOperationalState"/> to a localized string.
        /// </summary>
        /// <param name="state">
        /// The state.
        /// </param>
        /// <returns>
        /// A localized string representing the state.
        /// </returns>
        public static string ToLocalizedString(this CpuOperationalState state)
        {
            // States without a localized text fall back to the enum name, so new members still
            // display.
            switch (state)
            {
                case CpuOperationalState.Unknown:
                    return LocalizedStrings.CpuOperationalStateUnknown;
                case CpuOperationalState.Normal:
                    return LocalizedStrings.CpuOperationalStateNormal;
                case CpuOperationalState.Degraded:
                    return LocalizedStrings.CpuOperationalStateDegraded;
                default:
                    return state.ToString();
            }
        }

        /// <summary>
        /// Converts the manager selection type to a display string.
        /// </summary>
        /// <param name="type">The manager selection type.</param>
        /// <returns>The display string.</returns>
        public static string ToLocalizedString(this ManagerSelectionMode type)
        {
            // Values that are not mapped show the raw enum name rather than failing.
            switch (type)
            {
                case ManagerSelectionMode.Automatic:
                    return LocalizedStrings.Automatic;
                case ManagerSelectionMode.UserSpecified:
                    return LocalizedStrings.UserSelected;
                default:
                    return type.ToString();
            }
        }

        /// <summary>
        /// Converts the LED blink state type to a display string.
        /// </summary>
        /// <param name="type">The LED blink state type.</param>
        /// <returns>The display string.</returns>
        public static string ToLocalizedString(this LedBlinkState type)
        {
            // Each pattern name reads as a three-phase sequence, so every member maps to its own
            // resource. Any new member falls back to the enum name until a resource is added.
            switch (type)
            {
                case LedBlinkState.ChassisControlled:
                    return LocalizedStrings.ChassisControlled;
                case LedBlinkState.OneBlink:
                    return LocalizedStrings.OneBlink;
                case LedBlinkState.BlinkBlinkBlink:
                    return LocalizedStrings.BlinkBlinkBlink;
                case LedBlinkState.BlinkBlinkSteady:
                    return LocalizedStrings.BlinkBlinkSteady;
                case LedBlinkState.BlinkSteadyBlink:
                    return LocalizedStrings.BlinkSteadyBlink;
                case LedBlinkState.BlinkSteadySteady:
                    return LocalizedStrings.BlinkSteadySteady;
                case LedBlinkState.SteadyBlinkBlink:
                    return LocalizedStrings.SteadyBlinkBlink;
                case LedBlinkState.SteadyBlinkSteady:
                    return LocalizedStrings.SteadyBlinkSteady;
                case LedBlinkState.SteadySteadyBlink:
                    return LocalizedStrings.SteadySteadyBlink;
                default:
                    return type.ToString();
            }
        }
    }
}
