using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.PanelCommon.SourceModel;
namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides some extensions to std:boolean VI heap tags that are specific to conversion.
    /// </summary>
    public static class StdBooleanExtensions
    {
        /// <summary>
        /// Converts the <see cref="BooleanMechanicalAction"/> to its corresponding localized string.
        /// </summary>
        /// <param name="mechanicalAction">The button behavior.</param>
        /// <returns>String form of current action.</returns>
        public static string ToLocalizedString(this BooleanMechanicalAction mechanicalAction)
        {
            // Each named behaviour maps to its own resource string, so the text follows the user's
            // UI culture.
            switch (mechanicalAction)
            {
                case BooleanMechanicalAction.SwitchWhenPressed:
                    return ClassicNodeResources.SwitchWhenPressed;

                case BooleanMechanicalAction.SwitchWhenReleased:
                    return ClassicNodeResources.SwitchWhenReleased;

                case BooleanMechanicalAction.SwitchUntilReleased:
                    return ClassicNodeResources.SwitchUntilReleased;

                case BooleanMechanicalAction.LatchWhenPressed:
                    return ClassicNodeResources.LatchWhenPressed;

                case BooleanMechanicalAction.LatchWhenReleased:
                    return ClassicNodeResources.LatchWhenReleased;

                case BooleanMechanicalAction.LatchUntilReleased:
                    return ClassicNodeResources.LatchUntilReleased;

                // Any other value gives an empty string rather than throwing, so callers must
                // handle an empty result.
                default:
                    return string.Empty;
            }
        }
    }
}
