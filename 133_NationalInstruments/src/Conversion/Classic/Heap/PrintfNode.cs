/*
 * Converts a classic format node into a NextGen growable format node. The group-locked flag
 * chooses Format Into File when it is set and Format Into String otherwise. The growable terminals
 * are converted onto that node before the node is added to the diagram.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    //Shared subclass for Format Into String (all) and Format into File (CLF only) 
    [ClassID(ClassID.Printf)]
    public class PrintfNode : StringFormat
    {
        /// <summary>
        /// Filled from the heap's permanent-controller list; it starts empty, so it is never null.
        /// </summary>
        [HeapTagName(HeapTagName.PermanentControllers)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<BlockDiagramController> PermDCOList { get; } = new List<BlockDiagramController>();

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            SourceModel.VerticalGrowNode vi;
            if ((Flags & BasicObjectFlag.GrpLockedMask) != 0)
                vi = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.FormatIntoFile>();
            else
                vi = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.FormatIntoString>();

            context.ConvertGrowableNode(this, vi);
            context.AddNode(this, vi);
            return AsyncHelpers.CompletedTask;
        }
    }

}
