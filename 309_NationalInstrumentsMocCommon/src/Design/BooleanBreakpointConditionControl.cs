using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the control for selecting the values of a boolean breakpoint condition.
    /// </summary>
    internal sealed class BooleanBreakpointConditionControl : BreakpointConditionControl
    {
        static BooleanBreakpointConditionControl()
        {
            // Points the default style key at this type so WPF applies the template made for
            // boolean conditions.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BooleanBreakpointConditionControl), new FrameworkPropertyMetadata(typeof(BooleanBreakpointConditionControl)));
        }

        public BooleanBreakpointConditionControl()
        {
        }
    }
}
