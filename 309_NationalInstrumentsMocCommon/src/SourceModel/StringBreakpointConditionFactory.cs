/*
 * Adapts StringBreakpointCondition to the factory base, forwarding creation and the data-type
 * check so both accept the same string types.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Produces <see cref="StringBreakpointCondition"/>s.
    /// </summary>
    public class StringBreakpointConditionFactory : BreakpointConditionFactory
    {
        /// <inheritdoc />
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            // ForNew builds a fresh element whose constructor applies the symbol defaults: empty
            // compare string, Equals mode, case-insensitive.
            return StringBreakpointCondition.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override bool SupportsDataType(ValriTor dataType)
        {
            return StringBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
