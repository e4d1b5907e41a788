/*
 * A WPF control for reference breakpoint conditions that adds nothing to its base except choosing
 * its own default style.
 */
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Visual control for editing reference breakpoint conditions.
    /// </summary>
    internal sealed class ReferenceBreakpointConditionControl : BreakpointConditionControl
    {
        static ReferenceBreakpointConditionControl()
        {
            // Keying the default style to this type makes WPF use the theme style for this control
            // rather than the base control's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ReferenceBreakpointConditionControl), new FrameworkPropertyMetadata(typeof(ReferenceBreakpointConditionControl)));
        }

        /// <summary>
        /// ReferenceBreakpointConditionControl constructor
        /// </summary>
        public ReferenceBreakpointConditionControl()
            : base()
        {
        }
    }
}
