/*
 * Looks up the property node behavior that applies to a given data type.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public interface IPropertyNodeTypeBehaviorProvider
    {
        IPropertyNodeTypeBehavior GetTypeBehavior(ValriTor type);
    }
}
