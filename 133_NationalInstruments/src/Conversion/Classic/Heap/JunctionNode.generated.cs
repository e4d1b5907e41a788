/*
 * Heap class for the LabVIEW junction node, bound by class ID; its post-traversal step just calls
 * NotImplemented with the context and returns an already completed task.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW JunctionNode
    /// </summary>
    [ClassIDAttribute(ClassID.JunctionNode)]
    public class JunctionNode : RegionNode
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
