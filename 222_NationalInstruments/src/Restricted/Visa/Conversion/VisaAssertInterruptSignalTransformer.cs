using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    /// <summary>
    /// Converts a VISA Assert Interrupt Signal block, supplying a numeric zero to the status id
    /// input when the old block left it unwired.
    /// </summary>
    internal class VisaAssertInterruptSignalTransformer : BasePrimitiveTransformer
    {
        /// <summary>
        /// Identifier of the status id terminal on the new method call; it is matched by name, not
        /// position.
        /// </summary>
        private const string NGStatusIdTerminalId = "L3";
        /// <summary>
        /// Position of the same status id terminal in the old primitive's terminal list.
        /// </summary>
        private const int CGStatusIdTerminalIndex = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaAssertInterruptSignalTransformer"/> class.
        /// </summary>
        /// <param name="path">The method path for this primitive.</param>
        /// <param name="terminals">The method terminals.</param>
        public VisaAssertInterruptSignalTransformer(string path, params string[] terminals) : base(path, terminals)
        {
        }

        /// <summary>
        /// Runs as the callback once the method call exists, so its terminals can be looked up;
        /// First throws if no terminal has the status id identifier.
        /// </summary>
        private void WireConstantAfterTerminalResolved(Primitive obj, BasicObjectConversionContext context, MethodCall methodCall, MergeScriptBuildResult literalMergeScript)
        {
            // give time for signal to be resolved to terminal
            var linkedVariableTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGStatusIdTerminalId);
            // The literal is merged into the method call's own diagram so the wire stays within
            // one diagram.
            Literal constant = literalMergeScript.MergeInto<Literal>(methodCall.OwningDiagram);

            methodCall.TransactionManager.TransactWhenPossible("Create and wire a numeric constant to VISA Assert Interrupt Signal", TransactionPurpose.Convert,
                () =>
                {
                    // Naming the constant after the terminal's description gives the new node a
                    // readable label.
                    constant.Name = linkedVariableTerminal.Description;
                    methodCall.OwningDiagram.WireWithin(constant.OutputTerminals.First(), linkedVariableTerminal);
                });
            // Docking happens after the wiring transaction is queued, so the constant attaches to
            // the terminal it feeds.
            LiteralHelpers.DockConstantTransacted(constant);
        }

        /// <summary>
        /// Converts the object to a virtual instrument.
        /// </summary>
        /// <param name="obj">Is the VISA Assert Interrupt Signal . This param must be the same object originally passed to the IPrimitiveConverter.CanConvert.</param>
        /// <param name="context">Is the context in which the heap is being converted. There exists an API with this object to help convert flags when necessary.</param>
        /// <returns>Task that resolves when the transformer has "converted" the object.</returns>
        public override async System.Threading.Tasks.Task TransformAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            // Only an unwired status id gets a constant; a wired one keeps its existing signal
            // through the normal terminal mapping.
            if (obj.Terminals[CGStatusIdTerminalIndex].OwnerSignal == null)
            {
                // wire a constant to the status id
                var literalContext = new CreateLiteralContext(BuiltInLiteral.Numeric, (UInt32)0);
                // The literal is built before the call is added so the callback can merge it
                // without awaiting.
                var mergeScript = await LiteralBuilder.GetLiteralBuilder(context.Host).CreateLiteralAsync(literalContext);
                await AddVIMethodCallToDiagramAsync(obj, context, methodCall => WireConstantAfterTerminalResolved(obj, context, methodCall, mergeScript));
            }
            else
            {
                // add the primitive as usual
                await AddVIMethodCallToDiagramAsync(obj, context);
            }
        }
    }
}
