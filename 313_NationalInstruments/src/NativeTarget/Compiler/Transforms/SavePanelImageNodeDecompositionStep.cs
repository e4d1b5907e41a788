/*
 * Decomposes a save-panel-image node into a frame that holds a method call to SaveImage on the
 * front-panel canvas proxy, as one step of a compound decomposition. Only that node type is
 * handled. The step builds the frame and the call, associates the node's terminals with the call,
 * registers the frame and the call with the associator, and then removes the original node. It
 * wires no terminal itself, so its node list holds only the frame and the call.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Class that does the decomposition of a <see cref="SavePanelImageNode"/> to a native
    /// target specific method call to <see cref="FrontPanelCanvasProxy.SaveImage()"/>.
    /// </summary>
    internal class SavePanelImageNodeDecompositionStep : ControlProxyMethodDecompositionBase, IDecompositionStep
    {
        /// <inheritdoc />
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller,
            Node node, CompileCancellationToken cancellationToken)
        {
            // Non-matching nodes return DidNotDecompose so other decomposition steps can process them.
            if (node is SavePanelImageNode savePanelImageNode)
            {
                DecomposeSavePanelImageNode(savePanelImageNode);
                // This result tells the compound decomposition that the node was replaced by a new
                // frame structure.
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }

        private void DecomposeSavePanelImageNode(SavePanelImageNode savePanelImageNode)
        {
            var associator = new DecompositionAssociator();
            var enclosingFrame = associator.CreateFrame(savePanelImageNode.ParentDiagram);
            var frameDiagram = enclosingFrame.Diagram;

            // The panel reference type wired into the node types the call and binds the SaveImage
            // method to it.
            var methodCall = CreateSavePanelImageMethodCall(savePanelImageNode.ReferenceInTerminal.DataType,
                frameDiagram);

            var nodes = new List<Node> {enclosingFrame, methodCall};

            // Null is passed where the control-image step passes its set of optional terminals,
            // because no terminal was wired separately here.
            AssociateTerminals(savePanelImageNode, methodCall, associator, null);

            associator.UpdateNodes(savePanelImageNode, nodes);

            // Node is no longer needed after decomposed into a method call.
            savePanelImageNode.RemoveFromGraphWithUnwire();
        }

        private static MethodCall CreateSavePanelImageMethodCall(ValriTor controlType, Diagram diagram)
        {
            // SaveImage is found by name on FrontPanelCanvasProxy through reflection and converted
            // into a method type bound to the reference type.
            var savePanelImageMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                typeof(FrontPanelCanvasProxy).GetMethod(nameof(ControlProxy.SaveImage)) as MethodBase, controlType);

            savePanelImageMethodValriTor = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(savePanelImageMethodValriTor);

            // The call is built on the frame's diagram with error terminals, after the method type
            // was marked with the does-not-implement-MoC-compiler attribute.
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, controlType,
                savePanelImageMethodValriTor);

            return methodCall;
        }
    }
}
