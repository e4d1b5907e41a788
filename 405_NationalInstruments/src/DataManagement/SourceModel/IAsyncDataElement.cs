using System.Threading.Tasks;
using NationalInstruments.Composition;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Represents a data item whose value is not yet known and must be asynchronously
    /// produced.
    /// </summary>
    public interface IAsyncDataElement : IDataElement, IDataElementInfo
    {
        /// <summary>
        /// Returns a task that will produce the new value of the element.
        /// </summary>
        /// <param name="host">Composition host.</param>
        /// <returns>The task that will produce the new value of the element.</returns>
        Task ProduceValueAsync(ICompositionHost host);

        /// <summary>
        /// Synchronous verison of the ProduceValueAsync method.
        /// </summary>
        [System.Obsolete("Use ProduceValueAsync and Value instead.")]
        void ProduceValueSync();

        /// <summary>
        /// The state of the deferred value.
        /// </summary>
        ProduceValueState ValueState { get; }
    }
}
