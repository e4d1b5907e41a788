using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Provides the data type of a class.
    /// </summary>
    public interface IClassTypeProvider
    {
        /// <summary>
        /// Gets the data type of the named class.
        /// </summary>
        ValriTor GetClassType(QualifiedName className);
    }
}
