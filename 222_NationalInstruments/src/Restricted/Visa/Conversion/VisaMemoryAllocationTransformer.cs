using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    /// <summary>
    /// Represents VISA Memory Allocation function
    /// </summary>
    internal class VisaMemoryAllocationTransformer : BasePrimitiveTransformer
    {
        /// <summary>
        /// Identifier of the require 32-bit region terminal on the new method call.
        /// </summary>
        private const string NGRequire32BitRegionTerminalId = "L3";
        /// <summary>
        /// Initializes a new instance of the <see cref="VisaMemoryAllocationTransformer"/> class.
        /// </summary>
        /// <param name="path">The method path for this primitive.</param>
        /// <param name="terminals">The method terminals.</param>
        public VisaMemoryAllocationTransformer(string path, params string[] terminals)
            : base(path, terminals)
        {
        }

        /// <summary>
        /// Wires the boolean constant to the 32-bit region input once the method call's terminals
        /// exist; First throws if the identifier is absent.
        /// </summary>
        private void WireConstantAfterTerminalResolved(Primitive obj, BasicObjectConversionContext context, Literal literal, MethodCall methodCall)
        {
            // give time for signal to be resolved to terminal
            var linkedVariableTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGRequire32BitRegionTerminalId);

            methodCall.TransactionManager.TransactWhenPossible("Wire a boolean constant to VISA Memory Allocation", TransactionPurpose.Convert,
                () =>
                {
                    // The constant is named after the terminal's description so its purpose is
                    // visible.
                    literal.Name = linkedVariableTerminal.Description;
                    methodCall.OwningDiagram.WireWithin(literal.OutputTerminals.First(), linkedVariableTerminal);
                });
            // Docking runs after the wiring transaction is queued, keeping the constant attached
            // to its terminal.
            LiteralHelpers.DockConstantTransacted(literal);
        }

        /// <summary>
        /// Converts the object to a virtual instrument.
        /// </summary>
        /// <param name="obj">Is the primitive representing VISA MemoryAllocation Function</param>
        /// <param name="context">Is the context in which the heap is being converted. There exists an API with this object to help convert flags when necessary.</param>
        /// <returns>Task that resolves when the transformer has "converted" the object.</returns>
        public override Task TransformAsync(NationalInstruments.Conversion.Classic.Heap.Primitive obj, BasicObjectConversionContext context)
        {
            // add the requireDMA32bitRegion parameter
            bool requireDMA = true; // always handle in compatibility mode
            // The constant is always true and is created for every block, regardless of how the
            // old block was wired.
            var requireDMAConstant = ClassicConversionHelpers.CreateBooleanConstant(context.VirtualInstrument, context.Host, requireDMA, obj.Bounds);

            // add node and wire constant afterwards
            return AddVIMethodCallToDiagramAsync(obj, context, methodCall => this.WireConstantAfterTerminalResolved(obj, context, requireDMAConstant, methodCall));
        }
    }
}
