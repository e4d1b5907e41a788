using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    [Obsolete("2020-07-06: IPropertyNodeTypeHelperProvider is obsolete. Use IPropertyNodeTypeBehaviorProvider instead.")]
    public interface IPropertyNodeTypeHelperProvider
    {
#pragma warning disable 618
        IPropertyNodeTypeHelper GetTypeHelper(ValriTor type);
#pragma warning restore 618
    }
}
