/*
 * Switches selected UI models between control and indicator, either through a two-choice radio
 * group in the configuration pane or through context-menu toggle commands. The "Can" callbacks
 * first write the selection's shared directionality into the command parameter (the chosen value
 * or the check mark) and then report whether the command is available. Every execute callback ends
 * in SetDirectionality, which resolves each selected model to the nearest model able to switch and
 * applies the change in one transaction. GetDirectionality reports a value only when all the
 * selected models that have a directionality agree on it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The commands for control/indicator functionality.
    /// </summary>
    public static class ControlIndicatorCommands
    {
        /// <summary>
        /// Gets a parameter with choices for a control or an indicator.
        /// </summary>
        public static readonly ICommandParameter ControlIndicatorCommandParameter = new ChoiceCommandParameter()
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(Directionality.Control, null, LocalizedStrings.ControlIndicatorCommands_ControlIndicatorCommandParameterControlChoiceName),
                new ChoiceCommandParameterChoice(Directionality.Indicator, null, LocalizedStrings.ControlIndicatorCommands_ControlIndicatorCommandParameterIndicatorChoiceName),
            },
        };

        /// <summary>
        /// Gets the control/indicator command.
        /// </summary>
        public static readonly ICommandEx ControlIndicatorCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetDirection, CanSetDirection)
        {
            LabelTitle = LocalizedStrings.ControlIndicatorCommands_ControlIndicatorCommandName,
            UniqueId = "NI.ControlCommands:ControlIndicator"
        }, ControlIndicatorCommandParameter);

        /// <summary>
        /// The command for setting a control to an indicator.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetControlToIndicator = new ShellSelectionRelayCommand(SetControlToOut, CanSetControlToOut)
        {
            LabelTitle = LocalizedStrings.ControlIndicatorCommands_SetControlToIndicatorName,
            UniqueId = "NI.ControlCommands:SetControlToIndicator",
            UIType = "toggle",
            Weight = 0.6
        };

        /// <summary>
        /// The command for setting an indicator to a control.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetIndicatorToControl = new ShellSelectionRelayCommand(SetControlToIn, CanSetControlToIn)
        {
            LabelTitle = LocalizedStrings.ControlIndicatorCommands_SetIndicatorToControlName,
            UniqueId = "NI.ControlCommands:SetIndicatorToControl",
            UIType = "toggle",
            Weight = 0.6
        };

        /// <summary>
        /// A context extension method that adds control/indicator to context if the selection supports it.
        /// </summary>
        /// <param name="context">The command context.</param>
        public static void AddControlIndicatorEditorIfSupported(this ICommandPresentationContext context)
        {
            // The group is added only when every selected view model is a UIModel that supports
            // both modes; because All is true on an empty sequence, an empty selection also
            // passes.
            if (SelectionSupportsControlAndIndicator(context.Selection))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(ControlIndicatorCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Runs before the choice is shown, so the radio group reflects the current state; a mixed
        /// selection stores Unset as the chosen value.
        /// </summary>
        private static bool CanSetDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ChoiceCommandParameter)parameter).Chosen = GetDirectionality(selection);
            return SelectionSupportsControlAndIndicator(selection);
        }

        private static void SetDirection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The chosen value is one of the two Directionality choices declared in
            // ControlIndicatorCommandParameter, so the cast back to Directionality holds for them.
            Directionality directionality = (Directionality)((ChoiceCommandParameter)parameter).Chosen;
            SetDirectionality(selection, directionality);
        }

        /// <summary>
        /// Backs the "to indicator" toggle, which is checked when the selection is already all
        /// indicators.
        /// </summary>
        private static bool CanSetControlToOut(ICommandParameter parameter, IEnumerable<IViewModel> selection,  ICompositionHost host, DocumentEditSite site)
        {
            // A read-only editor disables the toggle; a site with no edit control is treated as
            // editable.
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            // The check state is written even though the command stays enabled, so mixed or unset
            // selections show unchecked.
            CheckableCommandParameter.SetChecked(parameter, GetDirectionality(selection) == Directionality.Indicator);

            return true;
        }

        /// <summary>
        /// Mirror of CanSetControlToOut: the "to control" toggle is checked when the selection is
        /// already all controls.
        /// </summary>
        private static bool CanSetControlToIn(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            CheckableCommandParameter.SetChecked(parameter, GetDirectionality(selection) == Directionality.Control);
            return true;
        }

        private static void SetControlToOut(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDirectionality(selection, Directionality.Indicator);
        }

        private static void SetControlToIn(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            SetDirectionality(selection, Directionality.Control);
        }

        private static void SetDirectionality(IEnumerable<IViewModel> selection, Directionality directionality)
        {
            // Each selected UIModel is walked through itself and its ancestors, stopping at the
            // enclosing UI container or diagram, and replaced by the first model whose first
            // IDirectionalityBehavior supports both modes. Models with no such ancestor become
            // null and are dropped. No deduplication happens here, so two children of the same
            // switchable ancestor both map to that ancestor. The behavior then sets the new value
            // inside a transaction named "Change Control/Indicator".
            selection.Select(viewModel => viewModel.Model)
                     .OfType<UIModel>()
                     .Select(model => model.GetSelfAndAncestors(StopAtAncestor.UIContainerOrDiagram).OfType<UIModel>().FirstOrDefault(selfOrAncestor => selfOrAncestor.QueryService<IDirectionalityBehavior>().FirstOrDefault()?.SupportsControlAndIndicator == true))
                     .Where(model => model != null)
                     .TransactOnElements(("Change Control/Indicator"),
                                         model => model.QueryService<IDirectionalityBehavior>().FirstOrDefault().SetDirectionality(model, directionality));
        }

        private static Directionality GetDirectionality(IEnumerable<IViewModel> selection)
        {
            // Non-UIModel items and models without a set value become Unset and are filtered out.
            // For example, Control, Unset, Control gives Control; Control, Indicator gives Unset;
            // an empty selection gives Unset.
            var directionalities = selection.Select(viewModel => (viewModel.Model as UIModel)?.ToBindable().Directionality ?? Directionality.Unset).Where(d => d != Directionality.Unset);

            // The sequence is lazy, so Any, All and First each re-run the projection over the
            // selection.
            if (directionalities.Any() && directionalities.All(d => d == directionalities.First()))
            {
                return directionalities.First();
            }

            return Directionality.Unset;
        }

        /// <summary>
        /// Gets the context menu style commands for control/indicator.
        /// </summary>
        /// <param name="control">The specific control we are getting these for.</param>
        /// <returns>An enumerable containing all of the commands for control/indicator in a context menu.</returns>
        public static IEnumerable<ShellCommandInstance> GetContextMenuCommands(UIModel control)
        {
            // Uses the non-array labels.
            return GetContextMenuCommands(control, false);
        }

        /// <summary>
        /// Gets the context menu style commands for control/indicator.
        /// </summary>
        /// <param name="control">The specific control we are getting these for.</param>
        /// <param name="useArrayLabel">Determines whether the string "array" is included in the names of the commands.</param>
        /// <returns>An enumerable containing all of the commands for control/indicator in a context menu.</returns>
        public static IEnumerable<ShellCommandInstance> GetContextMenuCommands(UIModel control, bool useArrayLabel)
        {
            // Nothing is yielded when the control is null, lacks support, or has a directionality
            // other than Control or Indicator.
            if (SupportsControlAndIndicator(control))
            {
                Directionality controlDirectionality = control.ToBindable().Directionality;

                if (controlDirectionality == Directionality.Control)
                {
                    // Only the label text changes with useArrayLabel; the underlying command is
                    // the same either way.
                    string controlLabel = useArrayLabel ? LocalizedStrings.ControlIndicatorCommands_ChangeArrayToIndicator : LocalizedStrings.ControlIndicatorCommands_ChangeToIndicator;
                    // The instance wraps the shared command with its own label and a weight of
                    // 0.53, replacing the shared command's 0.6 for ordering in the context menu.
                    yield return new ShellCommandInstance(SetControlToIndicator)
                    {
                        LabelTitle = controlLabel,
                        Weight = 0.53,
                    };
                }
                else if (controlDirectionality == Directionality.Indicator)
                {
                    // A current indicator offers the opposite action, changing it to a control.
                    string indicatorLabel = useArrayLabel ? LocalizedStrings.ControlIndicatorCommands_ChangeArrayToControl : LocalizedStrings.ControlIndicatorCommands_ChangeToControl;
                    yield return new ShellCommandInstance(SetIndicatorToControl)
                    {
                        LabelTitle = indicatorLabel,
                        Weight = 0.53,
                    };
                }
            }
        }

        private static bool SelectionSupportsControlAndIndicator(IEnumerable<IViewModel> selection)
        {
            // Any item whose model is not a UIModel makes this false, because the cast yields null
            // and SupportsControlAndIndicator rejects null.
            return selection.All(viewModel => SupportsControlAndIndicator(viewModel.Model as UIModel));
        }

        private static bool SupportsControlAndIndicator(UIModel controlModel)
        {
            if (controlModel == null)
            {
                return false;
            }

            // The actual capability check is delegated to the model's own
            // SupportsControlAndIndicator extension.
            return controlModel.SupportsControlAndIndicator();
        }
    }
}
