/*
 * Keeps data accessors in step with model edits during a transaction batch. A "Bounds" property
 * change on a DataAccessor recomputes its terminal geometry, and any transaction whose target is a
 * DataItem refreshes that item's accessors whose content storage is unloaded. Execute walks the
 * list once in order and sends property items to HandleProperty.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// The batch rule for Data Accessors.
    /// </summary>
    public class DataAccessorBatchRule : ModelBatchRule
    {
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // One item can take both paths: a property change on a DataItem goes to HandleProperty
            // and then also refreshes that item's accessors.
            foreach (TransactionItem transaction in transactions)
            {
                var propertyTransaction = transaction as PropertyTransactionItem;
                if (propertyTransaction != null)
                {
                    HandleProperty(propertyTransaction, context);
                }
                // Update DataAccessors when DataItem changes.
                if (transaction.TargetElement is DataItem)
                {
                    var dataItem = transaction.TargetElement as DataItem;
                    foreach (var da in dataItem.DataAccessors)
                    {
                        // Only accessors in the ContentStorageUnloaded state are refreshed;
                        // accessors in any other state are left as they are.
                        if (da.State == ContentState.ContentStorageUnloaded)
                        {
                            da.UpdateFromDataItem();
                        }
                    }
                }
            }
            // Success is returned whatever happened above, and the value returned by
            // HandleProperty is discarded.
            return TransactionResultStatus.Success;
        }

        /// <summary>
        /// Handle the transactions on the individual properties.
        /// </summary>
        /// <param name="transaction">The transaction associated with the property.</param>
        /// <param name="context">Information about the context of the transaction.</param>
        /// <returns>Whether we are successful with executing the batch rule transactions.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleProperty(PropertyTransactionItem transaction, TransactionContext context)
        {
            // The property name must match "Bounds" exactly, case included; any other property, or
            // a target that is not a DataAccessor, leaves the model unchanged.
            if (transaction.PropertyName == "Bounds" && transaction.TargetElement is DataAccessor)
            {
                DataAccessor dataAccessor = transaction.TargetElement as DataAccessor;
                dataAccessor.UpdateTerminalGeometry();
            }

            return TransactionResultStatus.Success;
        }
    }
}
