using System.Collections.ObjectModel;

// Written new: the log tree that ConfigurableTransactionLogger fills (no part held these types); the transaction
// logger panel shows it.
namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// One logged message.
    /// </summary>
    public class TransactionLog
    {
        /// <summary>
        /// Creates a log entry holding <paramref name="message"/>.
        /// </summary>
        public TransactionLog(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; }
    }

    /// <summary>
    /// A node of the log tree: a message, and the messages logged inside it.
    /// </summary>
    public class TransactionLogViewModel
    {
        /// <summary>
        /// Creates a node for <paramref name="log"/>; a null log makes the message-less root.
        /// </summary>
        public TransactionLogViewModel(TransactionLog log)
        {
            Message = log?.Message;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Gets or sets the node this one is logged inside.
        /// </summary>
        public TransactionLogViewModel Parent { get; set; }

        /// <summary>
        /// Gets the nodes logged inside this one.
        /// </summary>
        public ObservableCollection<TransactionLogViewModel> Children { get; } = new ObservableCollection<TransactionLogViewModel>();
    }

    /// <summary>
    /// The log tree, whose root's children are the top-level messages.
    /// </summary>
    public class TransactionTreeViewModel
    {
        /// <summary>
        /// Gets the root of the tree.
        /// </summary>
        public TransactionLogViewModel RootTransactionLogViewModel { get; } = new TransactionLogViewModel(null);
    }
}
