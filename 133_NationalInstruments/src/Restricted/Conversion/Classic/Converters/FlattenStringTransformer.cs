/*
 * Replaces classic flatten-to-string and unflatten-from-string primitives with FlattenToByteArray
 * and UnflattenFromByteArray nodes. It casts the primitive's terminal 5 into the new node's data
 * input and logs that the node was replaced. The flatten path adds the node itself and maps
 * terminals by position, skipping the classic type string terminal; the unflatten path uses the
 * shared AddNode helper. Flag masks for old data options are not carried over and only produce a
 * logged message.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Primitive = NationalInstruments.Conversion.Classic.Heap.Primitive;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    [Export(typeof(IBasicObjectConversionTransformer)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class FlattenStringTransformer : SingleTypeConversionTransformer<Primitive>
    {
        /// <summary>
        /// Position of the classic type string terminal, which the flatten mapping skips because
        /// the byte array node has no counterpart for it.
        /// </summary>
        private static int _typeStringTerminalIndex = 1;

        protected override bool ShouldTransformOfT(Primitive obj) =>
              obj.PrimitiveId == PrimitiveId.FlattenToString ||
              obj.PrimitiveId == PrimitiveId.UnflattenFromString;

        protected async override Task TransformOfTAsync(Primitive obj, BasicObjectConversionContext context)
        {
            // The two ids are tested with separate ifs; ShouldTransformOfT admits only these two,
            // so exactly one branch runs.
            if (obj.PrimitiveId == PrimitiveId.FlattenToString)
            {
                var flattenToByteArray = context.VirtualInstrument.CreateNode<FlattenToByteArray>();
                // Added with the primitive's bounds and label instead of through the AddNode
                // helper, and its terminals are then mapped by MapFlattenToStringTerminals.
                context.VirtualInstrument.AddNode(flattenToByteArray, obj.Bounds, obj.Label);

                MapFlattenToStringTerminals(obj, context, flattenToByteArray);

                //cast the type input to TD (the data input terminal)
                await ClassicConversionHelpers.AddCastToTypeForInputTerminalAsync(obj,
                                                                                  obj.Terminals[5],
                                                                                  (WireableTerminal)flattenToByteArray.Terminals.ElementAt(4),
                                                                                  context);

                context.ErrorLog.LogMessage(ConversionMessageFactory.FlattenToStringReplacedByFlattenToByteArray());

                // On flatten, ClearColorChgMask is reported through the 7.x data option message
                // and has no other effect.
                if (obj.Flags.HasFlag(BasicObjectFlag.ClearColorChgMask))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.Convert7XDataOptionNotSupported());
                }
            }

            if (obj.PrimitiveId == PrimitiveId.UnflattenFromString)
            {
                var unflattenFromByteArray = context.VirtualInstrument.CreateNode<UnflattenFromByteArray>();
                ClassicConversionHelpers.AddNode(context, obj, unflattenFromByteArray);

                //cast the type input to TD (the data input terminal)
                await ClassicConversionHelpers.AddCastToTypeForInputTerminalAsync(obj,
                                                                                  obj.Terminals[5],
                                                                                  (WireableTerminal)unflattenFromByteArray.Terminals.ElementAt(5),
                                                                                  context);

                context.ErrorLog.LogMessage(ConversionMessageFactory.UnflattenFromStringReplacedByUnflattenFromByteArray());

                // On unflatten, ClusterAutoSizeVerticalMask is the flag reported, through the 4.x
                // data option message.
                if (obj.Flags.HasFlag(BasicObjectFlag.ClusterAutoSizeVerticalMask))
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.Convert4XDataOptionNotSupported());
                }
            }
        }

        /// <summary>
        /// Maps the FlattenToString node into the new node, minus the type string terminal
        /// </summary>
        /// <param name="flattenToString">The flattenToString Node</param>
        /// <param name="context">The conversion context</param>
        /// <param name="flattenToByteArray">The FlattenToByteArray node</param>
        private static void MapFlattenToStringTerminals(Primitive flattenToString, BasicObjectConversionContext context, NationalInstruments.SourceModel.Node flattenToByteArray)
        {
            //Flatten have the same terminals, minus the Type to convert terminal. The Id also might be different, so we depend on order
            int sourceIndex = 0;
            // Walks the new terminals in order, stepping over source index 1 once. Example: new
            // terminals 0, 1 and 2 map to classic terminals 0, 2 and 3. The classic primitive must
            // have one more terminal than the new node, or the Terminals indexing runs past its
            // end.
            foreach (var newTerminals in flattenToByteArray.Terminals)
            {
                if (sourceIndex == _typeStringTerminalIndex)
                {
                    sourceIndex++;
                }
                context.TerminalMapping.CreateTerminalMapping(flattenToString.Terminals[sourceIndex++], newTerminals);
            }
        }
    }
}
