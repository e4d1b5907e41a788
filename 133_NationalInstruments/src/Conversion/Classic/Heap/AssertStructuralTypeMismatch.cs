using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Core;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This structure was once intended to model various family kinds of functions which perform internal checks and assert if those checks fail.
    /// Therefore, for those kinds, this serves as the base class.
    /// However the only kind that was supported was the AssertStructuralTypeMatch, and that family kind ultimately did not survive.
    /// Also, the corresponding macro, which would be represented as AssertStructuralTypeMismatch, is only used when debugging the runtime itself.
    /// As a fallback, this is converted like an empty flat sequence, and all it actually does is skip over itself.
    /// </summary>
    [ClassID(ClassID.AssertTypeMismatchNode)]
    public class AssertStructuralTypeMismatch : GrowNode
    {
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            ConvertMatchMismatchNode(context, this);
            return AsyncHelpers.CompletedTask;
        }

        internal static void ConvertMatchMismatchNode(BasicObjectConversionContext context, Node node)
        {
            // The innermost ancestor Comment with TypeEnableMode set decides how this node is
            // treated.
            var enableComment = node.Ancestors.OfType<Comment>().FirstOrDefault(x => x.TypeEnableMode);

            if (enableComment == null)
            {
                // Not in an enabled case, just convert ourselves to a normal flat sequence.
                ConvertNodeToEmptyFlatSequence(context, node);
            }
            else
            {
                // Create a sequence structure that is conditionally enabled only in the default case of a
                // Type Enabled Comment.
                var lineNumber = node.Ancestors.OfType<Diagram>().FirstOrDefault(x => enableComment.Diagrams.Contains(x));
                if (IsRejectedCase(enableComment, lineNumber))
                {
                    // Place a placeholder node for the Node to show that we didn't convert it for the user
                    var name = GetNodeName(node);
                    node.ReplaceWithPlaceholderNode(
                        context,
                        name,
                        ConversionMessageFactory.NodeNotSupported(name));
                }
                else
                {
                    ConvertNodeToEmptyFlatSequence(context, node);
                }
            }
        }

        private static bool IsRejectedCase(Comment parent, Diagram frame)
        {
            int comparisonFrameNumber = parent.Diagrams.IndexOf(frame);
            // A frame whose index is below ActiveCase is rejected. Frames at or after it, and a
            // missing frame (index -1) when ActiveCase is 0 or more, are converted.
            return parent.ActiveCase > comparisonFrameNumber;
        }

        private static void ConvertNodeToEmptyFlatSequence(BasicObjectConversionContext context, Node node)
        {
            var iSingleFrameFlatSequenceHelper = new SingleFrameFlatSequenceHelper(context);
            iSingleFrameFlatSequenceHelper.CreateFlatSequence(node.Bounds);
            // The sequence is committed before tunnels are added so the terminals can attach to a
            // structure that already exists.
            context.VirtualInstrument.CommitAndBeginNewTransaction();

            foreach (var inputTerminal in node.InputTerminals)
            {
                // this is the call that creates the tunnels, if needed.
                iSingleFrameFlatSequenceHelper.GetOrCreateTunnel(inputTerminal);
            }

            // This must come after all tunnels exist, so later conversion steps do not run inside
            // the sequence.
            iSingleFrameFlatSequenceHelper.PopOutOfFlatSequence();

            // Note the conversion effect on the diagram
            var name = GetNodeName(node);
            context.ErrorLog.LogMessage(ConversionMessageFactory.AssertStructuralTypeMatchMismatchChangedToFlatSequence(name));
        }

        private static string GetNodeName(Node node)
        {
            // Both node kinds share this path, so the name is chosen by runtime type.
            return (node is AssertStructuralTypeMismatch) ? ClassicNodeResources.AssertStructuralTypeMismatch : ClassicNodeResources.AssertStructuralTypeMatch;
        }
    }
}
