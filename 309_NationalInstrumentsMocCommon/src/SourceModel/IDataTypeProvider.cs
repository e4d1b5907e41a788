using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): the service that the data item panel models give (QueryService) to say which
    // data type a model on them stands for.

    /// <summary>
    /// Gives the data type a model stands for.
    /// </summary>
    public interface IDataTypeProvider
    {
        /// <summary>Gets the data type <paramref name="model"/> stands for, or the unknown type.</summary>
        /// <param name="model">The model.</param>
        /// <returns>The data type.</returns>
        ValriTor GetDataType(UIModel model);
    }
}
