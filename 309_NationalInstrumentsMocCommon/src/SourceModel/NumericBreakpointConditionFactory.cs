using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    public class NumericBreakpointConditionFactory : BreakpointConditionFactory
    {
        protected override BreakpointCondition CreateBreakpointConditionCore(Breakpoint breakpoint)
        {
            // The cast throws if the breakpoint's element is not a Wire.
            var wire = (Wire)breakpoint.Element;
            // The create info is given as a service of the element create info before Create, because Initialize reads
            // it whenever it is not parsing.
            var elementCreateInfo = new ElementCreateInfo(breakpoint.Host, false, new NumericBreakpointConditionCreateInfo(wire.DataType));
            return NumericBreakpointCondition.Create(elementCreateInfo);
        }

        protected override bool SupportsDataType(ValriTor dataType)
        {
            return NumericBreakpointCondition.SupportsDataType(dataType);
        }
    }
}
