using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Services;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;


namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Represents the transform that sets up and validates token count attributes for all tokens.
    /// </summary>
    public class ParameterTerminalTransform : IAsyncDfirTransform
    {
        private readonly bool _removeConstants;

        /// <summary>
        /// Creates a new instance of the ParameterTerminalTransform transform.
        /// </summary>
        /// <param name="removeConstants">Specifies if constants (whose only terminal is the parameter terminal) should be removed from the diagram</param>
        public ParameterTerminalTransform(bool removeConstants)
        {
            _removeConstants = removeConstants;
        }

        /// <inheritdoc />
        public System.Threading.Tasks.Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Marks this transform's message category as changed for this pass, before any
            // terminal messages in that category are set.
            dfirRoot.MarkErrorCategoryChanged(DspDiagramMessages.ParameterTerminalTransformCategory);

            // The node list is taken before the loop so that changes decomposition makes to the
            // diagram, such as removing constants, do not disturb the enumeration.
            var nodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<IParameterizedNodeDecomposer>().ToList();
            foreach (IParameterizedNodeDecomposer nodeToDecompose in nodes)
            {
                var node = (Node)nodeToDecompose;
                var parameterTerminals = node.Terminals.Where(terminal => terminal.IsParameterTerminal());
                
                // Nodes with errors, or with an errored parameter terminal, are skipped entirely,
                // so their IsParameterized flag and token counts are left as they were.
                if (!node.HasAnyErrors()
                    && !parameterTerminals.Any(terminal => terminal.HasAnyErrors()))
                {
                    // Cleared before decomposing because SetupAndValidateTokenCountAttributes only
                    // ever sets IsParameterized to true, when a parameter port is found. Without
                    // this reset, a flag left from an earlier pass would keep the node on the
                    // parameterized paths.
                    node.GetActorAttributes().IsParameterized = false;
                    nodeToDecompose.DecomposeParameterTerminal(_removeConstants);
                }
            }

            // If the compile is abandoned, the clump update is skipped and the task completes
            // normally.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return AsyncHelpers.CompletedTask;
            }

            // Update clump nodes parameterized dfir attributes. We need to do this after DecomposeParameterTerminal on all the nodes has been called.
            var clumpNodes = dfirRoot.BlockDiagram.GetAllNodes().OfType<ClumpNode>().Where(c => ((Node)c).GetActorAttributes().IsParameterized);
            // ToList fixes the set of clumps before any of them is updated.
            foreach (ClumpNode clumpNode in clumpNodes.ToList())
            {
                clumpNode.UpdateParameterizedDfirAttributes();
            }

            // All the work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determines if the request token counts were succesfully setup.
        /// </summary>
        /// <param name="node">The node the token count terminal is on.</param>
        /// <param name="parameterTerminal">The parameter terminal to get the parameter value from.</param>
        /// <param name="tokenCountTerminal">The terminal to setup the token count on.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="removeConstants">Specifies if constants (whose only terminal is the parameter terminal) should be removed from the diagram</param>
        public static bool SetupAndValidateTokenCountAttributes(Node node, Terminal parameterTerminal, Terminal tokenCountTerminal, ref uint parameterValue, bool removeConstants)
        {
            // The single terminal is wrapped in a one-element list, so both overloads share the
            // same rules.
            return SetupAndValidateTokenCountAttributes(node, parameterTerminal, new List<Terminal> { tokenCountTerminal }, ref parameterValue, removeConstants);
        }

        /// <summary>
        /// Determines if the request token counts were succesfully setup.
        /// </summary>
        /// <param name="node">The node the token count terminal is on.</param>
        /// <param name="parameterTerminal">The parameter terminal to get the parameter value from.</param>
        /// <param name="tokenCountTerminals">The terminals to setup the token count on.</param>
        /// <param name="parameterValue">The parameter value.</param>
        /// <param name="removeConstants">Specifies if constants (whose only terminal is the parameter terminal) should be removed from the diagram</param>
        public static bool SetupAndValidateTokenCountAttributes(Node node, Terminal parameterTerminal, IList<Terminal> tokenCountTerminals, ref uint parameterValue, bool removeConstants)
        {
            node.DfirRoot.GetCompileInfo();

            var nodeActorAttributes = node.GetActorAttributes();
            // When the terminal is unwired, the caller's incoming parameterValue is used unchanged
            // as the static count.
            if (!parameterTerminal.IsConnected)
            {
                SetupStaticTokenCountAttribute(node, parameterValue, tokenCountTerminals);
                return true;
            }
            
            // The ultimate source is used so that wiring through intermediate nodes is traced back
            // to the constant, port or tunnel that supplies the value.
            Node sourceNode = parameterTerminal.GetUltimateSourceTerminal().ParentNode;
            
            var constant = sourceNode as Constant;
            if (constant != null)
            {
                parameterValue = CalculateParameterValue(constant);
                SetupStaticTokenCountAttribute(node, parameterValue, tokenCountTerminals);
                // Runs after the token counts are set from the constant's value, because it may
                // remove the constant or unwire the terminal that the value was read from.
                HandleConstantConnection(constant, nodeActorAttributes, parameterTerminal, removeConstants);
                return true;
            }

            var parameterAccessor = sourceNode as DataAccessor;
            // Only data accessors that are parameter ports are accepted. Any other accessor falls
            // through to the connection error.
            if (parameterAccessor != null && parameterAccessor.IsParameterPort())
            {
                parameterValue = CalculateParameterValue(parameterAccessor);
                SetupParameterizedTokenCountAttribute(node, parameterAccessor, tokenCountTerminals);
                // Setting this flag later selects the parameterized branches in
                // SetupTimingAttributes and SetupTokenCountSumOfTokenCountsAttribute. Those
                // methods must be called after this one.
                nodeActorAttributes.IsParameterized = true;
                return true;
            }

            var tunnel = sourceNode as Tunnel;
            // A tunnel that uses its default when unwired gives the value 0.
            if (tunnel != null && tunnel.UseDefaultIfUnwired)
            {
                parameterValue = 0;
                SetupStaticTokenCountAttribute(node, parameterValue, tokenCountTerminals);
                return true;
            }

            // For any other source, the token count terminals and parameterValue are left
            // untouched, and the caller receives false.
            parameterTerminal.SetDfirMessage(new DfirMessage(MessageSeverity.Error, DspDiagramMessages.ParameterTerminalTransformCategory, DspDiagramErrorMessage.InvalidParameterTerminalConnection));
            return false;
        }
        
        /// <summary>
        /// Sets up the sum of token counts attribute on a token count terminal.
        /// </summary>
        /// <param name="node">The node the token count terminal is on.</param>
        /// <param name="tokenCounts">The token counts to sum.</param>
        /// <param name="tokenCountTerminal">The terminal to setup the token count on.</param>
        public static void SetupTokenCountSumOfTokenCountsAttribute(Node node, IList<ITokenCount> tokenCounts, Terminal tokenCountTerminal)
        {
            DspDiagramCompileInfo compileInfo = node.DfirRoot.GetCompileInfo();
            ITokenCount tokenCount;
            if (node.GetActorAttributes().IsParameterized)
            {
                tokenCount = new TokenCountSumOfParameters(node.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations, tokenCounts);
            }
            else
            {
                // In the static case each count's single value is coerced and then summed. For
                // example, 4 and 6 give 10, and an empty list gives 0. Enumerable.Sum over int
                // throws OverflowException if the total exceeds int range.
                tokenCount = StaticTokenCount.Create((uint)tokenCounts.Select(val => ((int)val.SingleValue).CoerceStreamLength()).Sum());
            }

            tokenCountTerminal.SetTokenCount(tokenCount);
            // The same instance is stored on the terminal and in the compile info. A later call
            // for the same terminal overwrites both.
            compileInfo.CalculatedTokenCounts[tokenCountTerminal] = tokenCount;
        }

        /// <summary>
        /// Sets up a static token count attribute.
        /// </summary>
        /// <param name="node">The node the token count terminal is on.</param>
        /// <param name="constantParameterValue">The parameter value.</param>
        /// <param name="tokenCountTerminals">The terminals to setup the token count on.</param>
        private static void SetupStaticTokenCountAttribute(Node node, uint constantParameterValue, IEnumerable<Terminal> tokenCountTerminals)
        {
            var diagramAttributes = node.DfirRoot.GetCompileInfo();
            // One static token count instance is shared by all the given terminals.
            var tokenCount = StaticTokenCount.Create(constantParameterValue.CoerceStreamLength());
            foreach (Terminal t in tokenCountTerminals)
            {
                t.SetTokenCount(tokenCount);
                diagramAttributes.CalculatedTokenCounts[t] = tokenCount;
            }
        }

        /// <summary>
        /// Sets up a parameterized token count attribute.
        /// </summary>
        /// <param name="node">The node the token count terminal is on.</param>
        /// <param name="parameterAccessor">The parameter port the token count depends on.</param>
        /// <param name="tokenCountTerminals">The terminals to setup the token count on.</param>
        private static void SetupParameterizedTokenCountAttribute(Node node, DataAccessor parameterAccessor, IEnumerable<Terminal> tokenCountTerminals)
        {
            var compileInfo = node.DfirRoot.GetCompileInfo();
            ContentId parameterIdentifier = parameterAccessor.DfirRoot.GetDataAccessorAttributes(parameterAccessor).ParameterIdentifier;
            var allConfigurations = node.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations;

            // One instance, tied to this parameter's identifier and evaluated across all
            // configurations, is shared by all the terminals.
            ITokenCount tokenCount = new TokenCountThatDependsOnSingleParameter(parameterIdentifier, allConfigurations);
            foreach (Terminal t in tokenCountTerminals)
            {
                t.SetTokenCount(tokenCount);
                compileInfo.CalculatedTokenCounts[t] = tokenCount;
            }
        }

        /// <summary>
        /// Sets up the timing attributes for the provided token count terminals with the token count operations.
        /// </summary>
        /// <param name="node">The node with the operations.</param>
        /// <param name="tokenCount">The token count to perform the operations with.</param>
        /// <param name="executionTimeOperation">The execution time operation.</param>
        /// <param name="initiationIntervalOperation">The initiation interval operation.</param>
        public static void SetupTimingAttributes(Node node, ITokenCount tokenCount, Func<int, int> executionTimeOperation, Func<int, int> initiationIntervalOperation)
        {
            var compileInfo = node.DfirRoot.GetCompileInfo();
            var actorAttributes = node.GetActorAttributes();
	        IExecutionTime executionTime;
	        IInitiationInterval initiationInterval;
	        // IsParameterized must already be set for this node. In the static branch only
	        // SingleValue is read.
	        if (actorAttributes.IsParameterized)
	        {
                var configurations = node.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations;
                executionTime = new ParameterizedTime(configurations, tokenCount, executionTimeOperation);
                initiationInterval = new ParameterizedTime(configurations, tokenCount, initiationIntervalOperation);
	        }
	        else
	        {
                // In the static case the operations run once, right away. For example, a count of
                // 8 with n => n + 2 gives an execution time of 10.
                executionTime = StaticExecutionTime.Create(executionTimeOperation((int)tokenCount.SingleValue));
                initiationInterval = StaticInitiationInterval.Create(initiationIntervalOperation((int)tokenCount.SingleValue));
            }
            
            SetExecutionTimeAndInitiationInterval(node, actorAttributes, compileInfo, executionTime, initiationInterval);
        }

        /// <summary>
        /// Sets up the timing attributes for the provided token count terminals with the token count operations.
        /// </summary>
        /// <param name="node">The node with the operations.</param>
        /// <param name="tokenCounts">The token counts to perform the operations with.</param>
        /// <param name="executionTimeOperation">The execution time operation.</param>
        /// <param name="initiationIntervalOperation">The initiation interval operation.</param>
        public static void SetupTimingAttributes(Node node, IList<ITokenCount> tokenCounts, Func<IList<int>, int> executionTimeOperation, Func<IList<int>, int> initiationIntervalOperation)
        {
            var compileInfo = node.DfirRoot.GetCompileInfo();
            var actorAttributes = node.GetActorAttributes();
            IExecutionTime executionTime;
            IInitiationInterval initiationInterval;
            if (actorAttributes.IsParameterized)
            {
                var configurations = node.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations;
                executionTime = new ParameterizedTime(configurations, tokenCounts, executionTimeOperation);
                initiationInterval = new ParameterizedTime(configurations, tokenCounts, initiationIntervalOperation);
            }
            else
            {
                // The values are passed in the same order as tokenCounts.
                executionTime = StaticExecutionTime.Create(executionTimeOperation(tokenCounts.Select(i => (int)i.SingleValue).ToList()));
                initiationInterval = StaticInitiationInterval.Create(initiationIntervalOperation(tokenCounts.Select(i => (int)i.SingleValue).ToList()));
            }

            SetExecutionTimeAndInitiationInterval(node, actorAttributes, compileInfo, executionTime, initiationInterval);
        }

        /// <summary>
        /// Sets up the timing and shape attributes for the provided node based on the configurations of the attributes on the inner diagram.
        /// </summary>
        /// <param name="node">The diagram to retrieve configurations from.</param>
        public static void SetupParameterTerminalAndNodeAttributes(SubdiagramNode node)
        {
            var actorAttributes = node.GetActorAttributes();
            actorAttributes.IsParameterized = false;
            var diagramAttributes = node.DfirRoot.GetCompileInfo();
            var allConfigurations = node.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations;

            // A single parameter terminal fed by a parameter port makes every parameterized port
            // and time of the subdiagram vary per configuration.
            actorAttributes.IsParameterized = IsSubdiagramParameterized(node);
            foreach (Terminal terminal in node.Terminals)
            {
                // Ports the method type does not report fall back to StaticTokenCount.Default.
                // Non-parameterized counts are set on the terminal but not recorded in
                // CalculatedTokenCounts.
                ITokenCount tokenCount = node.MethodType.GetPortTokenCount(node.GetUserDefinedNameForSideIndexName(terminal.Name)) ?? StaticTokenCount.Default;
                if (tokenCount.IsParameterized)
                {
                    if (actorAttributes.IsParameterized)
                    {
                        // One value is stored per configuration index. Each configuration's
                        // calling values are first translated into the subdiagram's own parameter
                        // values.
                        tokenCount = new FullyParameterizedTokenCount(allConfigurations.Count);
                        foreach (var configurationIndexEntry in allConfigurations)
                        {
                            var configurationIndex = configurationIndexEntry.Key;
                            var tokenCountValue = GetSubdiagramTokenCountForCallingDiagramParameterValues(node, configurationIndexEntry.Value, terminal);
                            ((FullyParameterizedTokenCount)tokenCount).SetAttributeValueForConfigurationIndex(configurationIndex, tokenCountValue);
                        }
                        diagramAttributes.CalculatedTokenCounts[terminal] = tokenCount;
                    }
                    else
                    {
                        // With no parameter port upstream, the subdiagram count is evaluated once,
                        // with values taken only from wired constants.
                        tokenCount = StaticTokenCount.Create(GetSubdiagramTokenCountForCallingDiagramParameterValues(node, null, terminal));
                        diagramAttributes.CalculatedTokenCounts[terminal] = tokenCount;
                    }
                }
                terminal.SetTokenCount(tokenCount);
            }

            IExecutionTime executionTime = node.MethodType.GetExecutionTime();
            if (executionTime.IsParameterized)
            {
                if (actorAttributes.IsParameterized)
                {
                    // Same per-configuration evaluation as for the token counts, applied to
                    // execution time.
                    executionTime = new FullyParameterizedInitiationIntervalOrExecutionTime(allConfigurations.Count);
                    foreach (var configurationIndexEntry in allConfigurations)
                    {
                        var configurationIndex = configurationIndexEntry.Key;
                        var parameterValues = GetSubdiagramParameterValuesFromCallingParameterValues(node, configurationIndexEntry.Value);
                        var executionTimeValue = node.MethodType.GetExecutionTime(parameterValues);
                        ((FullyParameterizedInitiationIntervalOrExecutionTime)executionTime).SetAttributeValueForConfigurationIndex(configurationIndex, executionTimeValue);
                    }
                }
                else
                {
                    var parameterValues = GetSubdiagramParameterValuesFromCallingParameterValues(node, null);
                    executionTime = StaticExecutionTime.Create(node.MethodType.GetExecutionTime(parameterValues));
                }
            }

            IInitiationInterval initiationInterval = node.MethodType.GetInitiationInterval();
            if (initiationInterval.IsParameterized)
            {
                if (actorAttributes.IsParameterized)
                {
                    // Same per-configuration evaluation as for the token counts, applied to
                    // initiation interval.
                    initiationInterval = new FullyParameterizedInitiationIntervalOrExecutionTime(allConfigurations.Count);
                    foreach (var configurationIndexEntry in allConfigurations)
                    {
                        var configurationIndex = configurationIndexEntry.Key;
                        var parameterValues = GetSubdiagramParameterValuesFromCallingParameterValues(node, configurationIndexEntry.Value);
                        var initiationIntervalValue = node.MethodType.GetInitiationInterval(parameterValues);
                        ((FullyParameterizedInitiationIntervalOrExecutionTime)initiationInterval).SetAttributeValueForConfigurationIndex(configurationIndex, initiationIntervalValue);
                    }
                }
                else
                {
                    var parameterValues = GetSubdiagramParameterValuesFromCallingParameterValues(node, null);
                    initiationInterval = StaticInitiationInterval.Create(node.MethodType.GetInitiationInterval(parameterValues));
                }
            }
            
            SetExecutionTimeAndInitiationInterval(node, actorAttributes, diagramAttributes, executionTime, initiationInterval);
        }

        /// <summary>
        /// Determines if the provided subdiagram node is parameterized.
        /// </summary>
        /// <param name="node">The subdiagram node.</param>
        private static bool IsSubdiagramParameterized(SubdiagramNode node)
        {
            
            // Returns at the first parameter terminal whose upstream source is a parameter port.
            foreach (Terminal terminal in node.GetActorAttributes().ParameterTerminalsDSPDOrdered)
            {
                if (terminal.GetUpstreamParameterPort() != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the ExecutionTime and InitiationInterval for the node.
        /// </summary>
        /// <param name="node">The node to set the attributes on.</param>
        /// <param name="nodeActorAttributes">The ActorAttributes for the node</param>
        /// <param name="compileInfo">The DspDiagramCompileInfo for the node</param>
        /// <param name="executionTime">The execution time for the node</param>
        /// <param name="initiationInterval">The initiation interval for the node</param>
        private static void SetExecutionTimeAndInitiationInterval(Node node, ActorAttributes nodeActorAttributes, DspDiagramCompileInfo compileInfo,
            IExecutionTime executionTime, IInitiationInterval initiationInterval)
        {
            nodeActorAttributes.ExecutionTime = executionTime;
            nodeActorAttributes.InitiationInterval = initiationInterval;
        }

        /// <summary>
        /// Grabs the token count for a given terminal on the input subdiagram node for the provided parameter values
        /// from the calling diagram.
        /// </summary>
        /// <param name="node">The subdiagram node on the calling diagram.</param>
        /// <param name="callingDiagramParameterValues">The array of parameter values on the calling diagram corresponding to the parameter terminals that have been connected.</param>
        /// <param name="terminal">The terminal we are finding the subdiagram token count for.</param>
        private static uint GetSubdiagramTokenCountForCallingDiagramParameterValues(SubdiagramNode node, IDictionary<ContentId, int> callingDiagramParameterValues, Terminal terminal)
        {
            Dictionary<ContentId, int> subdiagramParameterValues = GetSubdiagramParameterValuesFromCallingParameterValues(node, callingDiagramParameterValues);
            return node.MethodType.GetPortTokenCount(node.GetUserDefinedNameForSideIndexName(terminal.Name), subdiagramParameterValues);
        }

        /// <summary>
        /// Get the subdiagram parameter values for the calling diagram parameter values. 
        /// </summary>
        /// <param name="node">The subdiagram node in the calling diagram.</param>
        /// <param name="callingDiagramParameterValues">The parameter values for the calling diagram.</param>
        private static Dictionary<ContentId, int> GetSubdiagramParameterValuesFromCallingParameterValues(SubdiagramNode node, IDictionary<ContentId, int> callingDiagramParameterValues)
        {
            // The result is keyed by the subdiagram's own parameter identifiers. Parameter
            // terminals that are unwired or fed by some other kind of node add no entry.
            var subdiagramParameterValues = new Dictionary<ContentId, int>();
            
            foreach (Terminal terminal in node.Terminals)
            {
                if (node.MethodType.IsParameterPort(node.GetUserDefinedNameForSideIndexName(terminal.Name)))
                {
                    ContentId parameterIdentifier = node.MethodType.GetPortIdentifier(node.GetUserDefinedNameForSideIndexName(terminal.Name));
                    // Only the immediate source is examined here, unlike
                    // SetupAndValidateTokenCountAttributes, which follows the ultimate source.
                    var upstreamTerminal = terminal.GetImmediateSourceTerminal();
                    if (upstreamTerminal != null)
                    {
                        Node upstreamNode = upstreamTerminal.ParentNode;
                        if (upstreamNode.IsParameterPort())
                        {
                            // Since we are retrieving the parameter value of the subdiagram from the enclosing diagram, 
                            // the parameter identifier/name is the key into the dictionary of parameter values.
                            ContentId parameterName = upstreamNode.DfirRoot.GetDataAccessorAttributes((DataAccessor)upstreamNode).ParameterIdentifier;
                            if (callingDiagramParameterValues.ContainsKey(parameterName)) // parameter might not be present when the termiantl has not yet connected to a parameter port.
                            {
                                // Translates the key from the calling diagram's parameter
                                // identifier to the subdiagram's parameter identifier.
                                subdiagramParameterValues[parameterIdentifier] = callingDiagramParameterValues[parameterName];
                            }
                        }
                        else
                        {
                            var constant = upstreamNode as Constant;
                            if (constant != null)
                            {
                                uint parameterValue = ParameterTerminalTransform.CalculateParameterValue(constant);
                                subdiagramParameterValues[parameterIdentifier] = (int)parameterValue;
                            }
                        }
                    }
                }
            }
            return subdiagramParameterValues;
        }

        /// <summary>
        /// Calculates the parameter value of the input parameter connected node.
        /// </summary>
        /// <param name="dataAccessorNode">The parameter node we are setting the token count on.</param>
        private static uint CalculateParameterValue(DataAccessor dataAccessorNode)
        {
            var parameter = (ParameterInitialization)dataAccessorNode.GetActorAttributes().DataInitialization;
            // The value shown at DisplayValueIndex is used, and negative values are clamped to 0.
            // For example, -3 gives 0.
            return (uint)Math.Max(0, parameter.DomainValues.ElementAt(parameter.DisplayValueIndex));
        }

        /// <summary>
        /// Calculates the parameter value of a constant node.
        /// </summary>
        /// <param name="parameterConstant">The node we are setting the token count on.</param>
        public static uint CalculateParameterValue(Constant parameterConstant)
        {
            uint result;
            // Parsed with the current culture as an integer. Negative, fractional or out-of-range
            // text fails and gives 0. For example, "12" gives 12 and "-4" gives 0.
            if (uint.TryParse(parameterConstant.Value.ToString(), NumberStyles.Integer, CultureInfo.CurrentCulture, out result))
            {
                return result;
            }

            return 0;
        }

        /// <summary>
        /// Handles the connection of a constant.
        /// </summary>
        /// <param name="upstreamConstant">The constant node.</param>
        /// <param name="actorAttributes">The ActorAttributes for the constant.</param>
        /// <param name="parameterTerminal">The parameter terminal we are setting the token count on.</param>
        /// <param name="removeConstants">Specifies if constants (whose only terminal is the parameter terminal) should be removed from the diagram</param>
        private static void HandleConstantConnection(Constant upstreamConstant,  ActorAttributes actorAttributes, Terminal parameterTerminal, bool removeConstants)
        {
            // Sinks are counted through all border nodes, so a constant that also feeds a terminal
            // inside a structure counts as shared.
            var terminals = upstreamConstant.OutputTerminal.GetUltimateSinkTerminalsThroughAllBorderNodes();
            // The constant is deleted only when this terminal is its sole sink and removal was
            // requested. Otherwise only this terminal is unwired, and the constant stays for its
            // other sinks.
            if (terminals.Count() == 1)
            {
                if (removeConstants)
                {
                    upstreamConstant.RemoveFromGraphWithUnwire();
                }
            }
            else
            {
                parameterTerminal.Unwire();
            }

            // The terminal is removed in both branches, because its value is now captured in the
            // static token count.
            actorAttributes.RemoveTerminal(parameterTerminal); // We can always remove the terminal because the way we build the diagram from AST always results in a static parameter
        }

        /// <summary>
        /// Marks the Dfir with the error descriptor that is provided when the provided terminal does not agree with the provided terminal.
        /// </summary>
        /// <param name="terminal">The terminal that will have the error marked on it.</param>
        /// <param name="tokenCount">The token count to evaluate.</param>
        /// <param name="validateFunc">A function that takes a parameter value and validated the somewhere, e.g. >= 0.</param>
        /// <param name="descriptor">The descriptor that should be added to the Dfir when the provided function returns false.</param>
        /// <returns>True if the provided function returns false for the provided terminal, else false.</returns>
        public static bool MarkDfirErrorForParameterValues(Terminal terminal, ITokenCount tokenCount, Func<uint, bool> validateFunc, MessageDescriptor descriptor)
        {
            // The total number of parameter value configurations in the diagram/callGraph
            int numberOfParameterValues = terminal.DfirRoot.GetDiagramAttributes().ParameterConfigurations.AllConfigurations.Count;

            // Configuration indices run from 0 to Count - 1. The loop stops at the first failing
            // configuration, so at most one message is set. With no configurations, nothing is
            // checked and the method returns false.
            for (int i = 0; i < numberOfParameterValues; i++)
            {
                if (!validateFunc(tokenCount.ForConfigurationIndex(i)))
                {
                    terminal.SetDfirMessage(new DfirMessage(MessageSeverity.Error, DspDiagramMessages.ParameterTerminalTransformCategory, descriptor));
                    return true;
                }
            }

            return false;
        }
    }
}
