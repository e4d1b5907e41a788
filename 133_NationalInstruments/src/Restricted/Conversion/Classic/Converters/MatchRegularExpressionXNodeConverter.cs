/*
 * Converts a classic Match Regular Expression XNode into a next-gen Match Regular Expression node.
 * The node is grown to the XNode's chunk count, its terminals are mapped from the XNode, and it is
 * placed at the XNode's bounds with the XNode's label.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters;

[Export(typeof(IBasicObjectConversionTransformer))]
[PartCreationPolicy(CreationPolicy.Shared)]
internal class MatchRegularExpressionXNodeConverter : XNodeConversionTransformer
{
    protected override string XNodeName => "Match Regular Expression.xnode";

    protected override Task HandleXNodeAsync(NationalInstruments.DataValues.ICluster stateCluster, XNode obj, BasicObjectConversionContext context)
    {
        var matchRegularExpression = MatchRegularExpression.Create(ElementCreateInfo.ForNew);

        // Element 0 of the state cluster holds the chunk count. Without a state cluster, the count
        // is the XNode's output count minus the node's fixed terminals: 7 outputs with 4 fixed
        // gives 3 chunks.
        if (stateCluster != null)
        {
            matchRegularExpression.SetVerticalChunkCount((int)stateCluster[0], GrowNodeResizeDirection.AutoGrow);
        }
        else
        {
            matchRegularExpression.SetVerticalChunkCount(obj.OutputTerminals.Count() - matchRegularExpression.FixedCGOptTerminalCount, GrowNodeResizeDirection.AutoGrow);
        }

        // The node is grown before mapping so that the mapping runs against its full set of
        // terminals.
        context.TerminalMapping.CreateTerminalMappingForNode(obj, matchRegularExpression);
        context.VirtualInstrument.AddNode(matchRegularExpression, obj.Bounds, obj.Label);
        return AsyncHelpers.CompletedTask;
    }
}
