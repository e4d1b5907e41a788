/*
 * Rebuilds the error reporting path of a compiled MATLAB entry-point diagram. It first removes the
 * diagram's merge-errors node, along with the property node and constant that feed it, and keeps
 * the data accessor that received the merged error. It then wires a new chain: it bundles the
 * return code into an error cluster, reads its description through "Read Description.gvi", strips
 * newlines, and may append the MATLAB error message. "Build Error Cluster.gvi" turns that text
 * into an error, which is wired to the kept accessor. Each created node and wire carries the call
 * node's source model ids.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Matlab.Resources;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Async DFIR transform that replaces the merge-errors handling of a MATLAB entry-point diagram
    /// with a description-building chain.
    /// </summary>
    public class MatlabBuildRunTimeErrorTransform : IAsyncDfirTransform
    {
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked only here, so the awaits further down run to the end once
            // started.
            cancellationToken.ThrowIfCanceled();

            // The old nodes are traced and removed before anything new is wired, so the old error
            // path is gone before the new one is connected.
            DataAccessor errorOut = RemoveExistingMergeErrorNodes(dfirRoot);
            // Single() throws unless the diagram holds exactly one MethodCall. It must run before
            // the helpers, because they add MethodCall nodes for the .gvi calls.
            MethodCall node = dfirRoot.BlockDiagram.Nodes.OfType<MethodCall>().Single();
            IsLessThan0Primitive lessThan0 = dfirRoot.BlockDiagram.Nodes.OfType<IsLessThan0Primitive>().Single();

            // The same id collection is passed to every created node and wire, so they all map
            // back to the entry-point call.
            var sourceModelId = node.SourceModelIds;
            // Call "Read Description.gvi" to read error description.
            var errors = await ReadErrorDescriptionAsync(dfirRoot.BlockDiagram,
                                                         node.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName),
                                                         lessThan0.IsXLessThan0Terminal, sourceModelId);
            // Search and replace to remove '\n'.
            var errorDescription = RemoveNewLine(dfirRoot.BlockDiagram, errors, sourceModelId);
            // Check if we should print additional msg.
            var additionalMsg = ChooseOriginalOrAdditionalMessage(dfirRoot.BlockDiagram,
                                                                  node.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName),
                                                                  node.GetTerminalByName(MatlabEntryPointMocPlugin.ErrorMessageTerminalName),
                                                                  sourceModelId);
            // Build up description with additional msg from Matlab
            var finalDescription = ConcatenateErrorDescription(dfirRoot.BlockDiagram, errorDescription,
                                                               node.GetTerminalByName(MatlabEntryPointMocPlugin.ErrorMessageTerminalName), additionalMsg, sourceModelId);
            // Update running VI's error_out.
            var errorCluster = await BuildErrorClusterAsync(dfirRoot.BlockDiagram, node.ErrorOutTerminal,
                                                            node.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName),
                                                            finalDescription, sourceModelId);
            // The final error output replaces the merged error that the removed MergeErrorsNode
            // used to deliver to this accessor.
            errorCluster.WireTogether(errorOut.Terminal, sourceModelId);
        }

        /// <summary>
        /// Follows output 0 through standard tunnels to its only sink, a DataAccessor. Input 1
        /// traces back to a PropertyNode, whose instance input traces to a Constant. The casts and
        /// Single() throw if the graph has any other shape.
        /// </summary>
        private static DataAccessor RemoveExistingMergeErrorNodes(DfirRoot dfirRoot)
        {
            var mergeErrors = dfirRoot.BlockDiagram.Nodes.OfType<MergeErrorsNode>().Single();
            // Every path is traced before anything is unwired, because removal would break these
            // source and sink lookups.
            var outLocalVar = (DataAccessor)mergeErrors.OutputTerminals[0].GetUltimateSinkTerminalsThroughStandardTunnels().Single().ParentNode;
            var outBarrier = (PropertyNode)mergeErrors.InputTerminals[1].GetUltimateSourceTerminal().ParentNode;
            var constant = (Constant)outBarrier.InstanceInTerminal.GetUltimateSourceTerminal().ParentNode;
            mergeErrors.RemoveFromGraphWithUnwire();
            constant.RemoveFromGraphWithUnwire();
            outBarrier.RemoveFromGraphWithUnwire();
            return outLocalVar;
        }

        /// <summary>
        /// Bundles an error cluster from the is-less-than-0 result, the return code and an empty
        /// source string. It feeds that cluster to "Read Description.gvi" with the boolean input
        /// set to false and returns the call's string output.
        /// </summary>
        private static async Task<Terminal> ReadErrorDescriptionAsync(Diagram diagram, Terminal errorCode,
                                                                      Terminal lessThan0, SourceModelIdCollection id)
        {
            // Create a constant of empty string to not to change the source string.
            Constant sourceString = Constant.Create(diagram, string.Empty, PFTypes.String);
            sourceString.SetSourceModelIds(id);
            var errorCluster = ErrorHelpers.BundleErrorCluster(diagram, lessThan0, errorCode, sourceString.OutputTerminal);

            // Call "Read Description.gvi" to read error description
            var vaQName = new QualifiedName("NI", "G Core", "Error", "Read Description.gvi");
            // Only the first resolved dependency is used.
            var vaSymbolAndProvider = (await ResolveUtilities.ResolveDependencyAsync(diagram, vaQName)).FirstOrDefault();
            var vaSignature = vaSymbolAndProvider.Signature;
            // These log assertions report a missing or unset signature before MethodCall.Create
            // uses it.
            Log.AssertIsNotNull(0x22CC8786, vaSignature, "Failed to resolve 'Read Description.gvi', no signature");   
            Log.Assert(0x2D27E4F1, !vaSignature.IsUnset(), "Failed to resolve 'Read Description.gvi', signature is unset");
            var methodCall = MethodCall.Create(diagram, vaSignature, vaSymbolAndProvider.Name.AsCompilableDefinitionName);
            methodCall.SetSourceModelIds(id);
            // Terminals are chosen by data type, not by name: the first error input, the first
            // boolean input and the first string output.
            var errorIn = methodCall.InputTerminals.First(t => t.DataType.IsError());
            var useExtPath = methodCall.InputTerminals.First(t => t.DataType.IsBoolean());
            var msg = methodCall.OutputTerminals.First(t => t.DataType.IsString());
            var useExtPathConst = Constant.Create(diagram, false, PFTypes.Boolean);
            useExtPathConst.SetSourceModelIds(id);

            errorCluster.WireTogether(errorIn, id);
            useExtPathConst.OutputTerminal.WireTogether(useExtPath, id);

            return msg;
        }

        /// <summary>
        /// Wires a search-and-replace of "\n" with both replace-all and multiline set to true. The
        /// replace-string input is left unwired, so its default value applies. The method returns
        /// the result string.
        /// </summary>
        private static Terminal RemoveNewLine(Diagram diagram, Terminal description, SourceModelIdCollection id)
        {
            var replace = SearchAndReplaceStringPrimitive.Create(diagram);
            replace.SetSourceModelIds(id);
            var searchString = Constant.Create(diagram, "\n", PFTypes.String);
            searchString.SetSourceModelIds(id);
            var trueConst = Constant.Create(diagram, true, PFTypes.Boolean);
            trueConst.SetSourceModelIds(id);

            description.WireTogether(replace.InputStringTerminal, id);
            searchString.OutputTerminal.WireTogether(replace.SearchStringTerminal, id);
            trueConst.OutputTerminal.WireTogether(replace.IsMultilineTerminal, id);
            trueConst.OutputTerminal.WireTogether(replace.IsReplaceAllTerminal, id);

            return replace.ResultStringTerminal;
        }

        /// <summary>
        /// Returns a boolean that is true when the original description should be used alone. That
        /// happens when the error code is outside [-316989, -316986] or the MATLAB message is
        /// empty. For example, code -316987 with message "x" gives in-range true, NOT gives false,
        /// empty gives false, and OR gives false, so the message is appended. Code -1 gives NOT
        /// true, so the result is true.
        /// </summary>
        private static Terminal ChooseOriginalOrAdditionalMessage(Diagram diagram, Terminal errorCode, Terminal additionalMessage, SourceModelIdCollection id)
        {
            var const1 = Constant.Create(diagram, -316989, PFTypes.Int32);
            var const2 = Constant.Create(diagram, -316986, PFTypes.Int32);
            var inRange = InRangeAndCoercePrimitive.Create(diagram);
            // Both limits are inclusive, so -316989 and -316986 themselves count as in range.
            inRange.IncludeHigh = true;
            inRange.IncludeLow = true;
            var notIfTrue = NotPrimitive.Create(diagram);
            var or = OrPrimitive.Create(diagram);
            var empty = IsEmptyStringOrPathPrimitive.Create(diagram);
            // The source model ids are set on every node created here in one pass.
            new Node[] { const1, const2, inRange, notIfTrue, or, empty}.SafeForEach(n => n.SetSourceModelIds(id));

            const1.OutputTerminal.WireTogether(inRange.LowerLimitTerminal, id);
            const2.OutputTerminal.WireTogether(inRange.UpperLimitTerminal, id);
            errorCode.WireTogether(inRange.XTerminal, id);
            inRange.IsInRangeTerminal.WireTogether(notIfTrue.XTerminal, id);
                                                   
            notIfTrue.IsNotXTerminal.WireTogether(or.XTerminal, id);
            additionalMessage.WireTogether(empty.StringOrPathTerminal, id);
            empty.IsEmptyTerminal.WireTogether(or.YTerminal, id);

            return or.IsXOrYTerminal;
        }

        /// <summary>
        /// The select passes the plain description when chooseOriginal is true. Otherwise it passes
        /// a seven-part concatenation: description, two newlines, the localized label, two
        /// newlines, then the MATLAB message.
        /// </summary>
        private static Terminal ConcatenateErrorDescription(Diagram diagram, Terminal description, Terminal additionalMessage, Terminal chooseOriginal, SourceModelIdCollection id)
        {
            // Description + newline + Matlab output error description + newline + additional
            var fixString = Constant.Create(diagram, LocalizedStrings.AdditionalMessageFromMatlabLabel, PFTypes.String);
            var newLine = Constant.Create(diagram, "\n", PFTypes.String);
            // The input count of 7 must match the indices 0 to 6 wired below.
            var concatenateAll = ConcatenateNode.Create(diagram, 7);
            var select = SelectPrimitive.Create(diagram);
            new Node[] {fixString, newLine, concatenateAll, select}.SafeForEach(n => n.SetSourceModelIds(id));

            // The boolean from ChooseOriginalOrAdditionalMessage drives the selector, so the
            // concatenation is computed but used only when that boolean is false.
            chooseOriginal.WireTogether(select.STerminal, id);
            description.WireTogether(select.TTerminal, id);
            concatenateAll.StringOutTerminal.WireTogether(select.FTerminal, id);

            description.WireTogether(concatenateAll.InputTerminals[0], id);
            newLine.OutputTerminal.WireTogether(concatenateAll.InputTerminals[1], id);
            newLine.OutputTerminal.WireTogether(concatenateAll.InputTerminals[2], id);
            fixString.OutputTerminal.WireTogether(concatenateAll.InputTerminals[3], id);
            newLine.OutputTerminal.WireTogether(concatenateAll.InputTerminals[4], id);
            newLine.OutputTerminal.WireTogether(concatenateAll.InputTerminals[5], id);
            additionalMessage.WireTogether(concatenateAll.InputTerminals[6], id);

            return select.SelectTrueOrFalseTerminal;
        }

        /// <summary>
        /// Calls "Build Error Cluster.gvi" with the entry-point call's error out, its return code
        /// and the final message, and returns that VI's first error output.
        /// </summary>
        private static async Task<Terminal> BuildErrorClusterAsync(Diagram diagram, Terminal dllErrorOut, Terminal dllErrorCode, Terminal errorMessage, SourceModelIdCollection id)
        {
            var vaQName = new QualifiedName("NI", "G Core", "Error", "Build Error Cluster.gvi");
            var vaSymbolAndProvider = (await ResolveUtilities.ResolveDependencyAsync(diagram, vaQName)).FirstOrDefault();
            var vaSignature = vaSymbolAndProvider.Signature;
            Log.AssertIsNotNull(0x50511053, vaSignature, "Failed to resolve 'Build Error Cluster.gvi', no signature");  
            Log.Assert(0x638FDDC6, !vaSignature.IsUnset(), "Failed to resolve 'Build Error Cluster.gvi', signature is unset");
            var methodCall = MethodCall.Create(diagram, vaSignature, vaSymbolAndProvider.Name.AsCompilableDefinitionName);
            methodCall.SetSourceModelIds(id);
            var outErrorIn = methodCall.InputTerminals.First(t => t.DataType.IsError());
            // The code input is found by exact equality with Int32, unlike the other terminals,
            // which are found by type predicates.
            var errorCodeIn = methodCall.InputTerminals.First(t => t.DataType == PFTypes.Int32);
            var messageIn = methodCall.InputTerminals.First(t => t.DataType.IsString());
            dllErrorOut.WireTogether(outErrorIn, id);
            dllErrorCode.WireTogether(errorCodeIn, id);
            errorMessage.WireTogether(messageIn, id);
            return methodCall.OutputTerminals.First(t => t.DataType.IsError());
        }
    }
}
