/*
 * Heap node for the classic feedback dropper; its post-traversal step does nothing but call
 * NotImplemented with the conversion context.
 */
#region Using Directives

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using System.Threading.Tasks;

#endregion

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Dummy class representing the FeedbackPrim Dropper
    /// </summary>
    [ClassID(ClassID.DropFeedback)]
    public class FeedbackPrimDropper : Node
    {
        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // No new-model node is created for this object here.
            NotImplemented(context);
            // Completes synchronously because nothing is awaited.
            return AsyncHelpers.CompletedTask;
        }
    }
}
