/*
 * Defines two heap object types read from classic files: a structure node holding four
 * nested-object references, and its tunnel. The node's post-traversal step creates no target node.
 * It passes the context to NotImplemented and returns an already completed task, so a caller
 * awaiting it continues synchronously. SimTunnel adds only an Indexing flag to Tunnel and is
 * registered under two class IDs, so both kinds of tunnel load into this one type.
 */
using System.Windows;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using SMColor = NationalInstruments.Core.SMColor;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SimulationNode)]
    public class SimNode : Structure
    {
        /// <summary>
        /// The four properties are tagged ScopedObject yet typed only as BasicObject, so their
        /// concrete kinds are not fixed here.
        /// </summary>
        [HeapTagName(HeapTagName.Simparam)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Simparam { get; set; }
        
        [HeapTagName(HeapTagName.SimConfigNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject ConfigNode { get; set; }
        
        [HeapTagName(HeapTagName.SimOutputNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject OutputNode { get; set; }
        
        [HeapTagName(HeapTagName.SimparamOut)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject SimparamOut { get; set; }

        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);

            return AsyncHelpers.CompletedTask;
        }
    }

    [ClassID(ClassID.SimulationTunnel)]
    [ClassID(ClassID.SdfTunnel)]
    public class SimTunnel : Tunnel
    {
        [HeapTagName(HeapTagName.Indexing)]
        [TagDataType(TagDataType.FirstType)]
        public bool Indexing { get; set; }
    }
}
