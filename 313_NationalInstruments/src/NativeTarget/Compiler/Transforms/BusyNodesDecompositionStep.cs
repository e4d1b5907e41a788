/*
 * A decomposition step replaces set-busy and unset-busy nodes with method calls to the SetBusy and
 * UnsetBusy methods of the front panel canvas proxy. These are built as control-reference calls
 * with error terminals. DecomposeAsync dispatches on the node type and reports whether a
 * replacement happened. Each replacement moves the old node's reference and error connections onto
 * the new call. When no panel reference is wired in, it reads one from the current VI's Panel
 * property. The old node is then unwired and removed from the graph.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    internal class BusyNodesDecompositionStep : ControlProxyMethodDecompositionBase, IDecompositionStep
    {
        /// <summary>
        /// Any other node type returns DidNotDecompose and is left untouched.
        /// </summary>
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller,
            Node node,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            if (node is SetBusyNode setBusyNode)
            {
                DecomposeSetBusyNode(setBusyNode);
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is UnsetBusyNode unsetBusyNode)
            {
                DecomposeUnsetBusyNode(unsetBusyNode);
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }

        private void DecomposeSetBusyNode(SetBusyNode setBusyNode)
        {
            var decompositionAssociator = new DecompositionAssociator();
            // The replacement nodes are created inside this frame. Registering the frame with
            // UpdateNodes at the end ties the original node to it.
            var frame = decompositionAssociator.CreateFrame(setBusyNode.ParentDiagram);
            var diagram = frame.Diagram;

            var setBusyMethodCall = CreateSetBusyMethodCall(setBusyNode.ReferenceInTerminal.DataType, diagram);

            // The code takes terminals 0 to 3 of the new call as reference in, reference out,
            // error in and error out, in that order.
            var newReferenceInTerminal = setBusyMethodCall.Terminals[0];
            var newReferenceOutTerminal = setBusyMethodCall.Terminals[1];
            var newErrorInTerminal = setBusyMethodCall.Terminals[2];
            var newErrorOutTerminal = setBusyMethodCall.Terminals[3];

            // Outputs move to the new call in both branches. Only the input wiring depends on
            // whether a reference was wired in.
            decompositionAssociator.UpdateConnections(setBusyNode.ErrorOutTerminal, newErrorOutTerminal);
            decompositionAssociator.UpdateConnections(setBusyNode.ReferenceOutTerminal, newReferenceOutTerminal);

            if (setBusyNode.ReferenceInTerminal.IsConnected)
            {
                decompositionAssociator.UpdateConnections(setBusyNode.ErrorInTerminal, newErrorInTerminal);
                decompositionAssociator.UpdateConnections(setBusyNode.ReferenceInTerminal, newReferenceInTerminal);
            }
            else
            {
                // With no reference wired in, the panel reference comes from this VI. A this-VI
                // reference feeds a property node that reads the read-only Panel item as a panel
                // refnum, and that value feeds the call's reference input.
                var thisVIReference = ThisVIReferenceNode.Create(diagram);
                var bdRefPropNode = PropertyNode.Create(diagram, DfirTypes.VIReference);
                var item = bdRefPropNode.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, DfirTypes.PanelRefnum, new[] { "Panel" });
                Wire.Create(diagram, thisVIReference.ReferenceOutTerminal, bdRefPropNode.InstanceInTerminal);
                Wire.Create(diagram, item.Terminal, newReferenceInTerminal);

                // The incoming error now enters the property node first, and its error out is
                // chained into the call. This puts the property read ahead of SetBusy in the error
                // chain.
                decompositionAssociator.UpdateConnections(setBusyNode.ErrorInTerminal, bdRefPropNode.ErrorInTerminal);
                Wire.Create(diagram, bdRefPropNode.ErrorOutTerminal, newErrorInTerminal);
            }

            // Only the frame is registered as the replacement here, whereas the unset path lists
            // its individual nodes.
            decompositionAssociator.UpdateNodes(setBusyNode, frame.ToEnumerable());
            setBusyNode.RemoveFromGraphWithUnwire();
        }

        private void DecomposeUnsetBusyNode(UnsetBusyNode unsetBusyNode)
        {
            var decompositionAssociator = new DecompositionAssociator();
            var frame = decompositionAssociator.CreateFrame(unsetBusyNode.ParentDiagram);
            var diagram = frame.Diagram;

            var unsetBusyMethodCall = CreateUnsetBusyMethodCall(unsetBusyNode.ReferenceInTerminal.DataType, diagram);

            // The list starts with the call, and the nodes added when no reference is wired are
            // appended below. This way UpdateNodes receives every new node.
            var newNodes = new List<Node> { unsetBusyMethodCall };

            var newReferenceInTerminal = unsetBusyMethodCall.Terminals[0];
            var newReferenceOutTerminal = unsetBusyMethodCall.Terminals[1];
            var newErrorInTerminal = unsetBusyMethodCall.Terminals[2];
            var newErrorOutTerminal = unsetBusyMethodCall.Terminals[3];

            decompositionAssociator.UpdateConnections(unsetBusyNode.ErrorOutTerminal, newErrorOutTerminal);
            decompositionAssociator.UpdateConnections(unsetBusyNode.ReferenceOutTerminal, newReferenceOutTerminal);

            if (unsetBusyNode.ReferenceInTerminal.IsConnected)
            {
                decompositionAssociator.UpdateConnections(unsetBusyNode.ErrorInTerminal, newErrorInTerminal);
                decompositionAssociator.UpdateConnections(unsetBusyNode.ReferenceInTerminal, newReferenceInTerminal);
            }
            else
            {
                var thisVIReference = ThisVIReferenceNode.Create(diagram);
                var bdRefPropNode = PropertyNode.Create(diagram, DfirTypes.VIReference);
                var item = bdRefPropNode.AddPropertyItem(NIFieldAccessPolicies.ReadOnly, DfirTypes.PanelRefnum, new[] { "Panel" });
                Wire.Create(diagram, thisVIReference.ReferenceOutTerminal, bdRefPropNode.InstanceInTerminal);
                Wire.Create(diagram, item.Terminal, newReferenceInTerminal);

                decompositionAssociator.UpdateConnections(unsetBusyNode.ErrorInTerminal, bdRefPropNode.ErrorInTerminal);
                Wire.Create(diagram, bdRefPropNode.ErrorOutTerminal, newErrorInTerminal);

                newNodes.Add(thisVIReference);
                newNodes.Add(bdRefPropNode);
            }

            decompositionAssociator.UpdateNodes(unsetBusyNode, newNodes);
            unsetBusyNode.RemoveFromGraphWithUnwire();
        }

        private MethodCall CreateSetBusyMethodCall(ValriTor panelType, Diagram diagram)
        {
            // The method info is looked up by name through reflection. GetMethod with only a name
            // throws if SetBusy has more than one overload.
            var setBusy = typeof(FrontPanelCanvasProxy).GetMethod(nameof(FrontPanelCanvasProxy.SetBusy));
            var prototype = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetMethodInfo(setBusy, panelType, null, (ICompositionHost)null);
            prototype = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(prototype);
            // The call's reference type is the removed node's reference input type, so the moved
            // reference wires keep their data type.
            return MethodCall.CreateWithErrorTerminals(diagram, panelType, prototype);
        }

        private MethodCall CreateUnsetBusyMethodCall(ValriTor panelType, Diagram diagram)
        {
            // This mirrors CreateSetBusyMethodCall, with only the reflected method differing.
            var unsetBusy = typeof(FrontPanelCanvasProxy).GetMethod(nameof(FrontPanelCanvasProxy.UnsetBusy));
            var prototype = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetMethodInfo(unsetBusy, panelType, null, (ICompositionHost)null);
            prototype = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(prototype);
            return MethodCall.CreateWithErrorTerminals(diagram, panelType, prototype);
        }
    }
}
