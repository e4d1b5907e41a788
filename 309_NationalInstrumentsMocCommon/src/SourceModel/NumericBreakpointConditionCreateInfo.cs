/*
 * Carries the wire data type that a new numeric breakpoint condition reads when initialized
 * outside parsing.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    internal sealed class NumericBreakpointConditionCreateInfo
    {
        public NumericBreakpointConditionCreateInfo(ValriTor wireType)
        {
            WireType = wireType;
        }

        public ValriTor WireType { get; }
    }
}
