using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writes a transaction, or one of its items, as text for diagnostics.
    /// </summary>
    public sealed class TransactionFormatter
    {
        private readonly string _text;

        /// <summary>
        /// Initializes a formatter of a transaction item.
        /// </summary>
        /// <param name="transactionItem">The item.</param>
        public TransactionFormatter(TransactionItem transactionItem)
        {
            _text = Format(transactionItem);
        }

        /// <summary>
        /// Initializes a formatter of a transaction: its description and its items.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        internal TransactionFormatter(Transaction transaction)
        {
            var builder = new StringBuilder();
            builder.Append("Transaction \"").Append(transaction.Description).AppendLine("\"");
            foreach (var item in transaction.Transactions)
            {
                builder.Append("  ").AppendLine(Format(item));
            }
            _text = builder.ToString();
        }

        /// <inheritdoc />
        public override string ToString() => _text;

        private static string Format(TransactionItem item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            var content = item.TargetElement as Content;
            return string.Format(CultureInfo.InvariantCulture, "{0} [{1}]", item, item.State) + (content != null ? " Id = " + content.Identifier.IdToString() : string.Empty);
        }
    }
}
