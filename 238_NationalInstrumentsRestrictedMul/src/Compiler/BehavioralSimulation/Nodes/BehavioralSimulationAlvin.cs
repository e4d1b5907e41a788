using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Nodes
{
    /// <summary>
    /// Extension methods that transform an AlvinNode into a simulation node.
    /// </summary>
    public static class BehavioralSimulationAlvin
    {
        /// <summary>
        /// Replaces Alvin nodes with native method calls to implementations in the simulation framework.
        /// </summary>
        public static Task TransformAlvinNodesAsync(this DfirRoot dfirRoot, IReadOnlyCollection<Node> allNodes, ICompositionHost host)
        {
            foreach (var alvinNode in allNodes.OfType<AlvinNode>())
            {
                var methodCall = MethodCall.Create(alvinNode.ParentDiagram, alvinNode.MethodType, alvinNode.TargetName.CreateCompilableDefinitionName());
                methodCall.SetSourceModelIds(alvinNode.SourceModelIds);
                methodCall.SetSourceModelIds(alvinNode.SourceModelIds);

                // In this case we are replacing an old Alvin node with a simulation one.
                // The DSP showed previously had the Alvin node set the UseFullSourceModelId flag.
                // We need to set that same flag here to preserve that behavior.
                methodCall.UseFullSourceModelId = true;

                // Inputs are paired by position. ElementAt throws if the method call has more
                // inputs than the Alvin node.
                var alvinIndex = 0;
                // Fix the dimensionality of the input terminals so that the semantics match the native method
                foreach (var methodCallInput in methodCall.InputTerminals)
                {
                    var alvinInput = alvinNode.InputTerminals.ElementAt(alvinIndex);
                    var terminalHasMultipleElements = alvinInput.GetElementsPerFiring() > 1;
                    // If array-ness already matches multi-element firing, the wire moves directly.
                    // A scalar going into an array parameter becomes a one-element array. A
                    // multi-element value going into a scalar parameter passes only element 0.
                    if (methodCallInput.DataType.IsArray() == terminalHasMultipleElements)
                    {
                        alvinInput.ReplaceInputTerminal(methodCallInput);
                    }
                    else if (!terminalHasMultipleElements && methodCallInput.DataType.IsArray())
                    {
                        var buildArray = BuildArrayNode.Create(alvinNode.ParentDiagram, 1, false);
                        alvinInput.ReplaceInputTerminal(buildArray.GetElementInTerminal(0));
                        methodCallInput.ConnectTerminals(buildArray.ArrayOutTerminal);
                    }
                    else if (terminalHasMultipleElements && !methodCallInput.DataType.IsArray())
                    {
                        var index = ArrayIndexNode.Create(alvinNode.ParentDiagram, 1, 1);
                        alvinInput.ReplaceInputTerminal(index.ArrayInTerminal);
                        index.GetElementOutTerminal(0).ConnectTerminals(methodCallInput);

                        // Index 0 selects the first element of each firing.
                        alvinNode.ParentDiagram.CreateAndConnectConstant((byte)0, PFTypes.UInt8, index.GetIndexTerminal(0, 0));
                    }
                    alvinIndex++;
                }

                // Fix up the output terminals as well.
                alvinIndex = 0;
                foreach (var methodCallOutput in methodCall.OutputTerminals)
                {
                    var alvinOutput = alvinNode.OutputTerminals.ElementAt(alvinIndex);
                    var terminalHasMultipleElements = alvinOutput.GetElementsPerFiring() > 1;
                    // Only an array output feeding a single-element terminal is unwrapped to
                    // element 0. Every other combination is wired directly.
                    if (!terminalHasMultipleElements && methodCallOutput.DataType.IsArray())
                    {
                        var arrayIndexNode = ArrayIndexNode.Create(alvinNode.ParentDiagram, 1, 1);

                        alvinNode.ParentDiagram.CreateAndConnectConstant((byte)0, PFTypes.UInt8, arrayIndexNode.GetIndexTerminal(0, 0));
                        methodCallOutput.ConnectTerminals(arrayIndexNode.ArrayInTerminal);

                        alvinOutput.ReplaceOutputTerminal(arrayIndexNode.GetElementOutTerminal(0));
                    }
                    else
                    {
                        alvinOutput.ReplaceOutputTerminal(methodCallOutput);
                    }
                    alvinIndex++;
                }
                // Runs after every terminal has been moved onto the method call.
                alvinNode.RemoveFromGraph();
            }

            // All work is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
