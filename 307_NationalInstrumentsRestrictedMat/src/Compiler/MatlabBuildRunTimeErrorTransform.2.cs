using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System.IO;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentModel.DesignModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Updates Error output of the insert Matlab node
    /// </summary>
    public class MatlabBuildRunTimeErrorTransform : IAsyncDfirTransform
    {
        /// <inheritdoc/>
        public async System.Threading.Tasks.Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Throw if the user has cancelled the compile
            cancellationToken.ThrowIfCanceled();

            // Remove the existing error merging nodes
            DataAccessor errorOut = RemoveExistingMergeErrorNodes(dfirRoot);

            // Cache all information about the main node
            MethodCall methodCall = dfirRoot.BlockDiagram.Nodes.OfType<MethodCall>().Single(); // Return error from Matlab dll       
            // Single() throws unless the diagram holds exactly one IsLessThan0Primitive. Its
            // IsXLessThan0Terminal is reused as the status bit of the bundled error cluster, so a
            // negative return code counts as an error.
            IsLessThan0Primitive lessThan0Primitive = dfirRoot.BlockDiagram.Nodes.OfType<IsLessThan0Primitive>().Single(); // Return error from Matlab dll
            SourceModelIdCollection sourceModelId = methodCall.SourceModelIds;

            // Read description async in contrast to error handling transforms for attached vi calls
            // Read the description from the Matlab error gvi of any returned error
            Terminal errorDescription = await ReadErrorDescriptionAsync(dfirRoot.BlockDiagram, methodCall.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName),
                lessThan0Primitive.IsXLessThan0Terminal, sourceModelId);

            // Remove new lines
            Terminal descriptionNoNewLine = RemoveNewLine(dfirRoot.BlockDiagram, errorDescription, sourceModelId);

            // Get from Matlab again as an extra error message might be found
            Terminal chooseOriginalMessage = ChooseOriginalOrAdditionalMessage(dfirRoot.BlockDiagram, methodCall.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName),
                methodCall.GetTerminalByName(MatlabEntryPointMocPlugin.ErrorMessageTerminalName), sourceModelId);

            // Add additional message from Matlab for the error output
            Terminal errorDescriptionConcat = ConcatenateErrorDescription(dfirRoot.BlockDiagram, descriptionNoNewLine, methodCall.GetTerminalByName(MatlabEntryPointMocPlugin.ErrorMessageTerminalName),
                chooseOriginalMessage, sourceModelId);

            // Build error cluster instance
            // Creates our dll error ouput and our merged error output and uses simple error handler to generate the general VI error description
            Terminal mergedErrors = await BuildErrorClusterAsync(dfirRoot.BlockDiagram, methodCall.ErrorOutputTerminal,
                methodCall.GetTerminalByName(MatlabEntryPointMocPlugin.ReturnTerminalName), errorDescriptionConcat, sourceModelId);

            // Wire Error cluster to tunnel or return
            WiringHelpers.WireTogether(mergedErrors, errorOut.Terminal, sourceModelId);
        }

        // The backing code specifies that the old transforms don't get removed but that the error output of the new should be a tunnel or return
        // Since we specifically don't have a tunnel we must delete the old error handling transform and substitute it with our own. This means that
        // we must also remove the old error conversion node*
        private static DataAccessor RemoveExistingMergeErrorNodes(DfirRoot dfirRoot)
        {
            // Find any existing "Merge Errors" nodes

            MergeErrorsNode mergeErrors = dfirRoot.BlockDiagram.Nodes.OfType<MergeErrorsNode>().Single();
            // The merge node's output must feed exactly one sink, and that sink is cast to
            // DataAccessor. Any other wiring makes Single() or the cast throw.
            DataAccessor errorOutTunnel = (DataAccessor)mergeErrors.OutputTerminals[0].GetSinkTerminalPassingWires().Single().ParentNode;
            // Input 1 of the merge node is assumed to trace back to a PropertyNode whose instance
            // input comes from a Constant. Both casts throw if the graph differs.
            PropertyNode propertyNode = (PropertyNode)mergeErrors.InputTerminals[1].GetUltimateSourceTerminal().ParentNode;
            Constant constantNode = (Constant)propertyNode.InstanceInTerminal.GetUltimateSourceTerminal().ParentNode;

            // Delete nodes
            // They will leave behind unwired nodes nodes but the other transforms that run will remove these
            mergeErrors.RemoveFromGraphWithUnwire();
            // The source nodes are looked up before anything is removed, because
            // RemoveFromGraphWithUnwire on the merge node cuts the wires those lookups follow.
            constantNode.RemoveFromGraphWithUnwire();
            propertyNode.RemoveFromGraphWithUnwire();

            // Return tunnel or return error node to wire our merged errors to later
            return errorOutTunnel;
        }

        /// <summary>
        /// Builds the nodes required to call "Read Description.gvi" and returns the error description :
        /// | ErrorCode Constant - MD
        /// | BuildErrorCluster -> ReadDescription -> GetErrorDescription
        /// </summary>
        private static async System.Threading.Tasks.Task<Terminal> ReadErrorDescriptionAsync(Diagram diagram, Terminal errorCode, Terminal lessThan0, SourceModelIdCollection id)
        {
            // Build an empty string constant "*Build empty string constant*"
            Constant emptyStringConstant = NationalInstruments.Dfir.Constant.Create(diagram, string.Empty, PFTypes.String);
            // The empty string fills the source field of the cluster passed to Read
            // Description.gvi. The readable text comes from that gvi, not from this constant.
            emptyStringConstant.SetSourceModelId(id);

            // Create the source cluster using an x terminal less than 0, our error code and an empty string constant
            Terminal errorCluster = ErrorHelpers.BundleErrorCluster(diagram, lessThan0, errorCode, emptyStringConstant.OutputTerminal);

            // Name parts are passed exactly as the dependency is resolved. A mismatch leaves the
            // signature unset, which the asserts below report.
            QualifiedName readDescription = new QualifiedName("NI", "G Core", "Error", "Read Description.gvi");

            Tuple<ValriTor, ExtendedQualifiedName> resolvedDependency = await ResolveUtilities.ResolveDependencyAsync(diagram, readDescription);
            ValriTor gviValriTor = resolvedDependency.Item1;
            NationalInstruments.Core.Log.AssertIsNotNull(0u, gviValriTor, "Failed to resolve 'Read Description.gvi', no signature");
            NationalInstruments.Core.Log.Assert(0u, !gviValriTor.IsUnset(), "Failed to resolve 'Read Description.gvi', signature is unset");
            MethodCall readDescriptionNode = MethodCall.Create(diagram, gviValriTor, resolvedDependency.Item2);
            readDescriptionNode.SetSourceModelId(id);

            // Read "Read Description.gvi" and get the outputs
            Terminal inError = readDescriptionNode.InputTerminals.First((Terminal t) => { return t.DataType.IsError(); });
            // Terminals are picked by data type, so this relies on the gvi having exactly one
            // error input, one boolean input and one string output of interest. First() throws if
            // any is absent.
            Terminal annotate = readDescriptionNode.InputTerminals.First((Terminal t) => { return t.DataType.IsBoolean(); });
            Terminal outDescription = readDescriptionNode.OutputTerminals.First((Terminal t) => { return t.DataType.IsString(); });

            // Build false boolean constant *Build boolean constant*
            Constant falseBooleanConstant = NationalInstruments.Dfir.Constant.Create(diagram, false, PFTypes.Boolean);
            // Annotate is wired false so the description comes back without extra annotation text.
            falseBooleanConstant.SetSourceModelId(id);

            // Create the wires between the new nodes
            WiringHelpers.WireTogether(errorCluster, inError, id);        // Create 'Source' error cluster
            // The cluster built above feeds the gvi's error input, so the description reflects the
            // Matlab return code.
            WiringHelpers.WireTogether(falseBooleanConstant.OutputTerminal, annotate, id);   // Wire Annotate Boolean Constant into 'Read Description.gvi'

            // Return "Read Description.gvi"'s description output terminal
            return outDescription;
        }

        /// <summary>
        /// Removes the string "\n" from the description.
        /// </summary>
        private static Terminal RemoveNewLine(Diagram diagram, Terminal description, SourceModelIdCollection id)
        {
            // Every "\n" in the description is replaced, because replace-all is wired true. No
            // replacement string is wired, so newlines are removed.
            SearchAndReplaceStringPrimitive searchAndReplaceStringPrimitive = NationalInstruments.Dfir.SearchAndReplaceStringPrimitive.Create(diagram);
            searchAndReplaceStringPrimitive.SetSourceModelId(id);
            Constant newLineConstant = NationalInstruments.Dfir.Constant.Create(diagram, "\n", PFTypes.String);
            newLineConstant.SetSourceModelId(id);
            Constant replaceAllBooleanConstant = NationalInstruments.Dfir.Constant.Create(diagram, true, PFTypes.Boolean);
            replaceAllBooleanConstant.SetSourceModelId(id);

            // Prepare inputs.
            WiringHelpers.WireTogether(description, searchAndReplaceStringPrimitive.InputStringTerminal, id);
            WiringHelpers.WireTogether(newLineConstant.OutputTerminal, searchAndReplaceStringPrimitive.SearchStringTerminal, id);
            // The same true constant drives both multiline and replace-all.
            WiringHelpers.WireTogether(replaceAllBooleanConstant.OutputTerminal, searchAndReplaceStringPrimitive.IsMultilineTerminal, id);
            WiringHelpers.WireTogether(replaceAllBooleanConstant.OutputTerminal, searchAndReplaceStringPrimitive.IsReplaceAllTerminal, id);
            return searchAndReplaceStringPrimitive.ResultStringTerminal;
        }

        /// <summary>
        /// Selects the additional output message from Matlab iff returned error code is specified which means we're not in the case of an unhandled error as no extra messages should be used than
        /// </summary>
        private static Terminal ChooseOriginalOrAdditionalMessage(Diagram diagram, Terminal errorCode, Terminal additionalMessage, SourceModelIdCollection id)
        {
            // Codes -316989 through -316986 inclusive are Matlab errors, since IncludeLow and
            // IncludeHigh are both set. For example, -316987 is in range, which gives NOT = false.
            Constant lowerLimit = NationalInstruments.Dfir.Constant.Create(diagram, -316989, PFTypes.Int32);               // Lower limit for any Matlab error, differentiate from success when multiple errors.
            Constant upperLimit = NationalInstruments.Dfir.Constant.Create(diagram, -316986, PFTypes.Int32);               // Upper limit for any Matlab error, differentiate from success when multiple errors.
            InRangeAndCoercePrimitive inRangeAndCoerce = NationalInstruments.Dfir.InRangeAndCoercePrimitive.Create(diagram);    // Check if error code is in range
            inRangeAndCoerce.IncludeHigh = true;
            inRangeAndCoerce.IncludeLow = true;
            NotPrimitive notIsInRange = NationalInstruments.Dfir.NotPrimitive.Create(diagram);                                 // Not operator
            OrPrimitive select = NationalInstruments.Dfir.OrPrimitive.Create(diagram);                                         // Or Operator
            // The result is true, meaning keep the original description only, when the code is
            // outside the range or Matlab sent no extra message. It is false only for an in-range
            // code with a non-empty message.
            IsEmptyStringOrPathPrimitive isEmptyString = NationalInstruments.Dfir.IsEmptyStringOrPathPrimitive.Create(diagram); // IsEmptyString

            // Set source model id
            new Node[] { lowerLimit, upperLimit, inRangeAndCoerce, notIsInRange, select, isEmptyString }.SafeForEach(n => n.SetSourceModelId(id));

            // check if error code is within range
            WiringHelpers.WireTogether(lowerLimit.OutputTerminal, inRangeAndCoerce.LowerLimitTerminal, id);
            // Lower and upper limits must go to their matching terminals. Swapping them leaves an
            // empty range, so every code would read as out of range.
            WiringHelpers.WireTogether(upperLimit.OutputTerminal, inRangeAndCoerce.UpperLimitTerminal, id);
            WiringHelpers.WireTogether(errorCode, inRangeAndCoerce.XTerminal, id);

            // Take not and compare to or
            WiringHelpers.WireTogether(inRangeAndCoerce.IsInRangeTerminal, notIsInRange.XTerminal, id);
            // The NOT output is the X input of the OR, and the empty-string test below is its Y
            // input.
            WiringHelpers.WireTogether(notIsInRange.IsNotXTerminal, select.XTerminal, id);

            // Check if string is empty
            WiringHelpers.WireTogether(additionalMessage, isEmptyString.StringOrPathTerminal, id);

            // OR param out true original message else additional message from matlab
            WiringHelpers.WireTogether(isEmptyString.IsEmptyTerminal, select.YTerminal, id);

            // A true result selects the plain description in ConcatenateErrorDescription, and
            // false selects the concatenated text.
            return select.IsXOrYTerminal;
        }

        /// <summary>
        /// Concatenates the original strings to |\n|  "Additional Message from Matlab:" + Returned Matlab message
        /// </summary>
        private static Terminal ConcatenateErrorDescription(Diagram diagram, Terminal description, Terminal additionalMessage, Terminal chooseOriginal, SourceModelIdCollection id)
        {
            Constant additionalMessageHeader = NationalInstruments.Dfir.Constant.Create(diagram, Resources.LocalizedStrings.AdditionalMessageFromMatlabLabel, PFTypes.String);
            Constant newLine = Dfir.Constant.Create(diagram, "\n", PFTypes.String);
            // Seven inputs, wired in the order description, newline, newline, header, newline,
            // newline, Matlab message. Changing the count requires rewiring InputTerminals[0..6].
            ConcatenateNode concatStringForDescription = ConcatenateNode.Create(diagram, 7);                            // Combine the messages
            SelectPrimitive selectDescription = SelectPrimitive.Create(diagram);                                        // Select if we should concat or not

            // Set source model id
            new Node[] { additionalMessageHeader, newLine, concatStringForDescription, selectDescription }.SafeForEach(n => n.SetSourceModelId(id));

            // Wire the concat strings to the constants and describe
            // 'only wire if case' requires "Description.  Additional message from Matlab:"
            // otherwise wire "Decription"
            // "Description" is sucessfully extracted from the Read Description.gvi node 
            WiringHelpers.WireTogether(chooseOriginal, selectDescription.STerminal, id);
            // The true case passes the description unchanged. The false case below uses the
            // concatenated string.
            WiringHelpers.WireTogether(description, selectDescription.TTerminal, id);
            WiringHelpers.WireTogether(concatStringForDescription.StringOutTerminal, selectDescription.FTerminal, id);
            WiringHelpers.WireTogether(description, concatStringForDescription.InputTerminals[0], id);
            // The single newLine constant is fanned out to four concat inputs, giving a blank line
            // before and after the header.
            WiringHelpers.WireTogether(newLine.OutputTerminal, concatStringForDescription.InputTerminals[1], id);
            WiringHelpers.WireTogether(newLine.OutputTerminal, concatStringForDescription.InputTerminals[2], id);
            WiringHelpers.WireTogether(additionalMessageHeader.OutputTerminal, concatStringForDescription.InputTerminals[3], id);
            WiringHelpers.WireTogether(newLine.OutputTerminal, concatStringForDescription.InputTerminals[4], id);
            WiringHelpers.WireTogether(newLine.OutputTerminal, concatStringForDescription.InputTerminals[5], id);
            WiringHelpers.WireTogether(additionalMessage, concatStringForDescription.InputTerminals[6], id);

            // Whichever string is selected becomes the source text of the final error cluster.
            return selectDescription.SelectTrueOrFalseTerminal;
        }

        /// <summary>
        /// Constructs the merged error cluster to send to tunnel or error return for "MatlabModCall.vigen" output Error
        /// </summary>
        private static async System.Threading.Tasks.Task<Terminal> BuildErrorClusterAsync(Diagram diagram, Terminal dllErrorOut, Terminal dllErrorCode, Terminal errorMessage, SourceModelIdCollection id)
        {
            // Start with the baseline error cluster *Build Error Cluster.gvi*
            QualifiedName buildErrorCluster = new QualifiedName("NI", "G Core", "Error", "Build Error Cluster.gvi");

            // The same resolve-and-assert pattern as for Read Description.gvi. The asserts log
            // failures and do not stop node creation.
            Tuple<ValriTor, ExtendedQualifiedName> resolvedDependency = await ResolveUtilities.ResolveDependencyAsync(diagram, buildErrorCluster);
            ValriTor gviValriTor = resolvedDependency.Item1;
            NationalInstruments.Core.Log.AssertIsNotNull(0u, gviValriTor, "Failed to resolve 'Build Error Cluster.gvi', no signature");
            NationalInstruments.Core.Log.Assert(0u, !gviValriTor.IsUnset(), "Failed to resolve 'Build Error Cluster.gvi', signature is unset");
            MethodCall buildErrorClusterNode = MethodCall.Create(diagram, gviValriTor, resolvedDependency.Item2);
            buildErrorClusterNode.SetSourceModelId(id);

            // Get the terminals of 'Build Error Cluster.gvi'
            Terminal errorIn = buildErrorClusterNode.InputTerminals.First((Terminal t) => { return t.DataType.IsError(); });
            // The code input is matched by exact Int32 type. The Matlab return terminal wired to
            // it must therefore be Int32.
            Terminal errorInCode = buildErrorClusterNode.InputTerminals.First((Terminal t) => { return t.DataType == PFTypes.Int32; });
            Terminal errorInSource = buildErrorClusterNode.InputTerminals.First((Terminal t) => { return t.DataType.IsString(); });

            // Create the wires between the new nodes
            WiringHelpers.WireTogether(dllErrorOut, errorIn, id);        // Clean up and merge our error wire with any possible one already present 
            // The return code from the method call supplies the new error's code. dllErrorOut
            // feeds the error input, so an existing error on that wire reaches the output.
            WiringHelpers.WireTogether(dllErrorCode, errorInCode, id);  // Return error code from Matlab dll
            WiringHelpers.WireTogether(errorMessage, errorInSource, id);    // Return error message from Matlab dll

            // Wire 'Error out' to the error tunnel
            return buildErrorClusterNode.OutputTerminals.First((Terminal t) => { return t.DataType.IsError(); });

        }
    }
}
