/*
 * Converts a classic FileDialog primitive into a FileDialog source-model node. ShouldTransformOfT
 * filters by primitive id. TransformOfTAsync creates the node, adds it with the classic bounds and
 * label, and maps eleven classic terminals by position to named terminals on the new node. If the
 * created node is not a FileDialog, the primitive is logged as not implemented and nothing is
 * added. The work is synchronous, so a completed task is returned.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class FileDialogPrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.FileDialog;
        }

        protected override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The node is created from the primitive id, and the cast below checks that it really
            // is a FileDialog.
            Node node = context.CreateNodeFromCurrentGenPrimitive(obj.PrimitiveId);

            var fileDialog = node as FileDialog;
            if (fileDialog != null)
            {
                context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                // Mapping is by index: outputs (error out, canceled, exists, path out) come first,
                // then the inputs. Indexes 0 through 10 are read, so the primitive must carry at
                // least eleven terminals.
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], fileDialog.ErrorOutTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[1], fileDialog.CanceledTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], fileDialog.ExistsTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[3], fileDialog.PathOutTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[4], fileDialog.PatternLabelTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[5], fileDialog.ButtonLabelTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[6], fileDialog.PatternTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[7], fileDialog.PromptTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[8], fileDialog.ErrorInTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[9], fileDialog.DefaultNameTerminal);
                context.TerminalMapping.CreateTerminalMapping(obj.Terminals[10], fileDialog.PathInTerminal);
            }
            else
            {
                // Unknown primitive. Log it as not-implemented in the conversion log.
                obj.NotImplemented(context, obj.PrimitiveId.ToString());
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
