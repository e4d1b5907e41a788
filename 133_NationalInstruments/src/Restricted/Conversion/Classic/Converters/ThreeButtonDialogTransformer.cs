/*
 * Converts calls to the classic Three Button Dialog.vi into a ThreeButtonDialog node. SupportsPath
 * selects calls by exact pseudopath. TransformOfTAsync adds the node at the call's bounds and
 * label and maps most terminals by index. The two button-enum terminals are handled separately,
 * with a coerce-to-type node inserted for each one that is wired. One message is logged if any
 * coerce node was inserted.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Implementation of <see cref="IBasicObjectConversionTransformer"/> that transforms Three Button
    /// Dialog InstrumentUses.
    /// </summary>
    [Export(typeof(IBasicObjectConversionTransformer))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ThreeButtonDialogTransformer : StandardVITransform
    {
        /// <inheritdoc />
        public override bool SupportsPath(LVPath pathToVI)
        {
            return pathToVI.IsPseudopath() && LVPathHelper.LVPathToString(pathToVI) == @"<vilib>:\Utility\error.llb\Three Button Dialog.vi";
        }

        /// <inheritdoc />
        protected override async Task TransformOfTAsync(InstrumentUse obj, BasicObjectConversionContext context)
        {
            var ngNode = context.VirtualInstrument.CreateNode<ThreeButtonDialog>();
            context.VirtualInstrument.AddNode(ngNode, obj.Bounds, obj.Label);
            // The mapping is positional: classic terminals 4 and 6 through 11 go to new terminals
            // 1 and 3 through 8, so classic 9, for example, maps to new 6. ElementAtOrDefault
            // yields null instead of throwing for an index past the end.
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(4), ngNode.Terminals.ElementAtOrDefault(1));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(6), ngNode.Terminals.ElementAtOrDefault(3));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(7), ngNode.Terminals.ElementAtOrDefault(4));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(8), ngNode.Terminals.ElementAtOrDefault(5));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(9), ngNode.Terminals.ElementAtOrDefault(6));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(10), ngNode.Terminals.ElementAtOrDefault(7));
            context.TerminalMapping.CreateTerminalMapping(obj.Terminals.ElementAtOrDefault(11), ngNode.Terminals.ElementAtOrDefault(8));

            //Logic for translating Type of Clicked button enum
            Terminal oldEnumDefaultStateTerminal = obj.Terminals.ElementAtOrDefault(5);
            // Classic terminals 5 and 3 pair with new terminals 2 and 0. They are kept out of the
            // positional mapping above and handled through coercion below.
            Terminal oldEnumOutputTerminal = obj.Terminals.ElementAtOrDefault(3);
            var newEnumDefaultStateTerminal = ngNode.Terminals.ElementAtOrDefault(2);
            var newEnumOutputTerminal = ngNode.Terminals.ElementAtOrDefault(0);
            // Records whether any coerce node was added, so the message is logged once rather than
            // once per terminal.
            bool mutated = false;

            //Default state terminal
            if (oldEnumDefaultStateTerminal.OwnerSignal != null)
            {
                // A wired default-state input gets a coerce node to the new terminal's data type.
                // The last argument is false here and true for the output case.
                await context.CreateAndInsertCoerceToTypeNodeAsync(newEnumDefaultStateTerminal.DataType, oldEnumDefaultStateTerminal, newEnumDefaultStateTerminal, obj.Bounds, false);
                mutated = true;
            }

            //Enum output terminal
            NationalInstruments.Conversion.Classic.Types.TypeConversionResult res = await context.ClassicConverter.ConversionEntry.ConvertTypeAsync(oldEnumOutputTerminal.Controller.Type);
            // The classic output type is converted even when the terminal is unwired. The coerce
            // node is added only when the terminal is wired and the conversion succeeded, and it
            // targets the converted classic type.
            if (oldEnumOutputTerminal.OwnerSignal != null &&
                res.Success)
            {
                await context.CreateAndInsertCoerceToTypeNodeAsync(res.ConvertedType, oldEnumOutputTerminal, newEnumOutputTerminal, obj.Bounds, true);
                mutated = true;
            }

            if (mutated)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.NodeInsertedToPreserveClusterNaming());
            }
            return;
        }
    }
}
