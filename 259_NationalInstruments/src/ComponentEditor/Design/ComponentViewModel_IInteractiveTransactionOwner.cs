/*
 * Lets the component view model take part in interactive transactions. It does nothing when a
 * transaction completes and returns Transfer whenever a new one starts.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class ComponentViewModel : IInteractiveTransactionOwner
    {     
        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            return TransactionTransferPolicy.Transfer;
        }
    }
}
