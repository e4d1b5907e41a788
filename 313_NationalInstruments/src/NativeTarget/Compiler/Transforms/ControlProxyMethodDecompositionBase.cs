/*
 * Helpers for replacing a control method node with a proxy method call on the same diagram.
 * AssociateTerminals pairs the two nodes' terminals by index and lets the DecompositionAssociator
 * move each connection from the control terminal to its proxy counterpart. Path-typed terminals
 * are routed through a path/string conversion primitive, so the proxy side carries a string.
 * CreateConstant and CreateTypeCastBetweenTerminals build extra nodes, tag them with the original
 * node's source model ids and append them to the caller's newNodes list.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    internal class ControlProxyMethodDecompositionBase
    {
        /// <summary>
        /// Pairing is purely positional, so the proxy call must have at least as many terminals as
        /// the control node, in the same order. A terminal listed in terminalsNotNeededAssociation
        /// keeps its connections untouched. A null set means every terminal is associated.
        /// </summary>
        protected void AssociateTerminals(Node controlMethodNode, MethodCall proxyMethodCall, DecompositionAssociator decompositionAssociator, ISet<Terminal> terminalsNotNeededAssociation)
        {
            for (int i = 0; i < controlMethodNode.Terminals.Count; i++)
            {
                var controlMethodNodeTerminal = controlMethodNode.Terminals[i];
                var proxyMethodTerminal = proxyMethodCall.Terminals[i];
                if (terminalsNotNeededAssociation is not null && terminalsNotNeededAssociation.Contains(controlMethodNodeTerminal))
                {
                    continue;
                }
                // A path terminal cannot be connected to the proxy terminal directly, so a
                // conversion primitive is inserted between them instead.
                if (controlMethodNodeTerminal.DataType.IsPath())
                {
                    DecomposePathTerminal(proxyMethodCall, decompositionAssociator, controlMethodNodeTerminal, proxyMethodTerminal);
                }
                else
                {
                    decompositionAssociator.UpdateConnections(controlMethodNodeTerminal, proxyMethodTerminal);
                }
            }
        }

        /// <summary>
        /// Direction decides the conversion. An input receives a path from the diagram and must
        /// hand a string to the proxy, while an output gets a string from the proxy and must hand a
        /// path back to the diagram.
        /// </summary>
        private static void DecomposePathTerminal(MethodCall proxyMethodCall, DecompositionAssociator decompositionAssociator, Terminal controlMethodNodeTerminal, Terminal proxyMethodTerminal)
        {
            if (controlMethodNodeTerminal.IsInput)
            {
                CreateAndWirePathToStringPrimitive(proxyMethodCall, decompositionAssociator, controlMethodNodeTerminal, proxyMethodTerminal);
            }
            else
            {
                CreateAndWireStringToPathPrimitive(proxyMethodCall, decompositionAssociator, controlMethodNodeTerminal, proxyMethodTerminal);
            }
        }

        /// <summary>
        /// The cast's target type comes from a constant of toTerminal's data type wired to
        /// TypeTerminal. Its output feeds toTerminal, and fromTerminal's connections are moved onto
        /// the cast's value input. Both the constant and the cast node end up in newNodes.
        /// </summary>
        protected void CreateTypeCastBetweenTerminals(Node node, Terminal fromTerminal, Terminal toTerminal, Diagram diagram, DecompositionAssociator decompositionAssociator, List<Node> newNodes)
        {
            var typeCastNode = TypeCastPrimitive.Create(diagram);
            typeCastNode.SetSourceModelIds(node);
            // The constant only carries the type, so passing null gives it the type's default
            // value.
            WiringHelpers.WireTogether(CreateConstant(node, diagram, toTerminal, null, newNodes).OutputTerminal, typeCastNode.TypeTerminal, SourceModelIdSource.TakeFromSource);
            WiringHelpers.WireTogether(typeCastNode.ValueOutTerminal, toTerminal, SourceModelIdSource.TakeFromSource);
            newNodes.Add(typeCastNode);
            decompositionAssociator.UpdateConnections(fromTerminal, typeCastNode.ValueInTerminal);
        }

        protected Constant CreateConstant(Node node, Diagram diagram, Terminal terminal, object value, List<Node> newNodes)
        {
            // Because null is replaced by the data type's default, null itself can never be stored
            // as the constant's value.
            value ??= terminal.DataType.CreateDefaultValue();
            var constant = Constant.Create(diagram, value, terminal.DataType);
            constant.SetSourceModelIds(node);
            newNodes.Add(constant);
            return constant;
        }

        protected Constant CreateConstantAndWireWithTerminal(Node node, Diagram diagram, Terminal terminal, object value, List<Node> newNodes)
        {
            var constant = CreateConstant(node, diagram, terminal, value, newNodes);
            WiringHelpers.WireTogether(constant.OutputTerminal, terminal, SourceModelIdSource.TakeFromSource);
            return constant;
        }

        /// <summary>
        /// Used for output terminals: the outgoing connections move to the conversion primitive's
        /// path output, and the proxy terminal is wired to its string input.
        /// </summary>
        private static void CreateAndWireStringToPathPrimitive(MethodCall proxyMethodCall, DecompositionAssociator decompositionAssociator, Terminal controlMethodNodeTerminal, Terminal proxyMethodTerminal)
        {
            var stringToPathPrimitive = NationalInstruments.VI.Dfir.StringToPathPrimitive.Create(proxyMethodCall.ParentDiagram);
            decompositionAssociator.UpdateConnections(controlMethodNodeTerminal, stringToPathPrimitive.PathOutTerminal);
            WiringHelpers.WireTogether(proxyMethodTerminal, stringToPathPrimitive.StringInTerminal, SourceModelIdSource.NoSourceModelId);
        }

        /// <summary>
        /// Used for input terminals: the incoming connection moves to the primitive's path input,
        /// and its string output feeds the proxy terminal. This node is not added to any newNodes
        /// list and gets no source model ids.
        /// </summary>
        private static void CreateAndWirePathToStringPrimitive(MethodCall proxyMethodCall, DecompositionAssociator decompositionAssociator, Terminal controlMethodNodeTerminal, Terminal proxyMethodTerminal)
        {
            var pathToStringPrimitive = NationalInstruments.VI.Dfir.PathToStringPrimitive.Create(proxyMethodCall.ParentDiagram);
            decompositionAssociator.UpdateConnections(controlMethodNodeTerminal, pathToStringPrimitive.PathInTerminal);
            WiringHelpers.WireTogether(pathToStringPrimitive.StringOutTerminal, proxyMethodTerminal, SourceModelIdSource.NoSourceModelId);
        }
    }
}
