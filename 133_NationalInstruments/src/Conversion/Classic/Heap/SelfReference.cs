/*
 * Heap class for the 'Self' reference node, whose post-traversal step only calls NotImplemented
 * with the context and returns an already completed task.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Reference of 'Self' shown in VI Properties Dialog
    /// </summary>
    [ClassID(ClassID.SelfReference)]
    public class SelfReference : Node
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
