using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Visa.Conversion
{
    /// <summary>
    /// Represents VISA Move In/Out nodes.
    /// </summary>
    internal class VisaMoveTransformer : BasePrimitiveTransformer
    {
        /// <summary>
        /// Source and destination width identifiers on the new method call.
        /// </summary>
        private const string NGSourceWidthTerminalId = "T1";
        private const string NGDestWidthTerminalId = "B1";

        /// <summary>
        /// Matching positions of the two width terminals on the old primitive.
        /// </summary>
        private const int CGSourceWidthTerminalIndex = 2;
        private const int CGDestWidthTerminalIndex = 9;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaMoveTransformer"/> class.
        /// </summary>
        /// <param name="path">The method path for this primitive.</param>
        /// <param name="terminals">The method terminals.</param>
        public VisaMoveTransformer(string path, params string[] terminals) : base(path, terminals)
        {
        }

        /// <summary>
        /// Feeds the source width into the destination width so both use the same value when only
        /// the source was wired.
        /// </summary>
        private void WireDestWidthToSourceWidthAfterTerminalResolved(Primitive obj, BasicObjectConversionContext context, MethodCall methodCall)
        {
            // get dest width terminal and source width terminal
            var sourceWidthTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGSourceWidthTerminalId);
            var destWidthTerminal = methodCall.Terminals.First(t => t.TerminalIdentifier == NGDestWidthTerminalId);

            // First throws if either width identifier is missing from the new call.
            methodCall.TransactionManager.TransactWhenPossible("Wire dest width to source width", TransactionPurpose.Convert,
                () => methodCall.OwningDiagram.WireWithin(sourceWidthTerminal, destWidthTerminal));
        }

        /// <summary>
        /// Converts the object to a virtual instrument.
        /// </summary>
        /// <param name="obj">Is the primitive representing VISA Move In/Out</param>
        /// <param name="context">Is the context in which the heap is being converted. There exists an API with this object to help convert flags when necessary.</param>
        /// <returns>Task that resolves when the transformer has "converted" the object.</returns>
        public override Task TransformAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The destination width is tied to the source only when the destination is unwired and
            // the source is wired; in every other case the terminals map as they are.
            var dest = obj.Terminals[CGDestWidthTerminalIndex].OwnerSignal;

            if (dest == null && obj.Terminals[CGSourceWidthTerminalIndex].OwnerSignal != null)
            {
                // add the primitive and wire dest width to source width afterwards
                return AddVIMethodCallToDiagramAsync(obj, context, methodCall => WireDestWidthToSourceWidthAfterTerminalResolved(obj, context, methodCall));
            }
            // add the primitive as usual
            return AddVIMethodCallToDiagramAsync(obj, context);
        }
    }
}
