using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Mutation-only async data element with no I/O
    /// </summary>
    public class MutationOnlyAsyncDataElement : DataElement, IAsyncDataElement
    {
        /// <summary>
        /// Constructor for IDataElement.
        /// </summary>
        /// <param name="dataType">The type of data (as ValriTor).</param>
        /// <param name="name">The name of the element.</param>
        /// <param name="value">The actual data.</param>
        /// <param name="metadata">Metadata describing the element.</param>
        public MutationOnlyAsyncDataElement(ValriTor dataType, string name, object value, DataDepotMetadata metadata) : base(dataType, name, value, metadata)
        {
        }
        /// <summary>
        /// Resolves the actual value
        /// </summary>
        /// <returns>The value</returns>
        public Task ProduceValueAsync(ICompositionHost host) => AsyncHelpers.CompletedTask;

        /// <summary>
        /// Resolves the actual value synchronously
        /// </summary>
        public void ProduceValueSync()
        {
        }

        /// <inheritdoc />
        public ProduceValueState ValueState => ProduceValueState.ValueNotProduced;
    }
}
