using System.Threading.Tasks;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// A data item with its value: what the data pane captures, the data tools read and the data viewers show.
    /// </summary>
    public interface IDataElement : IDataElementInfo
    {
        /// <summary>
        /// Gets the value of the data item.
        /// </summary>
        object Value { get; }

        /// <summary>
        /// Gets the value of the data item without blocking the caller.
        /// </summary>
        /// <returns>A task that completes with the value.</returns>
        Task<object> GetValueAsync();

        /// <summary>
        /// Gets whether <see cref="Value"/> holds a usable value.
        /// </summary>
        bool IsValidValue { get; }
    }
}
