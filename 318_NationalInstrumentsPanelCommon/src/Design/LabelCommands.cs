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
    // the configuration pane's label group, which PanelDocumentEditControl weighs between Format and Visual Style.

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

        private static List<IPanelLabel> GetSelectedLabels(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>())
                .Select(viewModel => (viewModel?.Model as UIModel)?.ToPanelControl()?.Label)
                .Where(label => label != null)
                .ToList();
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
