/*
 * Maps each of the six Boolean mechanical actions to its localized display name from the classic
 * conversion resources. It is an extension method on the enum, so callers write
 * action.ToLocalizedString().
 */
using System;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    public static class StdBoolExtensions
    {
        public static string ToLocalizedString(this BooleanMechanicalAction mechanicalAction)
        {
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
                // Any value outside the six handled actions, such as an integer cast to the enum,
                // yields an empty string instead of an exception, so callers get no error for an
                // unrecognized action.
                default:
                    return String.Empty;
            }
        }
    }
}
