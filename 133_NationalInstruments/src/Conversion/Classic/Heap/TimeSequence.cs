/*
 * Models a timed sequence read from heap tags. It links a flat sequence, the left and right DCOs,
 * the configuration and output nodes, the saved state and an outer mate, and holds a list of its
 * frames. Its traversal hooks override the base ones with empty bodies and never call the base. As
 * a result, visiting children and pre-traversal do nothing for this object and, unlike its sibling
 * timed types, report nothing as not implemented.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeSequence)]
	public class TimeSequence : Sequence
	{
		[HeapTagName(HeapTagName.FlatSeq)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject FlatSequence { get; set; }

		[HeapTagName(HeapTagName.LoopTimingDCO)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject LeftDCO { get; set; }

		[HeapTagName(HeapTagName.OutputDCO)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject RightDCO { get; set; }

		[HeapTagName(HeapTagName.ConfigNode)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode ConfigurationNode { get; set; }

		[HeapTagName(HeapTagName.OutputNode)]
		[TagDataType(TagDataType.ScopedObject)]
		public XNode OutputNode { get; set; }

		[HeapTagName(HeapTagName.AlarmName)]
		[TagDataType(TagDataType.String)]
		public string AlarmName { get; set; }

		[HeapTagName(HeapTagName.SavedState)]
		[TagDataType(TagDataType.String)]
		public string SavedState { get; set; }

		[HeapTagName(HeapTagName.OuterMate)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject OuterMate { get; set; }

		/// <summary>
		/// The InnerMate tag is read as a list here, created with the object and never null.
		/// TimeLoop reads the same tag as a single object.
		/// </summary>
		[HeapTagName(HeapTagName.InnerMate)]
		[TagDataType(TagDataType.List)]
		public List<TimeSequenceFrame> InnerMateList
		{
			get;
		} = new List<TimeSequenceFrame>();

		internal override void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
		{
		}

		internal override void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
		{
		}

		internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
		{
			// The task is already completed and no message is logged, so this sequence passes
			// pre-traversal silently.
			return AsyncHelpers.CompletedTask;
		}
	}
}
