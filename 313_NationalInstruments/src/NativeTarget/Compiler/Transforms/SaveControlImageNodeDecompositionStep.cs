/*
 * Decomposes a save-control-image node into a frame that holds a method call to the control
 * proxy's SaveImage method, as one step of a compound decomposition. DecomposeAsync handles only
 * that node type. For it, the step builds the frame and the call, then feeds the call's
 * background-color parameter from the node's wire through a type cast or from a default constant.
 * It passes the remaining terminals to the base class's association, registers the new nodes with
 * the associator, and finally unwires and removes the original node.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.Compiler;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Class that does the decomposition of a <see cref="SaveControlImageNode"/> to a native
    /// target specific method call to <see cref="ControlProxy.SaveImage()"/>.
    /// </summary>
    internal class SaveControlImageNodeDecompositionStep : ControlProxyMethodDecompositionBase, IDecompositionStep
    {
        /// <inheritdoc />
        public async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller,
            Node node, CompileCancellationToken cancellationToken)
        {
            // Any other node type returns DidNotDecompose so later steps in the compound decomposition
            // can handle it.
            if (node is SaveControlImageNode saveControlImageNode)
            {
                DecomposeSaveControlImageNode(saveControlImageNode);
                // This result tells the compound decomposition that the node was replaced by a new
                // frame structure.
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }

        private void DecomposeSaveControlImageNode(SaveControlImageNode saveControlImageNode)
        {
            var associator = new DecompositionAssociator();
            var enclosingFrame = associator.CreateFrame(saveControlImageNode.ParentDiagram);
            var frameDiagram = enclosingFrame.Diagram;

            // The call is typed by the control reference wired into the node, so SaveImage is
            // bound to that reference's type.
            var methodCall = CreateSaveControlImageMethodCall(saveControlImageNode.ReferenceInTerminal.DataType,
                frameDiagram);

            var nodes = new List<Node> {enclosingFrame, methodCall};

            if (saveControlImageNode.BackgroundColorTerminal.IsConnected)
            {
                // Terminal 5 of the method call receives the background color. A wired color is
                // type-cast into it, and any cast nodes are added to the list.
                CreateTypeCastBetweenTerminals(saveControlImageNode, saveControlImageNode.BackgroundColorTerminal,
                    methodCall.Terminals[5], frameDiagram, associator, nodes);
            }
            else
            {
                // When no color is wired, the node's default background color becomes a constant
                // wired to the same terminal 5.
                CreateConstantAndWireWithTerminal(saveControlImageNode, frameDiagram, methodCall.Terminals[5],
                    SaveControlImageNode.DefaultBackgroundColor, nodes);
            }

            // The background-color terminal goes in the optional set because the branch above has
            // already connected it to terminal 5.
            var optionalTerminals = new HashSet<Terminal> {saveControlImageNode.BackgroundColorTerminal};
            AssociateTerminals(saveControlImageNode, methodCall, associator, optionalTerminals);

            // The list passed here holds the frame and the call, plus any cast or constant nodes
            // added above. It is registered before the original node is unwired.
            associator.UpdateNodes(saveControlImageNode, nodes);

            // Node is no longer needed after decomposed into a method call.
            saveControlImageNode.RemoveFromGraphWithUnwire();
        }

        private static MethodCall CreateSaveControlImageMethodCall(ValriTor controlType, Diagram diagram)
        {
            var saveImageMethodValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                typeof(ControlProxy).GetMethod(nameof(ControlProxy.SaveImage)) as MethodBase, controlType);

            // The method's type is marked with the does-not-implement-MoC-compiler attribute
            // before the call node is built from it.
            saveImageMethodValriTor = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(saveImageMethodValriTor);

            // The call is created on the frame's diagram with error terminals, typed by the
            // control reference type.
            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, controlType, saveImageMethodValriTor);

            return methodCall;
        }
    }
}
