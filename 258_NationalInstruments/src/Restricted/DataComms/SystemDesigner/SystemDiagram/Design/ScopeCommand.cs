/*
 * Builds a single-selection combo-box command that shows and edits the Scope value of the selected
 * system-model resource, offering Local and Network. The shell calls CanHandleScope to refresh the
 * command. It resolves the selection to one resource, copies the resource's IsExported value into
 * the command's visibility, and preselects the resource's current scope. When the user picks an
 * entry, HandleScope reads the chosen enum value back from the same parameter. It writes that
 * value to the resource inside one transaction, so the change is a single undoable edit.
 */
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    internal static class ScopeCommand
    {
        /// <summary>
        /// Set once in the static constructor, and it already carries its choice parameter, so
        /// callers use it as is.
        /// </summary>
        public static readonly ICommandEx Command;

        static ScopeCommand()
        {
            ShellSelectionRelayCommand scopeCommand = new ShellSelectionRelayCommand(HandleScope, CanHandleScope)
            {
                LabelTitle = Resources.LocalizedStrings.DataCommsSystemDiagramConstants_ScopeDisplayName,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ScopeCommand)),
                UIType = "comboBox",
                SupportsMultipleSelection = false
            };

            // Each choice value is the Scope enum member itself, which lets HandleScope cast the
            // chosen object straight back to Scope.
            ChoiceCommandParameter scopeCommandParameter = new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(Restricted.DataComms.SystemModel.Scope.Local,  label: Resources.LocalizedStrings.DataCommsSystemDiagramConstants_ScopeLocalDisplayName),
                    new ChoiceCommandParameterChoice(Restricted.DataComms.SystemModel.Scope.Network,  label: Resources.LocalizedStrings.DataCommsSystemDiagramConstants_ScopeNetworkDisplayName),
                }
            };
            Command = scopeCommand.SetParameter(scopeCommandParameter);
        }

        private static void HandleScope(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent resource = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (resource != null)
            {
                Scope selectedScope = (Scope)ChoiceCommandParameter.GetChosen(parameter);

                using (var transaction = ((Element)resource).TransactionManager.BeginTransaction("Change scope"))
                {
                    resource.FindSystemModelFacade().SetValue(resource, DataCommsResourceSymbols.Scope, selectedScope);
                    transaction.Commit();
                }
            }
        }

        private static bool CanHandleScope(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent resource = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (resource != null)
            {
                bool boolSelection;
                // Visibility is only touched when IsExported has a value; otherwise the parameter
                // keeps its current visibility.
                if (resource.TryGetValue(DataCommsResourceSymbols.IsExported, out boolSelection))
                {
                    parameter.Visible = boolSelection;
                }
                // Falls back to the symbol's provided default when the resource stores no scope.
                Scope scope = resource.GetValueOrProvidedSymbolDefault<Scope>(DataCommsResourceSymbols.Scope);
                ChoiceCommandParameter.SetChosen(parameter, scope);
                // Returns true even when the command was just hidden because the resource is not
                // exported.
                return true;
            }
            return false;
        }
    }
}
