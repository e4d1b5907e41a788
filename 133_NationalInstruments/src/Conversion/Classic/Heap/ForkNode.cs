/*
 * Heap node for a classic fork node region; its conversion consists only of a NotImplemented call
 * during post-traversal.
 */
#region Using Directives

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using System.Threading.Tasks;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Class representing a ForkNode structure.
    /// </summary>
    [ClassID(ClassID.ForkNode)]
    public class ForkNode : RegionNode
    {
        /// <inheritdoc/>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Called with the context; no new-model node is created here.
            NotImplemented(context);

            // Completes synchronously because nothing is awaited.
            return AsyncHelpers.CompletedTask;
        }
    }
}
