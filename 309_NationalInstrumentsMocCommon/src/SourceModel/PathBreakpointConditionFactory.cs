/*
 * Supplies breakpoint conditions for path wires by passing both creation and data-type checks to
 * PathBreakpointCondition.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Factory to create breakpoint conditions for path wires
    /// </summary>
    public class PathBreakpointConditionFactory : BreakpointConditionFactory
    {
        /// <inheritdoc />
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            // The new condition starts from its property defaults: CompareMode Equals and an empty
            // CompareString.
            return PathBreakpointCondition.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override bool SupportsDataType(ValriTor dataType)
        {
            // This uses the same check as the condition's own wire test, so both accept only path
            // types.
            return PathBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
