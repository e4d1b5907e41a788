/*
 * Lets error breakpoint conditions be offered through the breakpoint condition factory: each
 * request creates a new ErrorBreakpointCondition, and whether a data type is supported is decided
 * by that class's own check.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents <see cref="ErrorBreakpointCondition"/> objects.
    /// </summary>
    public class ErrorBreakpointConditionFactory : BreakpointConditionFactory
    {
        /// <inheritdoc />
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            return ErrorBreakpointCondition.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override bool SupportsDataType(ValriTor dataType)
        {
            return ErrorBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
