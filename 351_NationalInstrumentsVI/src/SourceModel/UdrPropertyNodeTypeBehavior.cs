/*
 * Gives property nodes on UDR-typed values their terminal direction: the base helper keeps the UDR
 * type, and the preferred direction is always read-write plus reset.
 */
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    internal sealed class UdrPropertyNodeTypeBehavior : UdrPropertyNodeTypeHelper, IPropertyNodeTypeBehavior
    {
        internal UdrPropertyNodeTypeBehavior(NationalInstruments.DataTypes.ValriTor udrType) : base(udrType)
        {
        }

        public NationalInstruments.DataTypes.NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, NationalInstruments.DataTypes.ValriTor instanceDataType)
        {
            // The two flags are combined with bitwise OR, and neither the property item nor the
            // instance type is consulted.
            return NationalInstruments.DataTypes.NIFieldAccessPolicies.ReadWrite | NationalInstruments.DataTypes.NIFieldAccessPolicies.Reset;
        }
    }
}
