using System.Diagnostics.Contracts;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Call By Reference Nodes used in Mathscript
    /// </summary>
    [ClassID(ClassID.MathScriptCallByRefNode)]
    public class MathScriptCallByRefNode : CallByReference
    {
        /// <summary>
        /// Only reports the node as not implemented; no node is added to the converted diagram.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // We don't support matscript right now
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
