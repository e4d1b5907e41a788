/*
 * Converts a classic Open VI Reference primitive into the current-generation OpenVIReference node;
 * the class carries feature-toggle metadata. Old terminals are matched by position: inputs 1 and 2
 * become the type and error-in terminals, and outputs 0 and 1 become error-out and VI reference
 * out. Input 3 is not mapped; its constant value, if any, picks the node's call options. The
 * mapping goes with the old primitive to AddNodeAndAnchorUnusedTerminals, and a behavior-changed
 * message is logged for every converted node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using BaseType = NationalInstruments.Conversion.Classic.Types.BaseType;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'

    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RequiredFeatureToggle", "VI.FeatureToggle.OpenVIReferenceNodeInPalette")]
    internal class OpenVIReferencePrimitiveTransformer : SingleTypeConversionTransformer<Primitive>
    {
        protected override bool ShouldTransformOfT(Primitive obj)
        {
            return obj.PrimitiveId == PrimitiveId.OpenVIReference;
        }

        protected override async Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            var nextGenNode = context.VirtualInstrument.CreateNode<OpenVIReference>();

            // ElementAt throws when the old primitive has fewer than four inputs or two outputs,
            // so this positional layout is a precondition.
            var usedTerminalMapping = new Dictionary<NationalInstruments.Conversion.Classic.Heap.Terminal, Terminal>
                                      {
                                          {obj.InputTerminals.ElementAt(1), nextGenNode.TypeTerminal},
                                          {obj.InputTerminals.ElementAt(2), nextGenNode.ErrorInTerminal}
                                      };
            // Input 3 never enters the mapping; only its constant value carries over, as
            // CallOptions.
            nextGenNode.CallOptions = await GetCallOptionsAsync(obj.InputTerminals.ElementAt(3), context);
            usedTerminalMapping.Add(obj.OutputTerminals.ElementAt(0), nextGenNode.ErrorOutTerminal);
            usedTerminalMapping.Add(obj.OutputTerminals.ElementAt(1), nextGenNode.VIReferenceOutTerminal);

            // Input 0 and input 3 are absent from the mapping passed here.
            ClassicConversionHelpers.AddNodeAndAnchorUnusedTerminals(context, nextGenNode, obj, usedTerminalMapping);

            context.ErrorLog.LogMessage(ConversionMessageFactory.OpenVIReferenceBehaviorChanged());
        }

        /// <summary>
        /// Uses the value only when the options input is wired directly to a block diagram constant
        /// whose converted type is an integer; a missing terminal, a missing source, a non-constant
        /// source or a failed or non-integer conversion leaves 0.
        /// </summary>
        private async Task<OpenVIReferenceCallOption> GetCallOptionsAsync(NationalInstruments.Conversion.Classic.Heap.Terminal optionsTerminal, BasicObjectConversionContext context)
        {
            int optionsValue = 0;
            // Null-conditional access keeps a missing source as null, so the cast below yields
            // null and the default value stands.
            var sourceController = optionsTerminal != null ? ClassicConversionHelpers.GetImmediateSourceTerminal(optionsTerminal)?.Controller : null;
            var constant = sourceController as BlockDiagramConstant;
            if (constant != null)
            {
                var constantType = constant.Type;
                var typeResult = TypeConverter.TryConvert(constantType, context.Host, context.ErrorLog);
                if (typeResult.Success && typeResult.ConvertedType.IsInteger())
                {
                    // The constant's data is read using its original and converted types, then
                    // narrowed to int; e.g. a constant 128 gives AsynchronousCallWithoutWait.
                    optionsValue = Convert.ToInt32(await ClassicConversionHelpers.GetConstantDataAsync(constant, constantType, typeResult.ConvertedType, context));
                }
            }

            // The old option flags are matched exactly, so a value with more than one flag set is
            // not matched. Anything unmatched, 0 included, falls back to SynchronousCall,
            // the same as flag 8.
            switch (optionsValue)
            {
                case 8:
                    return OpenVIReferenceCallOption.SynchronousCall;
                case 128:
                    return OpenVIReferenceCallOption.AsynchronousCallWithoutWait;
                case 256:
                    return OpenVIReferenceCallOption.AsynchronousCallWithWait;
                default:
                    return OpenVIReferenceCallOption.SynchronousCall;
            }
        }
    }
}
