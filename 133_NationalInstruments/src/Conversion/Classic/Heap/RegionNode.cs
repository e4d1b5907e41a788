/*
 * Holds a region structure read from the heap, with its SC flag and tunnel order list. Its
 * conversion ends at post-traversal, where the node is passed to NotImplemented.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="RegionNode"]/*' />
    [ClassID(ClassID.RegionNode)]
    public class RegionNode : Structure
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="ScFlag"]/*' />
        [HeapTagName(HeapTagName.SCFlag)]
        [TagDataType(TagDataType.Int32)]
        public int ScFlag { get; set; }

        /// <include file='../../doc/doc.xml' path='doc/member[@name="TunOrdList"]/*' />
        [HeapTagName(HeapTagName.TunOrdList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> TunOrdList { get; } = new List<BasicObject>();

        /// <summary>
        /// No model element is created here. The context goes to NotImplemented, and an already
        /// completed task is returned, so nothing is awaited.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }
    }
}
