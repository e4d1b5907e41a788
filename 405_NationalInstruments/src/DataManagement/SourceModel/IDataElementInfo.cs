using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Describes a data item (its name and type) without its value; its metadata (source, timing, control, ...)
    /// is asked for through <see cref="IQueryService.QueryService{T}"/>.
    /// </summary>
    public interface IDataElementInfo : IQueryService
    {
        /// <summary>
        /// Gets the name of the data item.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the data type of the data item.
        /// </summary>
        ValriTor DataType { get; }
    }
}
