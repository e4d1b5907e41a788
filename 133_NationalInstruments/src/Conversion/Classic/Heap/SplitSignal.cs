/*
 * Converts a signal split node by reusing array indexing and then passing each indexed output
 * through a build-array node. An ArrayIndex node is created, given this node's growable terminals
 * and added in its place. Each of its outputs is then paired in order with one of this node's
 * outputs and wired into a concatenating BuildArray. The BuildArray output takes over the original
 * terminal's mapping.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SplitSignal)]
    public class SplitSignal : ArrayIndexer
    {
        internal override System.Threading.Tasks.Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            //Use ArrayIndex to parse indexes
            var indexTerminal = context.VirtualInstrument.CreateNode<ArrayIndex>();
            // The growable terminals are transferred before the node is added, so the ArrayIndex
            // has its full set of outputs when the loop below walks them.
            context.ConvertGrowableNode(this, indexTerminal);
            context.AddNode(this, indexTerminal);
            
            //Construct BuildArrays using indexes
            foreach (var terminals in indexTerminal.OutputTerminals.Zip(OutputTerminals))
            {
                var createArray = context.VirtualInstrument.CreateNode<BuildArray>();
                context.DiagramBuilder.SetArrayBuilderConcatenateInputs(createArray, true);
                // Every BuildArray is placed at this node's own Bounds, so all of them share one
                // position.
                context.VirtualInstrument.AddNode(createArray, Bounds);
                // With concatenation on, an array arriving at the first input is appended rather
                // than nested as a single element.
                WiringHelpers.WireBetween((IWiringStart)terminals.Key, ((IWiringEnd)createArray.InputTerminals.ElementAt(0)).ToEnumerable());
                // After this, anything that resolves this node's original output goes to the
                // BuildArray result rather than to the raw ArrayIndex output.
                context.TerminalMapping.CreateTerminalMapping(terminals.Value, createArray.OutputTerminals.ElementAt(0));
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
