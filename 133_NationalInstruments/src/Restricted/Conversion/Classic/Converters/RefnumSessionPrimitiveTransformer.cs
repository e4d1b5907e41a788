/*
 * Converts classic FPGA Refnum to Session and Unregister Session primitives. It creates the
 * matching node, adds it at the primitive's bounds with its label, and maps each classic terminal
 * by index to a named terminal on the new node. The index-to-terminal pairs are fixed per
 * primitive and do not follow terminal order, so a change to either node's terminal layout means
 * updating these indices.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

using C = NationalInstruments.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts RefNum To Session and UnregisterSession primitives
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RefnumSessionPrimitiveTransformer : SingleTypeConversionTransformer<C.Primitive>
    {
        /// <summary>
        /// Returns true only for the two session primitive ids and false for every other primitive
        /// id.
        /// </summary>
        protected override bool ShouldTransformOfT(C.Primitive obj)
        {
            return obj.PrimitiveId == C.PrimitiveId.FPGARefnumToSession || obj.PrimitiveId == C.PrimitiveId.UnregisterSession;
        }

        /// <summary>
        /// Does all its work synchronously and returns an already completed task.
        /// </summary>
        protected override Task TransformOfTAsync(C.Primitive obj, BasicObjectConversionContext context)
        {
            Node node = ClassicConversionHelpers.CreateNodeFromCurrentGenPrimitive(context, obj.PrimitiveId);

            switch (obj.PrimitiveId)
            {
                case C.PrimitiveId.UnregisterSession:
                    context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                    var us = node as UnregisterSession;
                    // If the created node is not an UnregisterSession, it stays added to the
                    // diagram but none of its terminals are mapped.
                    if (us != null)
                    {
                        // The Terminal Mapping is out of order deliberately since the terminals are created reverse order for this primitive
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], us.ReferenceInTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[1], us.ErrorInTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], us.ErrorOutTerminal);
                    }
                    break;
                case C.PrimitiveId.FPGARefnumToSession:
                    context.VirtualInstrument.AddNode(node, obj.Bounds, obj.Label);
                    var rts = node as RefToSession;
                    // As with Unregister Session, a node of any other type is added but left
                    // without terminal mappings.
                    if (rts != null)
                    {
                        // The Terminal Mapping is out of order deliberately since the terminals are created reverse order for this primitive
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[3], rts.SessionInTerminal);
                        // Classic terminal 1 is the session output and 2 the error input, so the
                        // indices here are not a plain reversal as they are for Unregister
                        // Session.
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[1], rts.SessionOutTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[2], rts.ErrorInTerminal);
                        context.TerminalMapping.CreateTerminalMapping(obj.Terminals[0], rts.ErrorOutTerminal);
                    }
                    break;
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
