using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the options of Content.TransferProperties: why the transfer is made, and
    // the replacement's options, whose services the models read (309's IONameConstant asks for
    // LiteralReplacementOptions).

    /// <summary>
    /// The options of a transfer of properties from one content to another.
    /// </summary>
    public class PropertyTransferOptions : IQueryService
    {
        /// <summary>Creates the options.</summary>
        /// <param name="reason">Why the transfer is made.</param>
        /// <param name="replacementOptions">The options of the replacement that makes it, or null.</param>
        public PropertyTransferOptions(PropertyTransferReason reason, ContentReplacementOptions replacementOptions = null)
        {
            Reason = reason;
            ReplacementOptions = replacementOptions;
        }

        /// <summary>Gets why the transfer is made.</summary>
        public PropertyTransferReason Reason { get; }

        /// <summary>Gets the options of the replacement that makes the transfer, or null.</summary>
        public ContentReplacementOptions ReplacementOptions { get; }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>()
            where T : class
        {
            return ReplacementOptions?.QueryService<T>() ?? new QueryResult<T>(Enumerable.Empty<object>());
        }
    }
}
