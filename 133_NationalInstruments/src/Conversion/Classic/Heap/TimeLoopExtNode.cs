/*
 * Models a timed loop's external node that refers back to its loop, and its pre-traversal step
 * only reports it as not implemented.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeLoopExtNode)]
	public class TimeLoopExtNode : ExternalNode
	{
		[HeapTagName(HeapTagName.TimeLoop)]
		[TagDataType(TagDataType.ScopedObject)]
		public BasicObject TimeLoop { get; set; }

		internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
		{
			base.NotImplemented(context);
			return AsyncHelpers.CompletedTask;
		}
	}
}
