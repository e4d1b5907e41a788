/*
 * Marks terminals of a function definition with a warning in the ConvertToFixedPoint category.
 * RunHints gets the candidate terminals from GetTerminalList, removes every existing message of
 * that category from the definition's message scope, and then passes each candidate to
 * AddFixedPointMessage. That method reports a warning only when ShouldAddMessage accepts the
 * terminal and the terminal has no message of the category yet.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Holds the logic for which terminals should have tags for FPC
    /// </summary>
    public class FixedPointConversionHintsSelector
    {
        /// <summary>
        /// Used both when reporting and when clearing, so the two steps only match up while they
        /// share this exact string.
        /// </summary>
        internal const string ConvertToFixedPointCategory = "ConvertToFixedPoint";

        /// <summary>
        /// Adds fixed-point conversion hints to the terminals of the function definition
        /// </summary>
        public void RunHints(FunctionDefinition functionDefinition)
        {
            var terminalList = GetTerminalList(functionDefinition);
            // Clearing happens before the loop, so the duplicate check in AddFixedPointMessage
            // sees only messages reported during this run.
            ClearMessages(functionDefinition);

            foreach (var terminal in terminalList)
            {
                AddFixedPointMessage(terminal);
            }
        }

        /// <summary>
        /// Returns a list of all terminals to tag (literals, frontpanels, constants)
        /// </summary>
        public static IList<Terminal> GetTerminalList(FunctionDefinition functionDefinition)
        {
            var terminalList = new List<Terminal>();
            TypeAdornerSelector.RunOn(functionDefinition, out var frontPanelList, out var wireList);

            // Only wire terminals owned by a literal are kept, and only when that literal is a
            // special constant or already has a fixed-point coercion.
            foreach (var wire in wireList)
            {
                if ((wire.Owner) is Literal)
                {
                    if (TypeAdornerSelector.IsSpecialConstant((wire.Owner) as Literal)
                        || FloatToFixedConverter.GetFixedPointCoercionAt((wire.Owner) as Literal) != null)
                    {
                        terminalList.Add(wire);
                    }
                }
            }

            // Front-panel terminals are added without filtering here; ShouldAddMessage filters
            // them later.
            foreach (var frontPanel in frontPanelList)
            {
                terminalList.Add(frontPanel);
            }

            return terminalList;
        }

        private void AddFixedPointMessage(Terminal sourceTerminal)
        {
            if (!ShouldAddMessage(sourceTerminal))
            {
                return;
            }

            var messages = sourceTerminal.GetMessages();
            
            // Reuses the collection if it is already an IList and otherwise copies it into a list;
            // when the terminal returns null messages, no warning is reported.
            var iList = messages as IList<IMessage> ?? messages?.ToList();
            if (iList != null && !iList.Any(x => x.Category == ConvertToFixedPointCategory))
            {
                sourceTerminal.ReportMessage(MessageSeverity.Warning, ConvertToFixedPointCategory, sourceTerminal,
                    MessageDescriptor.Empty);
            }

        }

        private bool ShouldAddMessage(Terminal terminal)
        {
            // Unconnected terminals and terminals owned by conversion or reinterpret nodes are
            // skipped.
            if (!terminal.Connected)
            {
                return false;
            }

            if (terminal.Owner is ToFixedPoint || terminal.Owner is ToComplexFixedPoint || terminal.Owner is ReinterpretNumber)
            {
                return false;
            }

            var dataType = terminal.DataType;
            // An array is judged by its element type, so an array of floating-point values
            // qualifies.
            dataType = dataType.IsArray() ? dataType.GetElementType() : dataType;

            if (!dataType.IsAnyFixedPoint() && !dataType.IsFloatingPoint()) { return false; }

            return true;
        }

        /// <summary>
        /// Removes all message in this VI with category ConvertToFixedPoint
        /// </summary>
        public void ClearMessages(FunctionDefinition functionDefinition)
        {
            // Removes matching messages from the whole scope, not just from the listed terminals.
            functionDefinition.MessageScope.AllMessages.ClearBy(m => m.Category == ConvertToFixedPointCategory);
        }
    }
}
