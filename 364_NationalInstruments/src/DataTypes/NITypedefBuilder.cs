/*
 * Builds a typedef type: a name wrapped around an underlying type builder, optionally marked
 * encapsulated. It can start from a builder to wrap, from a factory alone with the underlying
 * builder assigned later through UnderlyingTypeBuilder, or from an existing typedef whose
 * underlying type is wrapped in an NIAttributedBuilder. CreateTypeInternal fills a new typedef
 * entry and hands it to the base.
 */
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
public class NITypedefBuilder : NIAttributedBaseBuilder
{
    private readonly bool _isEncapsulated;
    private ValriTorBuilder _underlyingTypeBuilder;

    internal NITypedefBuilder(ValriTorBuilder typeToWrapInTypedefBuilder, string typedefName, bool encapsulated)
    {
        Factory = typeToWrapInTypedefBuilder.Factory;
        TypedefName = typedefName;
        _underlyingTypeBuilder = typeToWrapInTypedefBuilder;
        _isEncapsulated = encapsulated;
    }

    /// <summary>
    /// The underlying type builder stays null until UnderlyingTypeBuilder is set.
    /// </summary>
    internal NITypedefBuilder(ValriTorFactory factory, string typedefName, bool encapsulated)
    {
        Factory = factory;
        TypedefName = typedefName;
        _isEncapsulated = encapsulated;
    }

    internal NITypedefBuilder(ValriTor sourceType) : base(sourceType)
    {
        Factory = sourceType.Factory;
        TypedefName = sourceType.GetTypedefName();
        _isEncapsulated = sourceType.IsEncapsulated();
        _underlyingTypeBuilder = new NIAttributedBuilder(sourceType.GetUnderlyingType());
    }

    public string TypedefName { get; set; }

    protected internal override ValriTor CreateTypeInternal()
    {
        var entry = Factory.NewTypedef();
        entry.TypedefName = TypedefName;
        // With no underlying builder, the typedef wraps Factory.Void.
        entry.UnderlyingType = UnderlyingTypeBuilder != null ? UnderlyingTypeBuilder.CreateTypeInternal() : Factory.Void;
        if (_isEncapsulated)
        {
            // Encapsulation is only ever switched on here; a builder created unencapsulated leaves
            // the entry as the factory made it.
            entry.SetEncapsulated();
        }
        return CreateTypeInternal(entry);
    }

    internal ValriTorBuilder UnderlyingTypeBuilder
    {
        get { return _underlyingTypeBuilder; }
        set { _underlyingTypeBuilder = value; }
    }

    public override void AcceptVisitor(INITypeBuilderVisitor visitor)
    {
        visitor.VisitTypedefBuilder(this);
    }
}
}
