/*
 * Replaces each SubdiagramNode with a MethodCall whose signature is rebuilt so that one call
 * handles all tokens of a firing. The rebuilt signature adds Error In, Iterations to Execute,
 * Error Out and Iterations Executed, and widens every data parameter by one array dimension.
 * TransformSubdiagramNodes filters the node set and hands each match to TransformSubdiagramNode.
 * That method builds the signature, calls UpdateTerminals, and rewires inputs and then outputs in
 * terminal order, inserting adapter nodes where dimensions differ. It then wires constants to the
 * iteration and error inputs, adds debug points and removes the original node.
 */
using System.Linq;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Defines the <see cref="BehavioralSimulationSubdiagram"/> class.
    /// </summary>
    public static class BehavioralSimulationSubdiagram
    {
        /// <summary>
        /// Transforms the <see cref="SubdiagramNode"/> instances in the set of nodes provided into method calls.
        /// </summary>
        /// <param name="dfirRoot">DFIR root of the DFIR graph transform.</param>
        /// <param name="allNodes">
        /// Set of nodes in the DFIR tree to transform. This may include nodes outside of the scope of this
        /// specific transform.
        /// </param>
        public static void TransformSubdiagramNodes(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes)
        {
            // Only SubdiagramNode entries are transformed; any other node type in allNodes is
            // skipped.
            foreach (SubdiagramNode subdiagramNode in allNodes.OfType<SubdiagramNode>())
            {
                TransformSubdiagramNode(subdiagramNode);
            }
        }

        private static void TransformSubdiagramNode(SubdiagramNode subdiagramNode)
        {
            var parentDiagram = subdiagramNode.ParentDiagram;
            var methodType = subdiagramNode.MethodType;
            var targetName = subdiagramNode.TargetName;
            // The call is first created with the subdiagram's own method type, so the signature
            // read next still carries the unexpanded parameter types used as the basis for
            // expansion.
            var methodCall = MethodCall.Create(parentDiagram, methodType, targetName.CreateCompilableDefinitionName());
            // Read the resolved signature before it is replaced by the expanded one.
            var resolvedOverload = methodCall.MethodSignature;
            var parameters = resolvedOverload.GetParameters();
            // callIndex increases across every added parameter in the order added. With two inputs
            // and one output: Error In is 0, Iterations to Execute 1, the inputs 2 and 3, Error
            // Out 4, Iterations Executed 5, and the output 6.
            int callIndex = 0;

            var signatureParameters = new List<CompileSignatureParameter>();
            signatureParameters.Add(new CompileSignatureParameter("Error In", "Error In", PFTypes.Error,
                NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, callIndex++));
            signatureParameters.Add(new CompileSignatureParameter("Iterations to Execute", "Iterations to Execute", PFTypes.Int32,
                NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed, callIndex++));

            // Inputs are expanded by one dimension so that a single call processes all tokens of a firing.
            var inputParameters = new List<CompileSignatureParameter>();
            // A parameter whose input and output passing rules both allow passing is matched by
            // this loop and the output loop, so it gets two signature entries with different call
            // indices.
            foreach (var parameter in parameters.Where(type => type.GetInputParameterPassingRule() != NIParameterPassingRule.NotAllowed))
            {
                var expandedType = BehavioralSimulationUtilities.ExpandTypeToOneHigherDimension(parameter.GetDataType());
                var parameterName = resolvedOverload.GetUserVisibleParameterName(parameter);
                var signatureParameter = new CompileSignatureParameter(parameterName, parameterName, expandedType,
                    parameter.GetInputParameterPassingRule(), parameter.GetOutputParameterPassingRule(), callIndex++);
                signatureParameters.Add(signatureParameter);
                inputParameters.Add(signatureParameter);
            }

            signatureParameters.Add(new CompileSignatureParameter("Error Out", "Error Out", PFTypes.Error,
                NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended, callIndex++));
            signatureParameters.Add(new CompileSignatureParameter("Iterations Executed", "Iterations Executed", PFTypes.Int32,
                NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended, callIndex++));

            var outputParameters = new List<CompileSignatureParameter>();
            // Output parameters are filtered from the same resolved parameter list, so their
            // relative order follows the resolved signature, as with the inputs.
            foreach (var parameter in parameters.Where(type => type.GetOutputParameterPassingRule() != NIParameterPassingRule.NotAllowed))
            {
                var expandedType = BehavioralSimulationUtilities.ExpandTypeToOneHigherDimension(parameter.GetDataType());
                var parameterName = resolvedOverload.GetUserVisibleParameterName(parameter);
                var signatureParameter = new CompileSignatureParameter(parameterName, parameterName, expandedType,
                    parameter.GetInputParameterPassingRule(), parameter.GetOutputParameterPassingRule(), callIndex++);
                signatureParameters.Add(signatureParameter);
                outputParameters.Add(signatureParameter);
            }

            // The expanded type keeps the compilable name and the declaring type of the resolved
            // overload; only the parameter list differs.
            var expandedMethodType = DfirMethodType.CreateDfirMethodType(targetName.CreateCompilableDefinitionName(), signatureParameters, resolvedOverload.GetDeclaringType());
            // The expanded type becomes the call's signature. UpdateTerminals
            // must run before GetTerminalFromCallIndex so the terminals for the new signature
            // exist.
            methodCall.MethodSignature = expandedMethodType;
            methodCall.UpdateTerminals();

            int terminalIndex = 0;
            // Inputs are paired by position: the nth expanded input parameter is joined to the nth
            // input terminal of the subdiagram node, so both orders must agree.
            foreach (var inputParameter in inputParameters)
            {
                var callTerminal = methodCall.GetTerminalFromCallIndex(inputParameter.CallIndex, Direction.Input);
                var subdiagramTerminal = subdiagramNode.InputTerminals.ElementAt(terminalIndex++);
                var tokenCount = subdiagramTerminal.GetTerminalAttributes().TokenCount;
                // For a parameterized token count, an injected parameterized array constant
                // becomes the terminal's TokenCountTerminal, and the adapters below use it in
                // place of a fixed Int32 constant.
                if (BehavioralSimulationUtilities.IsTokensPerFiringParameterized(subdiagramTerminal))
                {
                    subdiagramTerminal.GetTerminalAttributes().TokenCountTerminal =
                        BehavioralSimulationUtilities.InjectParameterizedArrayConstant(parentDiagram, tokenCount, null, null);
                }

                // When the call expects a 2D array but the ultimate upstream source is 1D, the
                // flat data is expanded into tokens using the token count and ElementsPerToken.
                // The expander output feeds the call, and its input becomes the point where the
                // original wire is attached.
                if (BehavioralSimulationUtilities.GetDimension(inputParameter.ParameterType) == 2 &&
                    BehavioralSimulationUtilities.GetDimension(subdiagramTerminal.GetUltimateSourceTerminal().DataType) == 1)
                {
                    Terminal expandInputTerminal;
                    BehavioralSimulationUtilities.ConnectTerminals(
                        BehavioralSimulationUtilities.Expand1DArrayTokens(
                            BehavioralSimulationUtilities.IsTokensPerFiringParameterized(subdiagramTerminal)
                                ? subdiagramTerminal.GetTerminalAttributes().TokenCountTerminal
                                : Constant.Create(parentDiagram, (int)tokenCount.SingleValue, PFTypes.Int32).OutputTerminal,
                            (int)subdiagramTerminal.GetTerminalAttributes().ElementsPerToken,
                            out expandInputTerminal),
                        callTerminal);
                    // From here callTerminal is the expander's input rather than the call's own
                    // terminal, so the replacement below attaches upstream data to the adapter.
                    callTerminal = expandInputTerminal;
                }
                else if (BehavioralSimulationUtilities.GetDimension(inputParameter.ParameterType) !=
                         BehavioralSimulationUtilities.GetDimension(subdiagramTerminal.GetUltimateSourceTerminal().DataType))
                {
                    // Any other dimension mismatch, such as a scalar source feeding a 1D
                    // parameter, is bridged by a single-element Build Array. Its element input
                    // then takes the original connection.
                    var buildArrayNode = BuildArrayNode.Create(parentDiagram, 1, false);
                    BehavioralSimulationUtilities.ConnectTerminals(buildArrayNode.ArrayOutTerminal, callTerminal);
                    callTerminal = buildArrayNode.GetElementInTerminal(0);
                }

                // callTerminal is now either the call's terminal or an adapter input, so the
                // subdiagram's incoming connection moves to whichever one applies.
                BehavioralSimulationUtilities.ReplaceInputTerminal(subdiagramTerminal, callTerminal);
            }

            terminalIndex = 0;
            var debugOutputTerminals = new List<Terminal>();
            foreach (var outputParameter in outputParameters)
            {
                var callTerminal = methodCall.GetTerminalFromCallIndex(outputParameter.CallIndex, Direction.Output);
                var subdiagramTerminal = subdiagramNode.OutputTerminals.ElementAt(terminalIndex++);
                var tokenCount = subdiagramTerminal.GetTerminalAttributes().TokenCount;
                if (BehavioralSimulationUtilities.IsTokensPerFiringParameterized(subdiagramTerminal))
                {
                    subdiagramTerminal.GetTerminalAttributes().TokenCountTerminal =
                        BehavioralSimulationUtilities.InjectParameterizedArrayConstant(parentDiagram, tokenCount, null, null);
                }

                // When at most one token leaves per firing, element 0 of the expanded output array
                // is indexed out, undoing the added dimension for downstream consumers.
                if (tokenCount.MaximumValue == 1)
                {
                    var arrayIndexNode = ArrayIndexNode.Create(parentDiagram, 1, 1);
                    BehavioralSimulationUtilities.ConnectTerminals(callTerminal, arrayIndexNode.ArrayInTerminal);
                    BehavioralSimulationUtilities.CreateAndConnectConstant(parentDiagram, 0, PFTypes.Int32,
                        new[] { arrayIndexNode.GetIndexTerminal(0, 0) });
                    callTerminal = arrayIndexNode.GetElementOutTerminal(0);
                }
                else if (BehavioralSimulationUtilities.GetDimension(outputParameter.ParameterType) == 2)
                {
                    Terminal concatenateInputTerminal;
                    var concatenatedTerminal = BehavioralSimulationUtilities.Concatenate2DArrayTokens(
                        BehavioralSimulationUtilities.IsTokensPerFiringParameterized(subdiagramTerminal)
                            ? subdiagramTerminal.GetTerminalAttributes().TokenCountTerminal
                            : Constant.Create(parentDiagram, (int)tokenCount.SingleValue, PFTypes.Int32).OutputTerminal,
                        (int)subdiagramTerminal.GetTerminalAttributes().ElementsPerToken,
                        out concatenateInputTerminal);
                    BehavioralSimulationUtilities.ConnectTerminals(callTerminal, concatenateInputTerminal);
                    callTerminal = concatenatedTerminal;
                }

                // Downstream sinks of the subdiagram terminal are moved to the adapted terminal,
                // which may differ from the call's own output.
                BehavioralSimulationUtilities.ReplaceOutputTerminal(subdiagramTerminal, callTerminal);
                // Debug output terminals collect the adapted terminals, so debugging sees the same
                // values that downstream nodes receive.
                debugOutputTerminals.Add(callTerminal);
            }

            // Iterations to Execute is fixed at 1, so each call runs once and processes a whole
            // firing at a time. Index 1 relies on this parameter being added second.
            BehavioralSimulationUtilities.CreateAndConnectConstant(parentDiagram, 1, PFTypes.Int32,
                new[] { methodCall.GetTerminalFromCallIndex(signatureParameters[1].CallIndex, Direction.Input) });
            // Error In receives the default error value. signatureParameters[0] is valid only
            // because Error In is always added first.
            BehavioralSimulationUtilities.CreateAndConnectConstant(parentDiagram, PFTypes.Error.CreateDefaultValue(), PFTypes.Error,
                new[] { methodCall.GetTerminalFromCallIndex(signatureParameters[0].CallIndex, Direction.Input) });

            // Both debug points read DebugProxyId and the identifier from the subdiagram node, so
            // they must be created before the node is removed on the next lines.
            BehavioralSimulationDebugging.CreateBeforeDebugPoint(methodCall, subdiagramNode.GetActorAttributes().DebugProxyId);
            BehavioralSimulationDebugging.CreateNodeDebugPoint(methodCall, BehavioralSimulationUtilities.Identifier(subdiagramNode), debugOutputTerminals.ToArray());
            subdiagramNode.RemoveFromGraph();
        }
    }
}
