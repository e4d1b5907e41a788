/*
 * Adds to the obsolete type helper a choice of preferred terminal access direction for each
 * property item and instance type.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
#pragma warning disable 618
    public interface IPropertyNodeTypeBehavior : IPropertyNodeTypeHelper
#pragma warning restore 618
    {
        NIFieldAccessPolicies GetPreferredTerminalDirection(PropertyItem propertyItem, ValriTor instanceDataType);
    }
}
