/*
 * Builds a variable-size array type. It keeps no bounds, so the entry for each rank and the top
 * entry are each a fresh variable-array entry from the factory.
 */
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
public sealed class NIVariableArrayBuilder : NIArrayBuilder
{
    internal NIVariableArrayBuilder(ValriTorFactory factory)
    {
        Factory = factory;
    }
    internal NIVariableArrayBuilder(ValriTorBuilder elementTypeBuilder, int arrayRank)
        : base(elementTypeBuilder, arrayRank) 
    {
    }
    internal NIVariableArrayBuilder(ValriTor sourceArray)
        : base(sourceArray)
    {
    }

    internal override TypeTableEntry CreateArrayEntry(int rank)
    {
        return Factory.NewVariableArray();
    }
    protected internal override ValriTor CreateTypeInternal()
    {
        return CreateTypeInternal(Factory.NewVariableArray());
    }
    public override void AcceptVisitor(INITypeBuilderVisitor visitor)
    {
        visitor.VisitVariableArrayBuilder(this);
    }
}
}
