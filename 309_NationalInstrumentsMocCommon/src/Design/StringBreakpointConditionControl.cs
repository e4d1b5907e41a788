/*
 * Breakpoint condition control for string conditions; its static constructor points the default
 * style key at this type, so WPF uses the style defined for it.
 */
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class StringBreakpointConditionControl : BreakpointConditionControl
    {
        static StringBreakpointConditionControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StringBreakpointConditionControl), new FrameworkPropertyMetadata(typeof(StringBreakpointConditionControl)));
        }
    }
}
