using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    // Written new (declared in no part): the label commands of panel controls, with the member the built files read:
    // the configuration pane's label group, which PanelDocumentEditControl weighs between Format and Visual Style, and
    // the label editing that 351/381's panel control content adds, and the label placement choice that 219's HTML
    // panel controls take out of their content when they stand in a flexible layout.

    /// <summary>
    /// The commands that edit the labels of panel controls.
    /// </summary>
    public static class LabelCommands
    {
        /// <summary>The configuration pane's group of a control's label commands.</summary>
        public static readonly ICommandEx LabelGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.LabelCommands_LabelGroupCommandLabel,
            UniqueId = "NI.LabelCommands:LabelGroupCommand",
            Weight = 0.185
        };

        /// <summary>
        /// Shows or hides the labels of the selected panel controls (the context menu's visible parts entry): checked
        /// when every selected label is visible; executing it sets them all to the parameter's new checked state, or
        /// shows them unless all are visible.
        /// </summary>
        public static readonly ICommandEx ShowLabelCommand = new ShellSelectionRelayCommand(OnShowLabel, OnCanShowLabel)
        {
            LabelTitle = LocalizedStrings.LabelCommands_LabelGroupCommandLabel,
            UniqueId = "NI.LabelCommands:ShowLabelCommand"
        };

        /// <summary>
        /// Places the labels of the selected panel controls: the chosen side of their owners (a <see cref="PartAlignment"/>),
        /// the one they share shown as chosen; the labels move to it at once, in one transaction.
        /// </summary>
        public static readonly ICommandEx SetLabelPositionCommand = new NationalInstruments.Design.GalleryCommand(
            OnCanSetLabelPosition,
            OnSetLabelPosition,
            ((PartAlignment[])System.Enum.GetValues(typeof(PartAlignment))).Select(alignment => new ChoiceCommandParameterChoice(alignment, alignment.GetLocalizedEnumString())))
        {
            LabelTitle = LocalizedStrings.LabelCommands_LabelPlacementCommandName,
            UniqueId = "NI.LabelCommands:SetLabelPositionCommand"
        };

        /// <summary>
        /// Adds the label editing of the selected panel controls to the configuration pane: whether their labels show, as a
        /// check box (351's type definition control and 381's mixed panel selection add it in their own group).
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public static void AddLabelEditing(ICommandPresentationContext context)
        {
            context.Add(ShowLabelCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
        }

        private static List<IPanelLabel> GetSelectedLabels(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>())
                .Select(viewModel => (viewModel?.Model as UIModel)?.ToPanelControl()?.Label)
                .Where(label => label != null)
                .ToList();
        }

        private static bool OnCanSetLabelPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var labels = GetSelectedLabels(selection).OfType<LabelModel>().ToList();
            var alignments = labels.Select(label => label.LabelAlignment).Distinct().ToList();
            if (alignments.Count == 1)
            {
                ChoiceCommandParameter.SetChosen(parameter, alignments[0]);
            }
            return labels.Count > 0;
        }

        private static void OnSetLabelPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chosen = ChoiceCommandParameter.GetChosen(parameter);
            var alignment = chosen as PartAlignment? ?? (chosen as ChoiceCommandParameterChoice)?.Value as PartAlignment?;
            if (alignment == null)
            {
                return;
            }
            GetSelectedLabels(selection).OfType<LabelModel>().TransactOnElements(
                LocalizedStrings.LabelCommands_LabelPlacementCommandName,
                label =>
                {
                    label.LabelAlignment = alignment.Value;
                    LabelModel.UpdateLabelPosition(label);
                });
        }

        private static bool OnCanShowLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var labels = GetSelectedLabels(selection);
            if (parameter is ICheckableCommandParameter checkable)
            {
                checkable.IsChecked = labels.Count > 0 && labels.All(label => label.Visible);
            }
            return labels.Count > 0;
        }

        private static void OnShowLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var labels = GetSelectedLabels(selection);
            var firstModel = labels.Select(label => label.Owner).FirstOrDefault(owner => owner != null);
            if (firstModel == null)
            {
                return;
            }

            // A check box parameter already holds its toggled state when the command runs.
            bool visible = (parameter as ICheckableCommandParameter)?.IsChecked ?? !labels.All(label => label.Visible);
            using (var transaction = firstModel.TransactionManager.BeginTransaction(LocalizedStrings.LabelCommands_LabelGroupCommandLabel, TransactionPurpose.User))
            {
                foreach (var label in labels)
                {
                    label.Visible = visible;
                }
                transaction.Commit();
            }
        }
    }
}
