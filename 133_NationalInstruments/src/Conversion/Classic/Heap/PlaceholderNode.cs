using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Place holder for a node support for a DLL that can't be found
    /// </summary>
    [ClassID(ClassID.PlaceholderNode)]
    public class PlaceholderNode : Node
    {
        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // A node whose library is missing is reported as unsupported rather than converted.
            NotImplemented(context);

            // Completes synchronously so traversal carries on past this node.
            return AsyncHelpers.CompletedTask;
        }
    }
}
