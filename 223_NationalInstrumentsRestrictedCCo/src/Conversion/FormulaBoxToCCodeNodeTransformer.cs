/*
 * Turns a formula box into a C code node whose error output is cleared by a Clear Errors VI call.
 * Formula boxes flagged for MScript conversion are skipped by ShouldTransformOfT. The others get a
 * new C node at their bounds, which FormulaBoxToCNodeConverter fills. A VI call is then placed
 * beside the node's error output and wired to it. The instance-level ErrorReferenceNumber carries
 * warning numbering from one formula box to the next.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Drawing = System.Drawing;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.CCode.Modeling;

namespace NationalInstruments.Restricted.CCode.Conversion
{
    /// <summary>
    /// Converts FormulaBox objects to CNodes
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    public class FormulaBoxToCCodeNodeTransformer : SingleTypeConversionTransformer<FormulaBox>
    {
        #region Private Property
        /// <summary>
        /// Starts at 1. After each conversion it holds the next unused warning number, so the
        /// warnings of consecutive formula boxes never share a number.
        /// </summary>
        private int ErrorReferenceNumber { get; set; } = 1;
        #endregion

        #region Implementation

        /// <inheritdoc />
        protected override bool ShouldTransformOfT(FormulaBox obj)
        {
            // Formula boxes marked for MScript conversion are not turned into C nodes here.
            return !obj.ConvertToMScriptNode;
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(FormulaBox obj, BasicObjectConversionContext context)
        {
            var cCodeNode = context.VirtualInstrument.CreateNode<CCodeNode>();
            context.VirtualInstrument.AddNode(cCodeNode, obj.Bounds, obj.Label);
            // Conversion runs after the node is added, so the script and variables land on a node
            // already in the VI.
            ConvertToCNode(context, obj, cCodeNode);
            var errorOutputTerminal = ClassicConversionHelpers.GetErrorTerminal(cCodeNode.OutputTerminals);

            // The formula box's bounds are reused as the drop position for the VI call: x is the
            // node's X plus the hotspot X plus 5, and y is the node's Top plus the hotspot Y minus
            // 35.
            obj.Bounds = new System.Drawing.Rectangle(
                (int)(cCodeNode.Bounds.X + errorOutputTerminal.Hotspot.X + 5),
                (int)(cCodeNode.Bounds.Top + errorOutputTerminal.Hotspot.Y - 35), 40, 40);
            var methodCall = await ClassicConversionHelpers.AddVIMethodCallToDiagramAsync(context, obj,
                new NationalInstruments.Core.QualifiedName("NI", "G Core", "Error", "Legacy", "Clear Errors.gvi"));
            // A null result means no call was placed, so the wiring step is skipped.
            if (methodCall != null)
            {
                var errorInTerminal = ClassicConversionHelpers.GetErrorTerminal(methodCall.InputTerminals);
                methodCall.Diagram.WireWithin(errorOutputTerminal, errorInTerminal);
            }
        }

        /// <summary>
        /// Converts the formula box and stores the data into a C node.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="source">Formula box.</param>
        /// <param name="destination">C node.</param>
        public void ConvertToCNode(BasicObjectConversionContext context, FormulaBox source, CCodeNode destination)
        {
            // The converter receives the current counter and increments it once for each message
            // it logs.
            var converter = new FormulaBoxToCNodeConverter(context, source, destination, ErrorReferenceNumber);
            AsyncHelpers.SynchronouslyWait(converter.ConvertAsync());
            // Keeps the converter's final count so the next formula box continues from it.
            ErrorReferenceNumber = converter.ErrorReferenceNumber;
        }

        /// <inheritdoc />
        protected override void SkippedOfT(FormulaBox obj, BasicObjectConversionContext context,
            TransformSkipReason reason)
        {
            // A skip here means two transformers handle FormulaBox, and conversion stops with an
            // exception.
            throw new InvalidStateException(
                "A FormulaBox is implemented in multiple transform plugins which should never happen");
        }
        #endregion
    }
}
