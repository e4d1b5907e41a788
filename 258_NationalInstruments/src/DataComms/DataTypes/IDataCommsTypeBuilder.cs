using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataComms.DataTypes
{
    /// <summary>
    /// Fluent builder: each Add or Set call returns a builder so calls can chain, and CreateType
    /// produces the resulting ValriTor.
    /// </summary>
    public interface IDataCommsTypeBuilder
    {
        IDataCommsTypeBuilder AddConstraint(ValriTor constraint);
        IDataCommsTypeBuilder AddDeterministicAccess();
        IDataCommsTypeBuilder AddTimestamps();
        IDataCommsTypeBuilder AddScope(PluginScope scope);
        IDataCommsTypeBuilder AddReadAccess();
        IDataCommsTypeBuilder AddWriteAccess();
        IDataCommsTypeBuilder AddConstraintsFromExistingType(ValriTor type);
        IDataCommsTypeBuilder SetUdrClass(string value);
        IDataCommsTypeBuilder SetRootConstraint(ValriTor root);
        IDataCommsTypeBuilder SetGenericParameter(ValriTor genericParameter);
        ValriTor CreateType();
    }
}
