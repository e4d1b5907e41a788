using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.MocCommon.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes a control method node into a native target method call of the proxy method it names
    /// (<see cref="ControlMethodNode.ControlProxyType"/> and <see cref="ControlMethodNode.MethodName"/>), as the set-busy
    /// and save-image steps do for their nodes. The steps for the other control method nodes use the same decomposition
    /// with the proxy method of their node.
    /// </summary>
    internal class ControlProxyMethodDecomposition : ControlProxyMethodDecompositionBase, IDecompositionStep
    {
        /// <inheritdoc />
        public virtual async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is ControlMethodNode controlMethodNode && controlMethodNode.ControlProxyType?.GetMethod(controlMethodNode.MethodName) is MethodInfo method)
            {
                DecomposeIntoProxyMethodCall(controlMethodNode, method);
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }

        /// <summary>
        /// Replaces the node with a frame holding a call of the proxy method on the node's reference. The call's terminals
        /// are the reference in and out, error in and out, then the method's parameters, so the node's terminals pair with
        /// them by index. An input whose type differs from its parameter's (an enum of the editor for the proxy's .NET enum)
        /// is type cast when wired and gets the parameter type's default when not; the node's other terminals keep their wires.
        /// </summary>
        protected MethodCall DecomposeIntoProxyMethodCall(Node node, MethodInfo proxyMethod, int terminalCount = -1,
            System.Action<MethodCall, DecompositionAssociator, List<Node>> wireRemainingTerminals = null)
        {
            var associator = new DecompositionAssociator();
            var frame = associator.CreateFrame(node.ParentDiagram);
            var diagram = frame.Diagram;
            var referenceType = node.Terminals[0].DataType;
            var prototype = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetMethodInfo(proxyMethod, referenceType, null, (ICompositionHost)null);
            prototype = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(prototype);
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, referenceType, prototype);

            var nodes = new List<Node> { frame, methodCall };
            var handledTerminals = new HashSet<Terminal>();
            int count = terminalCount < 0 ? node.Terminals.Count : terminalCount;
            for (int i = 4; i < count; i++)
            {
                var terminal = node.Terminals[i];
                var parameterTerminal = methodCall.Terminals[i];
                if (terminal.IsInput && !terminal.DataType.IsPath() && !terminal.DataType.Equals(parameterTerminal.DataType))
                {
                    if (terminal.IsConnected)
                    {
                        CreateTypeCastBetweenTerminals(node, terminal, parameterTerminal, diagram, associator, nodes);
                    }
                    else
                    {
                        CreateConstantAndWireWithTerminal(node, diagram, parameterTerminal, null, nodes);
                    }
                    handledTerminals.Add(terminal);
                }
            }
            // The terminals past the paired ones are wired by the caller (a cluster built from several outputs).
            for (int i = count; i < node.Terminals.Count; i++)
            {
                handledTerminals.Add(node.Terminals[i]);
            }
            wireRemainingTerminals?.Invoke(methodCall, associator, nodes);

            AssociateTerminals(node, methodCall, associator, handledTerminals);
            associator.UpdateNodes(node, nodes);
            node.RemoveFromGraphWithUnwire();
            return methodCall;
        }
    }
}
