/*
 * Replaces calls to eight vilib matrix multiply and elementwise add VIs with a current-generation
 * Multiply or Add primitive node. SupportsPath accepts a path only if it is a pseudopath exactly
 * equal to one of the eight names. TransformOfTAsync converts the same string, picks the
 * primitive, places the node at the old call's bounds and maps the call's three terminals onto the
 * node. All work is synchronous, so a completed task is returned.
 */
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.SourceModel;


namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MatrixArithmeticVITransformer : StandardVITransform
    {
        /// <summary>
        /// The match uses exact, case-sensitive string equality, and this list must stay identical
        /// to the cases in TransformOfTAsync; a path accepted here but missing there reaches the
        /// throwing default.
        /// </summary>
        public override bool SupportsPath(NationalInstruments.Conversion.Classic.LVPath pathToVI)
        {
            var vi = NationalInstruments.Conversion.Classic.LVPathHelper.LVPathToString(pathToVI);

            return NationalInstruments.Conversion.Classic.LVPathHelper.IsPseudopath(pathToVI) &&
                (vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - R,RM.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - RM,R.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - CM,C.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - C,CM.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - R,RM.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - RM,R.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - C,CM.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - CM,C.vi");
        }

        protected override Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            var vi = NationalInstruments.Conversion.Classic.LVPathHelper.LVPathToString(obj.Linkref.Path);

            PrimitiveId primitiveId;

            // Each group of four VI names maps to one primitive, so every accepted path picks
            // either Multiply or Add.
            switch (vi)
            {
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - R,RM.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - RM,R.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - CM,C.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Multiply\\Multiply - C,CM.vi":
                    primitiveId = PrimitiveId.Multiply;
                    break;

                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - R,RM.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - RM,R.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - C,CM.vi":
                case "<vilib>:\\Analysis\\Matrix\\Numeric\\Add\\Add (Elementwise) - CM,C.vi":
                    primitiveId = PrimitiveId.Add;
                    break;

                default:
                    // Reached only when a path passes SupportsPath but has no case here.
                    throw new InvalidStateException("The MatrixArithmeticVITransformer does not know how to transform this VI.");
            }

            var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, primitiveId);

            // The new node occupies the same bounds as the replaced call.
            context.VirtualInstrument.AddNode(node, obj.Bounds);

            // Old terminal 0 becomes the node's output. ElementAtOrDefault gives null when the old
            // call has fewer terminals, whereas ElementAt on the new node throws if that terminal
            // is missing.
            context.TerminalMapping.CreateTerminalMapping(
                obj.Terminals.ElementAtOrDefault(0),
                node.OutputTerminals.ElementAt(0));

            // The two operands are crossed: old terminal 1 goes to input 1 and old terminal 2 to
            // input 0. For example, old terminals [result, a, b] map to a→input 1 and b→input 0.
            context.TerminalMapping.CreateTerminalMapping(
                obj.Terminals.ElementAtOrDefault(1),
                node.InputTerminals.ElementAt(1));

            context.TerminalMapping.CreateTerminalMapping(
                obj.Terminals.ElementAtOrDefault(2),
                node.InputTerminals.ElementAt(0));

            // Nothing is awaited, so a completed task is returned.
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
