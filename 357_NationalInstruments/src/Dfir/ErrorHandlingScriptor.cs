using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Wraps routines to simplify the task of building DFIR for error handling.
    /// </summary>
    public static class ErrorHandlingScriptor
    {
        /// <summary>
        /// Creates a Case i.e. a Boolean CaseStructure with an Error tunnel.  The diagram with TRUE status is Case 0 - "No Error"; 
        /// FALSE status is Case 1 - "Error".
        /// </summary>
        /// <param name="parentDiagram">The diagram where the Case structure will be created.</param>
        /// <returns>A <see cref="ErrorCaseStructureSnippet"/> with boolean Case structure containing an Error tunnel.</returns>
        public static ErrorCaseStructureSnippet ScriptErrorCaseStructure(Diagram parentDiagram)
        {
            return ErrorCaseStructureSnippet.Create(parentDiagram);
        }

        /// <summary>
        /// Creates a Case i.e. a Boolean CaseStructure with an Error tunnel.  The diagram with TRUE status is Case 0 - "No Error"; 
        /// FALSE status is Case 1 - "Error".  Wires the input Error tunnel to the output Error tunnel of the "No Error" Case.
        /// </summary>
        /// <param name="parentDiagram">The diagram where the Case structure will be created.</param>
        /// <returns>A <see cref="ErrorCaseStructureSnippet"/> with boolean Case structure containing an Error tunnel.</returns>
        public static ErrorCaseStructureSnippet ScriptErrorCaseStructureWithNoErrorDiagramPassingThroughWiredInputError(Diagram parentDiagram)
        {
            // The caller still has to wire the error input tunnel and the "Error" diagram; only
            // the "No Error" case passes the input through unchanged here.
            var snippet = ScriptErrorCaseStructure(parentDiagram);
            // Using the parent node's source model id ties the pass-through wire to the case
            // structure for error reporting.
            WiringHelpers.WireTogether(
                snippet.InputTunnelInnerTerminalOnNoErrorDiagram,
                snippet.OutputTunnelInnerTerminalOnNoErrorDiagram,
                SourceModelIdSource.SourceParentNode);
            return snippet;
        }
        
        /// <summary>
        /// Creates a Case i.e. a Boolean CaseStructure with an Error tunnel.  The diagram with TRUE status is Case 0 - "No Error"; 
        /// FALSE status is Case 1 - "Error".  Wires the input Error tunnel to the output Error tunnel of the "Error" Case.
        /// </summary>
        /// <param name="parentDiagram">The diagram where the Case structure will be created.</param>
        /// <returns>A <see cref="ErrorCaseStructureSnippet"/> with boolean Case structure containing an Error tunnel.</returns>
        public static ErrorCaseStructureSnippet ScriptErrorCaseStructureWithErrorDiagramPassingThroughWiredInputError(Diagram parentDiagram)
        {
            // Mirror of the method above: here the "Error" case passes the input through and the
            // "No Error" diagram is left for the caller to fill.
            var snippet = ScriptErrorCaseStructure(parentDiagram);
            WiringHelpers.WireTogether(
                snippet.InputTunnelInnerTerminalOnErrorDiagram,
                snippet.OutputTunnelInnerTerminalOnErrorDiagram,
                SourceModelIdSource.SourceParentNode);
            return snippet;
        }

        /// <summary>
        /// Scripts a DFIR snippet to construct the functionality of the FGV "buildErrorCluster.vi" which calls "Write to call chain.vi" if the passed in error cluster is in error, or passes through the error cluster as is if the passed in error cluster has no error.
        /// </summary>
        /// <param name="diagram">The diagram where the new functionality will be created.</param>
        /// <param name="errorInSourceTerminal">The boolean input (error wire, not the whole Error Cluster).</param>
        /// <param name="nodeNameSourceTerminal">The a string parameter "Node name".</param>
        /// <returns>the boolean output of the Error Cluster.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when the diagram, source terminals are <c>null</c>.
        /// </exception>
        public static async Task<Terminal> ScriptWriteCallChainWhenInputHasErrorAsync(Diagram diagram, Terminal errorInSourceTerminal, Terminal nodeNameSourceTerminal)
        {
            // The "No Error" case forwards the input untouched, so the call chain is written only
            // when the incoming error is set.
            var errorSnippet = ErrorHandlingScriptor.ScriptErrorCaseStructureWithNoErrorDiagramPassingThroughWiredInputError(diagram);
            // The external error source feeds the case selector through the structure's error
            // input terminal; without it the selector and both input tunnels stay unwired.
            WiringHelpers.WireTogether(
                errorInSourceTerminal,
                errorSnippet.ErrorInTerminal,
                SourceModelIdSource.NoSourceModelId);
            // The helper is scripted inside the "Error" diagram and fed from that diagram's input
            // tunnel, so its result must land on the same case's output tunnel or that case
            // produces no error out.
            WiringHelpers.WireTogether(
                await ErrorHandlingScriptor.ScriptDfirToWriteCallChainToErrorSourceAndReturnErrorOutTerminalAsync(
                    errorSnippet.ErrorDiagram, nodeNameSourceTerminal, errorSnippet.InputTunnelInnerTerminalOnErrorDiagram),
                errorSnippet.OutputTunnelInnerTerminalOnErrorDiagram,
                SourceModelIdSource.NoSourceModelId);
            // The returned terminal is outside the structure, so callers wire downstream logic to
            // the merged result of both cases.
            return errorSnippet.ErrorOutTerminal;
        }
        
        /// <summary>
        /// Scripts a DFIR snippet to construct the functionality of the FGV "buildErrorCluster.vi".
        /// </summary>
        /// <param name="diagram">The diagram where the new functionality will be created.</param>
        /// <param name="errorCodeSourceTerminal">The int32 error code terminal.</param>
        /// <param name="errorDescriptionSourceTerminal">The string error description terminal.</param>
        /// <returns>The boolean Status sub-terminal of the Error Cluster.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when the diagram, source terminals are <c>null</c>.
        /// </exception>
        public static async Task<Terminal> ScriptBuildErrorClusterAsync(Diagram diagram, Terminal errorCodeSourceTerminal, Terminal errorDescriptionSourceTerminal)
        {
            // The dependency is resolved by name and the first match is taken; an empty result
            // throws from First, so the standard library export has to be resolvable from this
            // diagram.
            var resolvedEnvoy = (await ResolveUtilities.ResolveDependencyAsync(diagram, StandardLibraryExports.BuildErrorClusterMethodName)).First();
            var toBeCalledMethodInfo = resolvedEnvoy.Signature;
            // Fails fast if the resolved envoy carries no usable signature, before a method call
            // node is built from it.
            toBeCalledMethodInfo.VerifyTypeValueIsNotUnset("methodInfo");
            var buildErrorClusterNode = MethodCall.Create(diagram, toBeCalledMethodInfo, resolvedEnvoy.Name.AsCompilableDefinitionName);
            // Terminals are found by data type rather than position, which assumes the signature
            // has exactly one Int32 input and one string input; a second input of either type
            // would make the choice ambiguous.
            var errorCodeTerminal = buildErrorClusterNode.InputTerminals.First(t => t.DataType == SolvaNia.Int32);
            var errorDescriptionTerminal = buildErrorClusterNode.InputTerminals.First(t => t.DataType.IsString());
            
            WiringHelpers.WireTogether(errorCodeSourceTerminal, errorCodeTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorDescriptionSourceTerminal, errorDescriptionTerminal, SourceModelIdSource.NoSourceModelId);
            // Again picked by type, so the first error-typed output is taken as the built cluster.
            return buildErrorClusterNode.OutputTerminals.First(t => t.DataType.IsError());
        }

        /// <summary>
        /// Scripts a DFIR snippet to construct the functionality of the FGV "writeCallChain.vi"
        /// </summary>
        /// <param name="diagram">The diagram where the new functionality will be created.</param>
        /// <param name="nodeNameSourceTerminal">The string node name terminal.</param>
        /// <param name="errorSourceTerminal">The input error terminal.</param>
        /// <returns>The output error terminal.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown when the diagram, source terminals are <c>null</c>.
        /// </exception>
        private static async Task<Terminal> ScriptDfirToWriteCallChainToErrorSourceAndReturnErrorOutTerminalAsync(Diagram diagram, Terminal nodeNameSourceTerminal, Terminal errorSourceTerminal)
        {
            // Same resolve-by-name pattern as building the error cluster; throws if the call chain
            // export cannot be found.
            var resolvedEnvoy = (await ResolveUtilities.ResolveDependencyAsync(diagram, StandardLibraryExports.WriteCallChainMethodName)).First();
            var toBeCalledMethodInfo = resolvedEnvoy.Signature;
            toBeCalledMethodInfo.VerifyTypeValueIsNotUnset("methodInfo");
            var writeCallChainNode = MethodCall.Create(diagram, toBeCalledMethodInfo, resolvedEnvoy.Name.AsCompilableDefinitionName);
            // Input and output terminals are matched by data type, assuming one error input, one
            // 1D string array input and one error output.
            var errorInTerminal = writeCallChainNode.InputTerminals.First(t => t.DataType.IsError());
            var nodeNamesTerminal = writeCallChainNode.InputTerminals.First(t => t.DataType == SolvaNia.StringArray1D);
            var errorOutTerminal = writeCallChainNode.OutputTerminals.First(t => t.DataType.IsError());

            // create a string array with the callchain
            var localCallChain = new CallChain(diagram);
            // The call chain node's output type is set explicitly so the build array node below
            // can infer a 1D string array.
            localCallChain.OutputTerminal.DataType = SolvaNia.StringArray1D;
            // Two inputs in concatenate mode: the node name element joined with the local call
            // chain array gives one flat string array.
            var buildArrayNode = BuildArrayNode.Create(diagram, 2, true);
            // Index 0 takes the node name so it heads the resulting array, before the caller's
            // chain.
            WiringHelpers.WireTogether(buildArrayNode.InputTerminals[0], nodeNameSourceTerminal, SourceModelIdSource.NoSourceModelId);
            // order of callchain is ["calledNodeName", "callingDiagramName"]!
            WiringHelpers.WireTogether(buildArrayNode.InputTerminals[1], localCallChain.OutputTerminal, SourceModelIdSource.NoSourceModelId);   
            
            WiringHelpers.WireTogether(errorSourceTerminal, errorInTerminal, SourceModelIdSource.NoSourceModelId);
            // The concatenated array is what the call chain method receives as its node names.
            WiringHelpers.WireTogether(buildArrayNode.ArrayOutTerminal, nodeNamesTerminal, SourceModelIdSource.NoSourceModelId);
            return errorOutTerminal;
        }
    }
}
