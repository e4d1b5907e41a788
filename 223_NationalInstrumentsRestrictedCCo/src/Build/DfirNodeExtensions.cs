/*
 * Turns a C code node into dataflow. It builds the native method type from the node's distinct
 * parameters and creates the library call through DfirHelper. Then, for each method parameter
 * matched by name, it connects the node's tunnels to the call's terminals through type
 * conversions. Booleans become 0 or 1 going in and a nonzero test coming out, strings and string
 * arrays are cut at the first "\0", and error outputs pass through DfirHelper's error-handler
 * chain. For in/out errors, the call's own error out is merged with the converted output before it
 * reaches the tunnel. Cancellation is checked between steps and stops scripting early, leaving the
 * nodes already added.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Dfir;

namespace NationalInstruments.Restricted.CCode.Build
{
    internal static class DfirNodeExtensions
    {
        /// <summary>
        /// This let's compiler know how to script a C Node into dfir
        /// </summary>
        public static async Task ScriptCodeDfirAsync(this CNodeDfirNode node, ErrorStructureHelper helper, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested == true)
            {
                return;
            }

            Diagram diagram = helper.CodeDiagram;

            // Distinct parameters are taken from the node's terminals. Each method parameter is
            // later matched to one of them by ParameterName, and the first match is used.
            CTerminalParameter[] variables = ParameterFactory.GetDistinctParametersFromTerminals(node.VariableInfo).ToArray();
            ValriTor methodType = CCodeNode.GetNativeMethodType(node.DllPath, variables);
            MethodCall callLibrary = await DfirHelper.ScriptNativeMethodCallAsync(
                diagram,
                node.NodeDllName,
                methodType,
                node.DllRelativePathToComponent,
                cancellationToken);

            // If cancellation left callLibrary null, the check at the top of each iteration
            // returns before callLibrary is used.
            foreach (ValriTor param in methodType.GetParameters())
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The parameter named "__cnode_func_instance" is skipped, so no node terminal is
                // wired to it.
                if (param.GetName() == "__cnode_func_instance")
                {
                    continue;
                }

                // Attach inputs and outputs
                TerminalInfo vii = callLibrary.GetTerminalInfo(param);
                CTerminalParameter variable = variables.First((CTerminalParameter v) => v.ParameterName == param.GetName());

                // Direction decides which sides of vii are wired: Input uses vii.Input, Output
                // uses vii.Output, and InputOutput uses both for the same variable.
                switch (variable.ParameterDirection)
                {
                    case ParameterDirections.Input:
                        Terminal clnInput = GetInputTerminalForAssociation(diagram, vii.Input, variable.DataType);

                        Terminal clnInputTunnel = helper.GetTunnelTerminalFromNodeTerminal(
                            node.GetTerminalFromVariableName(variable.VariableName, Direction.Input),
                            diagram);
                        WiringHelpers.WireTogether(clnInputTunnel, clnInput, SourceModelIdSource.Root);
                        break;
                    case ParameterDirections.Output:
                        Terminal clnOutput = await GetOutputTerminalForAssociationAsync(diagram, vii.Output, variable.DataType, cancellationToken);

                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        Terminal clnOutputTunnel = helper.GetTunnelTerminalFromNodeTerminal(
                            node.GetTerminalFromVariableName(variable.VariableName, Direction.Output),
                            diagram);
                        WiringHelpers.WireTogether(clnOutputTunnel, clnOutput, SourceModelIdSource.Root);
                        break;
                    case ParameterDirections.InputOutput:
                        // For in/out parameters, connect an associated input and output for the same variable.
                        clnInput = GetInputTerminalForAssociation(diagram, vii.Input, variable.DataType);
                        clnInputTunnel = helper.GetTunnelTerminalFromNodeTerminal(
                            node.GetTerminalFromVariableName(variable.VariableName, Direction.Input),
                            diagram);
                        WiringHelpers.WireTogether(clnInputTunnel, clnInput, SourceModelIdSource.Root);

                        clnOutput = await GetOutputTerminalForAssociationAsync(diagram, vii.Output, variable.DataType, cancellationToken);

                        if (cancellationToken.IsCancellationRequested)
                        {
                            return;
                        }

                        clnOutputTunnel = helper.GetTunnelTerminalFromNodeTerminal(
                            node.GetTerminalFromVariableName(variable.VariableName, Direction.Output),
                            diagram);
                        // Here clnOutput is already the output of the error-handler chain. It is
                        // merged with callLibrary's error out, with the call's error on input 0
                        // and the converted error on input 1, and the merged result feeds the
                        // tunnel.
                        if (clnOutput.DataType.IsError())
                        {
                            // Merge error inout sources for uninitialized in/out errors
                            WiringHelpers.WireTogether(
                                MergeErrorSources(callLibrary.ErrorOutTerminal, clnOutput).OutputTerminals[0],
                                clnOutputTunnel,
                                SourceModelIdSource.Root);
                        }
                        else
                        {
                            WiringHelpers.WireTogether(clnOutputTunnel, clnOutput, SourceModelIdSource.Root);
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Returns the terminal the caller wires its tunnel to. For a Boolean parameter a
        /// BooleanTo0Or1 node is inserted, so true reaches the call as 1 and false as 0; for other
        /// types the call's input is returned unchanged.
        /// </summary>
        private static Terminal GetInputTerminalForAssociation(Diagram diagram, Terminal clnInputTerminal, ValriTor parameterType)
        {
            if (parameterType.IsBoolean())
            {
                BooleanTo0Or1Primitive diagramConstant = BooleanTo0Or1Primitive.Create(diagram);
                WiringHelpers.WireTogether(
                diagramConstant.ZeroOrOneTerminal,
                clnInputTerminal);

                return diagramConstant.BooleanTerminal;
            }

            return clnInputTerminal;
        }

        /// <summary>
        /// Returns the terminal that carries the converted output, and the first matching type
        /// wins. A Boolean becomes a nonzero test (2 gives true, 0 gives false). A string is cut
        /// before its first "\0" ("abc\0xyz" gives "abc"). A 1-D string array gets the same cut per
        /// element in an auto-indexed loop. An error goes through
        /// DfirHelper.GetOutputErrorTerminalAsync, which returns null on cancellation. Any other
        /// type passes through unchanged.
        /// </summary>
        private static async Task<Terminal> GetOutputTerminalForAssociationAsync(Diagram diagram, Terminal clnOutputTerminal, ValriTor parameterType, CompileCancellationToken cancellationToken)
        {
            if (parameterType.IsBoolean()) // cast to boolean
            {
                IsNotEqualTo0Primitive diagramConstant = IsNotEqualTo0Primitive.Create(diagram);
                WiringHelpers.WireTogether(
                    clnOutputTerminal,
                    diagramConstant.XTerminal);

                return diagramConstant.IsXNotEqualTo0Terminal;
            }

            if (parameterType.IsString())
            {
                // Split out after first null found in c string
                SearchOrSplitStringPrimitive searchOrSplit = SearchOrSplitStringPrimitive.Create(diagram);
                WiringHelpers.WireTogether(clnOutputTerminal, searchOrSplit.StringTerminal);
                Terminal carriageReturn = Constant.Create(diagram, "\0", PFTypes.String).OutputTerminal;
                WiringHelpers.WireTogether(carriageReturn, searchOrSplit.SearchStringOrCharTerminal);
                return searchOrSplit.SubstringBeforeMatchTerminal;
            }

            if (parameterType.IsArrayOfType(ValriTorExtensions.IsString, 1))
            {
                // foreach element in a string array, split out \0 endo of string
                ForLoop forLoop = ForLoop.Create(diagram);
                Tunnel inTunnel = forLoop.CreateTunnel(Direction.Input, TunnelMode.AutoIndexing, PFTypes.StringArray1D, PFTypes.String);
                Tunnel outTunnel = forLoop.CreateTunnel(Direction.Output, TunnelMode.AutoIndexing, PFTypes.StringArray1D, PFTypes.String);

                WiringHelpers.WireTogether(
                    clnOutputTerminal,
                    inTunnel.GetOuterTerminal());

                // Match Pattern receives "\0" as its pattern; the text before the match in each
                // element is collected through the auto-indexing output tunnel.
                MatchPatternPrimitive sort = MatchPatternPrimitive.Create(forLoop.Diagram);

                WiringHelpers.WireTogether(
                    inTunnel.GetInnerTerminal(),
                    sort.StringTerminal);

                Terminal carriageReturn = Constant.Create(forLoop.Diagram, "\0", PFTypes.String).OutputTerminal;
                WiringHelpers.WireTogether(
                    carriageReturn,
                    sort.RegularExpressionTerminal);

                WiringHelpers.WireTogether(
                    sort.BeforeSubstringTerminal,
                    outTunnel.GetInnerTerminal());

                return outTunnel.GetOuterTerminal();
            }

            if (parameterType.IsError())
            {
                return await DfirHelper.GetOutputErrorTerminalAsync(diagram, clnOutputTerminal, cancellationToken);
            }

            return clnOutputTerminal;
        }

        /// <summary>
        /// Returns the node rather than a terminal, so callers read its first output. The node is
        /// placed on errorSource1's diagram.
        /// </summary>
        private static MergeErrorsNode MergeErrorSources(Terminal errorSource1, Terminal errorSource2)
        {
            MergeErrorsNode node = MergeErrorsNode.Create(errorSource1.ParentDiagram, 2);
            WiringHelpers.WireTogether(errorSource1, node.InputTerminals[0], SourceModelIdSource.Root);
            WiringHelpers.WireTogether(errorSource2, node.InputTerminals[1], SourceModelIdSource.Root);

            return node;
        }
    }
}
