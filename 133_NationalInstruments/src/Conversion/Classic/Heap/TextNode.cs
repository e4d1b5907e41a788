/*
 * Models a text node that carries its own label. Its post-traversal conversion only reports the
 * node as not implemented through the base class and produces no converted output.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TextNode)]
	public class TextNode : Node
	{
		[HeapTagName(HeapTagName.TextNodeLabel)]
		[TagDataType(TagDataType.ScopedObject)]
		public Label TextLabel { get; set; }

		internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
		{
			base.NotImplemented(context);
			// Returning an already-completed task keeps the override synchronous.
			return AsyncHelpers.CompletedTask;
		}
	}
}
