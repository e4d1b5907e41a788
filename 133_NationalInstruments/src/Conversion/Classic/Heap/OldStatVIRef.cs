using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// OldStateVIRef - This load up the vi ref from storage
    /// </summary>
    [ClassID(ClassID.OldStatVIRef)]
    public class OldStatVIRef : InstrumentUse
    {
        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // The stored reference is read but not carried into the new model, so the caller is
            // only told that it was skipped.
            NotImplemented(context);

            // Completes synchronously so traversal carries on past this object.
            return AsyncHelpers.CompletedTask;
        }
    }
}
