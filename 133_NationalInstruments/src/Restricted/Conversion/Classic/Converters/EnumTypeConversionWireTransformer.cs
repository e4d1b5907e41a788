/*
 * Decides when a wire between two enumerated types needs a coercion and, if so, puts a To Unsigned
 * 64-bit Integer node on it. ShouldInsertCoercion returns true only when both converted types are
 * enumerations that differ ignoring modifiers, their shared leading members match pair by pair,
 * and their member counts differ. The conversion phase does nothing. HandleWiringPhase creates the
 * node inside the signal's begin/end conversion bracket, wires its output to the mapped sinks and
 * returns its input as the new end for the source.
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
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using BaseType = NationalInstruments.Conversion.Classic.Types.BaseType;
using NationalInstruments.SourceModel;
using Terminal = NationalInstruments.Conversion.Classic.Heap.Terminal;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    // Internal class - See 'InternalExports.cs'

    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IWireCoercionTransformer))]
    internal class EnumTypeConversionWireTransformer : IWireCoercionTransformer
    {
        /// <summary>
        /// Determines whether the converted types are enumerated, share their overlapping members and differ in member count.
        /// </summary>
        /// <returns>true if the converted types are enumerated, their overlapping members match and their member counts differ.</returns>
        public bool ShouldInsertCoercion(BaseType originalSourceType, BaseType originalSinkType, ValriTor convertedSourceType, ValriTor convertedSinkType)
        {
            // Non-enumerations, and enumerations equal apart from modifiers, never get this
            // coercion.
            if (!convertedSourceType.IsEnumeration() || !convertedSinkType.IsEnumeration() || convertedSourceType.EqualsWithoutModifiers(convertedSinkType))
                return false;

            var convertedSourceMembers = convertedSourceType.GetMembers();
            var convertedSinkMembers = convertedSinkType.GetMembers();

            // Example: source {A,B,C} against sink {A,B} gives overlap 2; A=A and B=B match and
            // the counts 3 and 2 differ, so true is returned. Source {A,X} against sink {A,B,C}
            // fails at X and returns false.
            int overlapCount = Math.Min(convertedSourceMembers.Count, convertedSinkMembers.Count);

            //If the overlapping enum members are not the same on both sides, no need to change
            if (!EnumerableHelper.Zip(convertedSourceMembers.Take(overlapCount), convertedSinkMembers.Take(overlapCount)).All(pair => pair.Key == pair.Value))
            {
                return false;
            }

            // Reached only when the overlap matches, so equal counts mean identical member lists,
            // and those return false.
            return convertedSourceMembers.Count != convertedSinkMembers.Count;
        }

        public Task HandleConversionPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<NationalInstruments.Conversion.Classic.Heap.Terminal> sinksToCoerce, NationalInstruments.Core.SMPoint position)
        {
            // No node is made in the conversion phase; the coercion node is built only in the
            // wiring phase.
            return AsyncHelpers.CompletedTask;
        }

        public IEnumerable<IWiringEnd> HandleWiringPhase(BasicObjectConversionContext context, Signal signal, IEnumerable<NationalInstruments.Conversion.Classic.Heap.Terminal> sinksToCoerce, Diagram diagram, NationalInstruments.Core.SMPoint position)
        {
            // Node creation and reading its terminals happen inside the signal's
            // OnBeginConversion/OnEndConversion bracket.
            context.OnBeginConversion(signal);

            var toUInt64 = context.VirtualInstrument.CreateNode<NationalInstruments.VI.SourceModel.ToUnsigned64BitInteger>();
            var inputTerminal = (WireableTerminal)toUInt64.InputTerminals.First();
            var outputTerminal = (WireableTerminal)toUInt64.OutputTerminals.First();

            context.OnEndConversion(signal);

            // Each old sink is translated through the terminal mapping to its converted terminal,
            // so the sinks must already be mapped when this runs; the cast requires every mapped
            // terminal to be an IWiringEnd.
            var wireableSinksToCoerce = sinksToCoerce.Select(sink => context.TerminalMapping.GetTerminal(sink)).Cast<IWiringEnd>();
            // The node's output is wired to every mapped sink, so the sinks are fed by the node
            // and no longer by the signal's source directly.
            WireCoercionTransformerHelpers.AddAndWireCoercingNode(toUInt64, diagram, position, outputTerminal, wireableSinksToCoerce);

            context.ErrorLog.LogMessage(ConversionMessageFactory.EnumTypeCoercion());
            // The node's input is returned as the only end left for the caller to connect to the
            // signal's source.
            return new[] {inputTerminal};
        }
    }
}
