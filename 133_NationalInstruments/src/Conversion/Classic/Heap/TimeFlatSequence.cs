/*
 * Models a flat sequence that belongs to a TimeSequence. Pre-traversal only reports it as not
 * implemented. When the node must be replaced, it builds a multi-frame placeholder structure tied
 * to the owning TimeSequence and records that structure as its converted result.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeFlatSequence)]
	public class TimeFlatSequence : FlatSequence
	{
		[HeapTagName(HeapTagName.TimeSeq)]
		[TagDataType(TagDataType.ScopedObject)]
		public TimeSequence Timeseq { get; set; }

		internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
		{
			base.NotImplemented(context);
			return AsyncHelpers.CompletedTask;
		}

		public override NationalInstruments.SourceModel.Node ReplaceWithPlaceholderNode(BasicObjectConversionContext context, string originalName, ConversionMessage replacementMessage)
		{
			// The owner of the owning diagram must be a TimeSequence, otherwise this cast throws
			// InvalidCastException.
			TimeSequence timeSequence = (TimeSequence)this.OwnerDiagram.Owner;
			NationalInstruments.SourceModel.Structure node = ClassicConversionHelpers.AddDummyPlaceholderMultiFrameStructure(context, this, originalName, replacementMessage, timeSequence);
			// The placeholder is recorded as the converted structure before it is returned, so
			// later steps see it in place of this sequence.
			base.SetConvertedStructure(context, node);
			return node;
		}
	}
}
