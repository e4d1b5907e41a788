using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Base for nodes and other primitives which appear on the BlockDiagram.
    /// Corresponds to the type heapNode
    /// </summary>
    [ClassID(ClassID.Node)]
    public abstract class Node : BasicObject, INode
    {
        /// <summary>
        /// MemberOfCycle corresponds to the Visa.dll mdv_memberOfCycle flag, which
        /// indicates that this node is in a feedback loop.
        /// </summary>
        public bool MemberOfCycle { get => GetFlag(BasicObjectFlag.CanUseImmediateDraw); set => SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); }

        /// <summary>
        /// BadTerminalInNode corresponds to the Visa.dll mdv_badTerminustIn flag, which
        /// indicates that there's a bad terminal in this node.
        /// </summary>
        public bool BadTerminalInNode { get => GetFlag(BasicObjectFlag.Underlap); set => SetFlag(BasicObjectFlag.Underlap, value); }

        /// <summary>
        /// Gets the owner diagram for this node.
        /// </summary>
        public Diagram OwnerDiagram => (Diagram)Owner;

        /// <summary>
        /// Gets or sets the Flags2 property.
        /// This represents the node flags before the store for LabVIEW 8.0. The current node flags are now heap encoded as a u32.
        /// </summary>
        [HeapTagName(HeapTagName.NodeFlags2)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short Flags2 { get; set; }

        /// <summary>
        /// Gets the input terminals of this node
        /// </summary>
        public virtual IEnumerable<Terminal> InputTerminals => Terminals.Where(t => t.Direction == SourceModel.Direction.Input);

        /// <summary>
        /// Gets the output terminals of this node
        /// </summary>
        public virtual IEnumerable<Terminal> OutputTerminals => Terminals.Where(t => t.Direction == SourceModel.Direction.Output);

        /// <summary>
        /// Gets or sets the Label of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Label)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public Label Label { get; set; }

        /// <summary>
        /// Gets or sets the Bounds property.
        /// </summary>
        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets or sets the NodeInfo property.
        /// Represents the flags2 at heap type nodeFlags as of LV 8.0
        /// </summary>
        [HeapTagName(HeapTagName.NodeInfo)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short NodeInfo { get => 0; set { } }

        /// <summary>
        /// Gets or sets the ShortCount property.
        /// PPL content count is the upper 12 bits of ShortCount
        /// </summary>
        [HeapTagName(HeapTagName.ShortCount)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short ShortCount { get; set; }

        /// <summary>
        /// Gets or sets the ClumpNumber property.
        /// </summary>
        [HeapTagName(HeapTagName.ClumpNumber)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ClumpNumber { get; set; }

        /// <summary>
        /// Gets or sets the CompactStringList of the node
        /// </summary>
        [HeapTagName(HeapTagName.Description)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObjectNoOwner)]
        public CompactStringList Description { get; set; }

        /// <summary>
        /// Replaces this element with some type of placeholder
        /// </summary>
        protected override void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            // Node-level placeholders always go through the virtual ReplaceWithPlaceholderNode, so
            // subclasses such as MultiFrameStructure can supply a structure instead of a dummy
            // node.
            ReplaceWithPlaceholderNode(context, originalName, replacementMessage);
        }

        /// <summary>
        /// Replaces this element with a placeholder node
        /// </summary>
        public virtual SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
        {
            return context.AddDummyPlaceholderNode(this, originalName, replacementMessage);
        }
        
        /// <summary>
        /// See <see cref="BasicObject"/>
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Node types without their own post-traversal conversion are reported as not
            // implemented and finish synchronously.
            NotImplemented(context);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Gets or sets the list of terminals owned by this node
        /// </summary>
        [HeapTagName(HeapTagName.Terminals)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        
        public List<Terminal> Terminals { get; } = new List<Terminal>();

    }
}
