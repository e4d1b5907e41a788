/*
 * Replaces calls to two vilib complex-matrix VIs with current-generation ComplexToPolar or
 * PolarToComplex primitive nodes. SupportsPath accepts only those two pseudopaths.
 * TransformOfTAsync then builds the matching node at the old call's bounds and maps its three
 * terminals. Complex To Polar has one input and two outputs, while Polar To Complex has two inputs
 * and one output.
 */
using System;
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
    internal class MatrixComplexVITransformer : StandardVITransform
    {
        /// <summary>
        /// Accepts only pseudopaths whose string form exactly equals one of the two names handled
        /// in TransformOfTAsync.
        /// </summary>
        public override bool SupportsPath(NationalInstruments.Conversion.Classic.LVPath pathToVI)
        {
            var vi = NationalInstruments.Conversion.Classic.LVPathHelper.LVPathToString(pathToVI);

            return NationalInstruments.Conversion.Classic.LVPathHelper.IsPseudopath(pathToVI) &&
                (vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Complex\\Complex To Polar - CM.vi" ||
                vi == "<vilib>:\\Analysis\\Matrix\\Numeric\\Complex\\Polar To Complex - RM,R.vi");
        }

        protected override Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            var vi = NationalInstruments.Conversion.Classic.LVPathHelper.LVPathToString(obj.Linkref.Path);

            // Ordinal comparison gives the same exact, case-sensitive match as the == checks in
            // SupportsPath.
            if (vi.Equals("<vilib>:\\Analysis\\Matrix\\Numeric\\Complex\\Complex To Polar - CM.vi", StringComparison.Ordinal))
            {
                var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.ComplexToPolar);

                context.VirtualInstrument.AddNode(node, obj.Bounds);

                // Old terminal 0 is the single input; old terminals 1 and 2 feed outputs 0 and 1
                // in order.
                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(0),
                    node.InputTerminals.ElementAt(0));

                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(1),
                    node.OutputTerminals.ElementAt(0));

                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(2),
                    node.OutputTerminals.ElementAt(1));
            }
            else if (vi.Equals("<vilib>:\\Analysis\\Matrix\\Numeric\\Complex\\Polar To Complex - RM,R.vi", StringComparison.Ordinal))
            {
                var node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, PrimitiveId.PolarToComplex);

                context.VirtualInstrument.AddNode(node, obj.Bounds);

                // Old terminal 0 is the single output; old terminals 1 and 2 map to inputs 0 and 1
                // in the same order, unlike the crossed operands in the arithmetic transformer.
                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(0),
                    node.OutputTerminals.ElementAt(0));

                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(1),
                    node.InputTerminals.ElementAt(0));

                context.TerminalMapping.CreateTerminalMapping(
                    obj.Terminals.ElementAtOrDefault(2),
                    node.InputTerminals.ElementAt(1));
            }
            else
            {
                // Reached only if SupportsPath accepted a path that neither branch matches.
                throw new InvalidStateException("The MatrixComplexVITransformer does not know how to transform this VI.");
            }

            // Work is synchronous, so a completed task is returned.
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
