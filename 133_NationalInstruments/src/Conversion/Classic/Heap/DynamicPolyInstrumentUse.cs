/*
 * Adds a DynamicLink, read from the DynamicLink heap tag, on top of PolyIUse; its post-traversal
 * step passes the context to NotImplemented and returns an already completed task.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.DynamicPolyInstrumentUse)]
    public class DynamicPolyInstrumentUse : PolyIUse
    {
        /// <summary>
        /// Gets or sets the DynamicLink
        /// </summary>
        [HeapTagName(HeapTagName.DynamicLink)]
        [TagDataType(TagDataType.ScopedObject)]
        public DynamicLink DynLink { get; set; }

        /// <summary>
        /// Not async: all of its work happens before the completed task is returned.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
