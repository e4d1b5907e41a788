/*
 * Gives the path breakpoint condition control its own default style key, so WPF looks up a theme
 * style keyed by this type instead of the base control's style.
 */
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains the contents of the PathBreakpointCondition
    /// </summary>
    internal sealed class PathBreakpointConditionControl : BreakpointConditionControl
    {
        static PathBreakpointConditionControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(PathBreakpointConditionControl), new FrameworkPropertyMetadata(typeof(PathBreakpointConditionControl)));
        }
    }
}
