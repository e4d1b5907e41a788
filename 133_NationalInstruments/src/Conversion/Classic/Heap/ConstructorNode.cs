/*
 * Handles this invoke-derived node's post-traversal only by calling NotImplemented, then completes
 * synchronously.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ConstructorNode)]
    public class ConstructorNode : InvokeNode
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
