/*
 * Maps the time data node class ID onto NMux, and its post-traversal step only reports the node as
 * not implemented.
 */
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TimeDataNode)]
	public class TimeDataNode : NMux
	{
		internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
		{
			base.NotImplemented(context);
			return AsyncHelpers.CompletedTask;
		}
	}
}
