/*
 * Builds a union type whose fields are all read-write and public. Each field is defined from
 * either a ready type, which gets wrapped in an NIAttributedBuilder, or a type builder.
 */
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
public class NIUnionBuilder : NIFieldContainerBuilder
{
    /// <summary>
    /// Created on the first CreateTypeInternal call and reused after that, so repeated calls hand
    /// the same entry to the base.
    /// </summary>
    private TypeTableEntry _unionTypeTableEntry;

    internal NIUnionBuilder(ValriTorFactory factory, string name) : base(name)
    {
        Factory = factory;
    }
    internal NIUnionBuilder(ValriTor sourceUnion) : base(sourceUnion)
    {
    }

    public NIFieldBuilder DefineField(ValriTor type, string name)
    {
        var typeBuilder = new NIAttributedBuilder(type);
        // Union fields take no access choice: each is read-write, public, and passes false for the
        // last flag.
        return DefineFieldInternal(typeBuilder, name, NIFieldAccessPolicies.ReadWrite, NIAccessScope.@Public, false);
    }

    public NIFieldBuilder DefineField(ValriTorBuilder typeBuilder, string name)
    {
        return DefineFieldInternal(typeBuilder, name, NIFieldAccessPolicies.ReadWrite, NIAccessScope.@Public, false);
    }

    protected internal override ValriTor CreateTypeInternal()
    {
        if (_unionTypeTableEntry == null)
        {
            _unionTypeTableEntry = Factory.NewUnion();
        }
        return CreateTypeInternal(_unionTypeTableEntry);
    }

    public override void AcceptVisitor(INITypeBuilderVisitor visitor)
    {
        visitor.VisitUnionBuilder(this);
    }
}
}
