namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Represents a constructor of a data type. Written new: declared in no part; it adds nothing to
    /// <see cref="IMethodBase"/>, which BuiltinConstructorInfo implements, and is what
    /// IDataType.GetConstructors returns.
    /// </summary>
    public interface IConstructorInfo : IMethodBase
    {
    }
}
