using System.Collections.Generic;

// Written new (declared in no part; 309's function definition signature caches take it in HandleModelEdit): what the
// edits of one transaction of a cached function changed.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What the edits of one transaction of a cached function changed: whether the signature changed, and the
    /// exported properties of the cache whose observers are to be told.
    /// </summary>
    public sealed class ModelEditsContext
    {
        private readonly List<string> _exportedPropertyChanges = new List<string>();

        /// <summary>
        /// Initializes the context of the edits of a transaction.
        /// </summary>
        /// <param name="transactionArgs">The transaction, or null.</param>
        public ModelEditsContext(TransactionEventArgs transactionArgs)
        {
            TransactionArgs = transactionArgs;
        }

        /// <summary>Gets the transaction whose edits are handled, or null.</summary>
        public TransactionEventArgs TransactionArgs { get; }

        /// <summary>Gets or sets whether an edit changed the signature of the function.</summary>
        public bool IsSignatureChanged { get; set; }

        /// <summary>Gets the names of the exported properties the edits changed, each once, in the order noted.</summary>
        public IReadOnlyList<string> ExportedPropertyChanges => _exportedPropertyChanges;

        /// <summary>
        /// Notes that the edits changed an exported property of the cache.
        /// </summary>
        /// <param name="propertyName">The property's name.</param>
        public void AddExportedPropertyChange(string propertyName)
        {
            if (!_exportedPropertyChanges.Contains(propertyName))
            {
                _exportedPropertyChanges.Add(propertyName);
            }
        }
    }
}
