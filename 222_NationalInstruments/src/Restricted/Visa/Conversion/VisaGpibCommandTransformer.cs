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
    /// Represents a VISA GPIB node which has paramenter that is based on the enum class.
    /// </summary>
    internal class VisaGpibCommandTransformer : BasePrimitiveTransformer
    {
        /// <summary>
        /// Identifier of the command terminal on the new method call.
        /// </summary>
        private const string NGCommandTerminalId = "L2";
        /// <summary>
        /// Index of the command terminal on the old primitive, which differs from the new
        /// terminal's position.
        /// </summary>
        private const int CGCommandTerminalIndex = 4;
        /// <summary>
        /// Initializes a new instance of the <see cref="VisaGpibCommandTransformer"/> class.
        /// </summary>
        /// <param name="path">The method path for this primitive.</param>
        /// <param name="terminals">The method terminals.</param>
        public VisaGpibCommandTransformer(string path, params string[] terminals)
            : base(path, terminals)
        {
        }

        /// <summary>
        /// Places the type cast at the old primitive's bounds so it appears where the block was.
        /// </summary>
        private TypeCast CreateTypeCast(Primitive obj, BasicObjectConversionContext context)
        {
            var typeCast = context.VirtualInstrument.CreateNode<TypeCast>();
            context.VirtualInstrument.AddNode(typeCast, obj.Bounds);
            return typeCast;
        }

        /// <summary>
        /// The old command signal is mapped onto the type cast input instead of the method call, so
        /// the signal passes through the cast before reaching the command terminal.
        /// </summary>
        private void InsertTypeCastAfterTerminalResolved(Primitive obj, BasicObjectConversionContext context, TypeCast typeCast, MethodCall methodCall)
        {
            // give time for signal to be resolved to terminal
            var typeCastInputTerminal = typeCast.InputTerminals.First();
            var typeCastOutputTerminal = typeCast.OutputTerminals.First();
            var commandTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGCommandTerminalId);
            methodCall.TransactionManager.TransactWhenPossible("Wire typecast to command input parameter", TransactionPurpose.Convert,
                ()=>
                    methodCall.OwningDiagram.WireWithin(commandTerminal, typeCastOutputTerminal)
                );
            // Remapping the old terminal means the incoming wire lands on the cast rather than
            // directly on the call.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals[CGCommandTerminalIndex], typeCastInputTerminal);
        }

        /// <summary>
        /// Converts the object to a virtual instrument.
        /// </summary>
        /// <param name="obj">Is the primitive representing the VISA GPIB node</param>
        /// <param name="context">Is the context in which the heap is being converted. There exists an API with this object to help convert flags when necessary.</param>
        /// <returns>Task that resolves when the transformer has "converted" the object.</returns>
        public override Task TransformAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // A type cast is only inserted when the command input is wired; an unwired command
            // needs no conversion.
            if (obj.Terminals[CGCommandTerminalIndex].OwnerSignal != null)
            {
                // add typecast
                var typeCast = this.CreateTypeCast(obj, context);

                // add the primitive as usual and wire the node after
                return AddVIMethodCallToDiagramAsync(obj, context, methodCall => InsertTypeCastAfterTerminalResolved(obj, context, typeCast, methodCall));
            }

            return AddVIMethodCallToDiagramAsync(obj, context);
        }
    }
}
