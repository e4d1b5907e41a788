using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the base class for a control for selecting the values of all types of breakpoint
    /// condition.
    /// </summary>
    internal class BreakpointConditionControl : Control
    {
        /// <summary>
        /// Base control; each condition type subclasses it and gives it its own style.
        /// </summary>
        public BreakpointConditionControl()
        {
        }
    }
}
