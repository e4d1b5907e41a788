using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Name instance data accessor
    /// </summary>
    public interface INameInstanceDataAccessor
    {
        /// <summary>
        /// Gets the instance data.
        /// </summary>
        /// <value>
        /// The instance data.
        /// </value>
        InstanceDataDictionary InstanceData { get; }

        /// <summary>
        /// Gets the transaction manager.
        /// </summary>
        /// <value>
        /// The transaction manager.
        /// </value>
        ITransactionManager TransactionManager { get; }

        /// <summary>
        /// Gets the provider.
        /// </summary>
        /// <value>
        /// The provider.
        /// </value>
        INameControlProvider Provider { get; }

        /// <summary>
        /// Adds  the instance data entry model.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void AddInstanceDataEntryModel(string key, object value);

        /// <summary>
        /// Removes the instance data entry model.
        /// </summary>
        /// <param name="key">The key.</param>
        void RemoveInstanceDataEntryModel(string key);
    }
}
