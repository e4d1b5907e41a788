/*
 * Provides a toggle command that switches the selected string constants between escaped and
 * default text display. CanExecuteEscapeText sets the check state from GetIsEscapedText and
 * enables the command only when every selected model offers IStringBehavior. ExecuteEscapeText
 * reads the same state, picks the opposite mode and writes it to every selected model inside one
 * transaction.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the commands relating to StringConstants created in LabVIEW.
    /// </summary>
    public static class StringConstantCommands
    {
        private static bool CanExecuteEscapeText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = GetIsEscapedText(selection);
            // An empty selection passes All and enables the command; IsChecked becomes null for a
            // mixed selection.
            return (from IViewModel vm in selection select vm.Model.QueryService<IStringBehavior>().FirstOrDefault()).All(stringBehaviorModel => stringBehaviorModel != null);
        }

        private static void ExecuteEscapeText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only a selection that is uniformly escaped (true) goes back to Default; false or a
            // mixed null both choose Escaped, e.g. one escaped and one default constant both end
            // up Escaped.
            var escapeText = GetIsEscapedText(selection) == true ? SMTextDisplayMode.Default : SMTextDisplayMode.Escaped;

            // The transaction manager comes from the first ElementViewModel; if the selection has
            // none, nothing is changed.
            var first = selection.OfType<ElementViewModel>().FirstOrDefault();
            if (first == null)
            {
                return;
            }

            // One transaction makes the whole toggle a single undoable step, and items without
            // IStringBehavior are skipped inside it.
            using (var txn = first.TransactionManager.BeginTransaction("escaping chars"))
            {
                foreach (var selected in selection)
                {
                    var stringBehaviorModel = selected.Model.QueryService<IStringBehavior>().FirstOrDefault();
                    if (stringBehaviorModel == null)
                    {
                        continue;
                    }
                    stringBehaviorModel.TextDisplayMode = escapeText;
                }
                txn.Commit();
            }
        }
        
        private static bool? GetIsEscapedText(IEnumerable<IViewModel> selection)
        {
            var escapeText = from i in selection select IsEscapeText(i);
            // An empty selection gives false here and so is reported as not escaped.
            var test = escapeText.FirstOrDefault();
            if (!escapeText.All(i => i.Equals(test)))
            {
                return null;
            }
            return test;
        }

        private static bool IsEscapeText(IViewModel viewModel)
        {
            // An item without IStringBehavior counts as not escaped.
            var stringBehavior = viewModel.Model.QueryService<IStringBehavior>().FirstOrDefault();
            return stringBehavior != null && stringBehavior.TextDisplayMode == SMTextDisplayMode.Escaped;
        }

        /// <summary>
        /// Gets the ICommandEx for the string constant escape text command.
        /// </summary>
        public static readonly ICommandEx EscapeTextCommand = new ShellSelectionRelayCommand(ExecuteEscapeText, CanExecuteEscapeText)
        {
            UniqueId = "NI.StringConstantCommands:EscapeTextCommand",
            LabelTitle =  LocalizedStrings.EscapeTextCommandLabel, 
            UIType = "toggle"
        };
    }
}
