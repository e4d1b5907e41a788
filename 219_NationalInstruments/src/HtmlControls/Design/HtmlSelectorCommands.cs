/*
 * Defines one shell command that sets a selector control's value from a choice list. When the
 * selection changes, the can-execute handler shows the command only if exactly one selector model
 * is selected, and it refreshes the parameter's choices and current choice from that model's
 * selector infos. The execute handler maps the chosen display value back to its underlying value
 * and writes it to each selected selector model in its own user transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;


namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Container for Html selector commands.
    /// </summary>
    public static class HtmlSelectorCommands
    {
        /// <summary>
        /// HTML-specific LVSelectorControl version for finding the current selection.
        /// </summary>
        public static readonly ICommandEx EditSelectionCommand;

        /// <summary>
        /// Runs once per type, so every user of EditSelectionCommand shares one instance.
        /// </summary>
        static HtmlSelectorCommands()
        {
            EditSelectionCommand = new ShellSelectionRelayCommand(HandleSelectItem, HandleCanSelectItem)
            {
                LabelTitle = LocalizedStrings.HtmlSelectorCommands_SelectValueCommandName,
                UniqueId = "NI.HtmlSelectorControlCommands.SelectValueCommand"
            };
        }

        /// <summary>
        /// Builds one choice per selector info, in order, labeled with the display value's string
        /// form. For example, infos (A,1) and (B,2) with model value 2 give the choices A and B,
        /// with B chosen. If several infos hold the current value, the last one is chosen, and if
        /// none does, Chosen becomes null.
        /// </summary>
        private static void UpdateChoices(ChoiceCommandParameter parameter, LVSelectorModel model)
        {
            var choices = new List<ChoiceCommandParameterChoice>();
            object chosen = null;

            foreach (var item in model.SelectorInfos)
            {
                var choice = new ChoiceCommandParameterChoice(item.DisplayValue, null, item.DisplayValue?.ToString());
                choices.Add(choice);

                if (item.Value.Equals(model.Value))
                {
                    chosen = item.DisplayValue;
                }
            }

            var existingChoices = parameter.Choices;
            // The list is replaced only when it differs from the one already set, as compared by
            // SequenceEqual using the choices' own equality, so repeated can-execute calls on
            // unchanged items keep the existing list.
            if (existingChoices == null || !existingChoices.SequenceEqual(choices))
            {
                parameter.Choices = choices;
            }
            
            // Chosen is reset on every call, even when the choices were kept.
            parameter.Chosen = chosen;
        }

        private static bool HandleCanSelectItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            var models = selection.Select(viewModel => viewModel.Model as LVSelectorModel).WhereNotNull();

            // With no selector or with several selectors selected, the command is hidden and
            // disabled.
            if (models.HasExactly(1))
            {
                UpdateChoices(choiceCommandParameter, models.First());
                parameter.Visible = true;
                return true;
            }

            parameter.Visible = false;
            return false;
        }

        private static void HandleSelectItem(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Every selected selector model is updated, although can-execute enables the command
            // only for exactly one.
            var models = selection.Select(viewModel => viewModel.Model as LVSelectorModel).WhereNotNull();
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            var chosen = choiceCommandParameter.Chosen;

            foreach (var model in models)
            {
                // Find the value that should be used to switch to chosen.
                object newValue = null;

                // The first info whose display value equals the chosen value supplies the new
                // value.
                newValue = model.SelectorInfos.Where(item => item.DisplayValue.Equals(chosen)).Select(item => item.Value).FirstOrDefault();

                // If one was found, then change to it.
                if (newValue != null)
                {
                    // Each model gets its own transaction, and Commit is called before the using
                    // block disposes it.
                    using (var transaction = model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.User))
                    {
                        model.Value = newValue;
                        transaction.Commit();
                    }
                }
            }
        }
    }
}
