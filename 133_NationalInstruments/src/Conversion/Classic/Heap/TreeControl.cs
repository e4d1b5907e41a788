/*
 * Holds the tree-specific heap data of a tree control on top of BaseListBox: flags, the hierarchy
 * line colour, and two special-parsed values. The node array and the drag-into-row data are typed
 * as object because their form depends on the named parsers.
 */
using System.Drawing;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TreeControl)]
	public class TreeControl : BaseListBox
	{
		[HeapTagName(HeapTagName.TreeFlags)]
		[TagDataType(TagDataType.Int32)]
		public int TreeFlags { get; set; }

		[HeapTagName(HeapTagName.HierarchyColor)]
		[TagDataType(TagDataType.DColor)]
		public Color HierarchyColor { get; set; }

		[HeapTagName(HeapTagName.TreeNodeArray)]
		[TagDataType(TagDataType.Special0)]
		[SpecialParserType("TreeNodeArraySpecialParser")]
		public object TreeNodeArray { get; set; }

		[HeapTagName(HeapTagName.TreeDragIntoRow)]
		[TagDataType(TagDataType.Special0)]
		[SpecialParserType("MultipleInt32SpecialParser")]
		public object TreeDragIntoRow { get; set; }
	}
}
