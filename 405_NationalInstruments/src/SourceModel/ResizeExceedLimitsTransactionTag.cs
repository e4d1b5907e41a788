using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): 341's view rule records on a transaction how far a resize went past the smallest
    // size its elements allow.

    /// <summary>
    /// Marks a transaction in which a resize went past the limits of the elements' sizes: where the resize started and the
    /// smallest position its far edge may take.
    /// </summary>
    public sealed class ResizeExceedLimitsTransactionTag : BasicTag
    {
        /// <summary>Initializes a new tag.</summary>
        /// <param name="position">Where the resize started.</param>
        public ResizeExceedLimitsTransactionTag(SMPoint position)
            : base(nameof(ResizeExceedLimitsTransactionTag))
        {
            Position = position;
            MinPosition = position;
        }

        /// <summary>Gets where the resize started.</summary>
        public SMPoint Position { get; }

        /// <summary>Gets or sets the smallest position the resized edge may take.</summary>
        public SMPoint MinPosition { get; set; }

        /// <summary>Gets the tag of a transaction, or null when it has none.</summary>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The tag.</returns>
        public static ResizeExceedLimitsTransactionTag GetTag(ITagCollectionOwner transaction)
        {
            return transaction?.GetTag<ResizeExceedLimitsTransactionTag>().FirstOrDefault();
        }
    }
}
