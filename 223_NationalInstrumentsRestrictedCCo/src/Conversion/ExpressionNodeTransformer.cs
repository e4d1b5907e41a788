/*
 * Turns a text expression node into a C code node and then clears the new node's error output.
 * ShouldTransformOfT leaves expression nodes flagged for MScript conversion to another
 * transformer. TransformOfTAsync creates and places the C node, fills it through ConvertToCNode,
 * then adds a Clear Errors VI call beside the node's error output and wires the two together.
 * ErrorReferenceNumber persists on the transformer instance, so warning numbers keep counting up
 * across every node it converts.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.CCode.Modeling;

namespace NationalInstruments.Restricted.CCode.Conversion
{
    /// <summary>
    /// Converts ExpressionNode objects to CNodes
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class ExpressionNodeTransformer : SingleTypeConversionTransformer<TextExpressionNode>
    {
        #region Private Property
        /// <summary>
        /// Seeds each converter's warning numbering and is replaced by the converter's final value
        /// afterwards. For example, if the first node logs two warnings (#1, #2), the next node
        /// starts at #3.
        /// </summary>
        private int ErrorReferenceNumber { get; set; } = 1;
        #endregion

        #region Implementation

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(TextExpressionNode obj)
        {
            return !obj.ConvertToMScriptNode;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(TextExpressionNode obj, BasicObjectConversionContext context)
        {
            // The C node takes the source node's bounds and label, and it is added before
            // ConvertToCNode writes its script and variables into it.
            var cCodeNode = context.VirtualInstrument.CreateNode<CCodeNode>();
            context.VirtualInstrument.AddNode(cCodeNode, obj.Bounds, obj.Label);
            ConvertToCNode(context, obj, cCodeNode);
            // The error terminal is looked up only after conversion, on the output terminals of
            // the node that was just filled.
            var errorOutputTerminal = ClassicConversionHelpers.GetErrorTerminal(cCodeNode.OutputTerminals);

            // The source node's bounds are overwritten so they can serve as the position for the
            // VI call added next. This is a 40x40 box offset from the error hotspot: a node at
            // (100,200) with a hotspot at (60,50) gives (165,215).
            obj.Bounds = new System.Drawing.Rectangle(
                (int)(cCodeNode.Bounds.X + errorOutputTerminal.Hotspot.X + 5),
                (int)(cCodeNode.Bounds.Top + errorOutputTerminal.Hotspot.Y - 35), 40, 40);
            var methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj,
                new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Legacy", "Clear Errors.gvi"));
            // When the VI call could not be added, no wire is made and the C node's error output
            // stays unconnected.
            if (methodCall != null)
            {
                var errorInTerminal = ClassicConversionHelpers.GetErrorTerminal(methodCall.InputTerminals);
                methodCall.Diagram.WireWithin(errorOutputTerminal, errorInTerminal);
            }
        }

        /// <summary>
        /// Converts the expression node and stores the data into a C node.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="source">Expression node.</param>
        /// <param name="destination">C node.</param>
        public void ConvertToCNode(BasicObjectConversionContext context, TextExpressionNode source, CCodeNode destination)
        {
            var converter = new ExprNodeToCNodeConverter(context, source, destination, ErrorReferenceNumber);
            // The asynchronous conversion is waited on synchronously, so the returned counter
            // below is already final.
            AsyncHelpers.SynchronouslyWait(converter.ConvertAsync());
            ErrorReferenceNumber = converter.ErrorReferenceNumber;
        }

        /// <inheritdoc />
        protected override void SkippedOfT(TextExpressionNode obj, BasicObjectConversionContext context,
            TransformSkipReason reason)
        {
            // Reaching this method means another transformer also claimed the node, which is
            // treated as an invalid state.
            throw new InvalidStateException(
                "An ExpressionNode is implemented in multiple transform plugins which should never happen");
        }
        #endregion
    }
}
