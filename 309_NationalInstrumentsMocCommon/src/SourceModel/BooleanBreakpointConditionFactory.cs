/*
 * Supplies boolean conditions for breakpoints. The base CreateBreakpointCondition calls the core
 * method only if the breakpoint sits on a wire whose data type passes SupportsDataType, which uses
 * BooleanBreakpointCondition's boolean check.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Factory for creating Boolean Breakpoints
    /// </summary>
    /// <seealso cref="BreakpointConditionFactory" />
    public class BooleanBreakpointConditionFactory : BreakpointConditionFactory
    {
        /// <inheritdoc />
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            // The new condition starts with PauseIfTrue set to true.
            return BooleanBreakpointCondition.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override bool SupportsDataType(ValriTor dataType)
        {
            return BooleanBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
