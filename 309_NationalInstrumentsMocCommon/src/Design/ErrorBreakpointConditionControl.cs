/*
 * WPF control that shows an error breakpoint condition.
 */
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class ErrorBreakpointConditionControl : BreakpointConditionControl
    {
        static ErrorBreakpointConditionControl()
        {
            // The new metadata makes WPF look up a style keyed by this type, not the base
            // control's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ErrorBreakpointConditionControl), new FrameworkPropertyMetadata(typeof(ErrorBreakpointConditionControl)));
        }
    }
}
