/*
 * Describes one frame of a timed sequence, adding its mux and demux nodes and a link to an outer
 * object on top of SequenceFrame.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeFlatSequenceFrame)]
	public class TimeSequenceFrame : SequenceFrame
	{
		[HeapTagName(HeapTagName.TimeDataNodeDMux)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode SeqframeDMux { get; set; }

		[HeapTagName(HeapTagName.TimeDataNodeMux)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode SeqframeMux { get; set; }

		[HeapTagName(HeapTagName.OuterMate)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject OuterMate { get; set; }
	}
}
