/*
 * Converts an interleave heap node into an InterleaveArray. Its growable terminals are copied
 * over, the node is registered, and a coercion is inserted when input cluster names do not match,
 * using the first terminal and the array output terminal.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.VI.SourceModel;
namespace NationalInstruments.Conversion.Classic.Heap
{
[ClassID(ClassID.Interleave)]
public class Interleave : GrowNode
{
internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
{
var interleaveArray = context.VirtualInstrument.CreateNode<InterleaveArray>();
context.ConvertGrowableNode(this, interleaveArray);
context.AddNode(this, interleaveArray);
await context.InsertCoerceToTypeIfInputTerminalsHaveClusterNameMismatchAsync(Terminals.First(), InputTerminals,
interleaveArray.ArrayOutTerminal, Bounds);
}
}
}
