/*
 * Provides two selection commands for byte viewer controls: one sets how many bytes are grouped
 * together, and one switches text editing between insert and overwrite. Each command pairs a
 * static choice parameter with a can-execute handler and an execute handler. The can-execute
 * handler enables the command only for a suitable selection and sets the parameter's Chosen value
 * to the selection's shared setting. The execute handler reads Chosen back and writes it to every
 * selected model in one named transaction, so the can-execute pass has to run first to leave a
 * valid Chosen value.
 */
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Windows.Controls;
using System.Collections.Concurrent;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Defines commands that can be invoked by users.
    /// </summary>
    public static class ByteCommands
    {
        /// <summary>
        /// The stored values are 2, 4 and 8, not the byte counts in the labels, and SetGroupSize
        /// writes them to GroupSize unchanged.
        /// </summary>
        private static readonly ICommandParameter GroupSizeParameter = new ChoiceCommandParameter()
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(2, null, LocalizedStrings.ByteCommands_OneByte),
                new ChoiceCommandParameterChoice(4, null, LocalizedStrings.ByteCommands_TwoBytes),
                new ChoiceCommandParameterChoice(8, null, LocalizedStrings.ByteCommands_FourBytes)
            }
        };

        /// <summary>
        /// Gets the group size command.
        /// </summary>
        public static readonly ICommandEx GroupSizeCommand =
            new ShellCommandInstance(new ShellSelectionRelayCommand(SetGroupSize, CanSetGroupSize) { LabelTitle = LocalizedStrings.ByteCommands_GroupSizeCommandName, UniqueId = "NI.ByteCommands:GroupSizeCommandName" }, GroupSizeParameter);

        /// <summary>
        /// Enabled only when every selected item is a byte viewer. On an enabled pass, Chosen shows
        /// the group size the items share, or null when they differ.
        /// </summary>
        private static bool CanSetGroupSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;

            // Set Chosen Based on Selection
            if (selection.All(d => d is ByteViewerViewModel))
            {
                // Example: group sizes 4 and 4 give Chosen 4, while 4 and 8 give null, so no
                // choice is shown as selected.
                var selectedGroupSizes = selection.Select(viewmodel => ((ByteViewerModel)viewmodel.Model).GroupSize);
                // An empty selection passes the All check, so this yields 0 and Chosen becomes 0,
                // which is not one of the choices.
                var firstGroupSize = selectedGroupSizes.FirstOrDefault();
                choiceParameter.Chosen = selectedGroupSizes.All(d => d == firstGroupSize) ? firstGroupSize : (int?)null;
                return true;
            }

            // Chosen is left as the previous pass set it.
            return false;
        }

        private static void SetGroupSize(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            // Unboxing throws if Chosen is null, so Chosen must hold one of the integer choice
            // values.
            var groupNumber = (int)choiceParameter.Chosen;
            // All selected byte viewer models change inside a single transaction, so they are
            // updated and undone as one edit.
            selection.GetSelectedModels<ByteViewerModel>().TransactOnElements("Change Group Size", byteModel => byteModel.GroupSize = groupNumber);
        }

        private static readonly ICommandParameter TextEditModeParameter = new ChoiceCommandParameter()
        {
            Choices = new ChoiceCommandParameterChoice[]
            {
                new ChoiceCommandParameterChoice(TextEditMode.Insert, null, LocalizedStrings.ByteCommands_Insert),
                new ChoiceCommandParameterChoice(TextEditMode.Overwrite, null, LocalizedStrings.ByteCommands_Overwrite)
            }
        };

        /// <summary>
        /// Gets the text edit mode command.
        /// </summary>
        public static readonly ICommandEx TextEditModeCommand =
            new ShellCommandInstance(new ShellSelectionRelayCommand(SetTextEditMode, CanSetTextEditMode) { LabelTitle = LocalizedStrings.ByteCommands_TextEditModeCommandName, UniqueId = "NI.ByteCommands:TextEditModeCommandName" }, TextEditModeParameter);

        /// <summary>
        /// The command is turned off if any selected item is not a byte viewer, or if any is in
        /// Split mode, which is not offered as a choice.
        /// </summary>
        private static bool CanSetTextEditMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;

            // Set Chosen Based on Selection
            if (selection.All(d => d is ByteViewerViewModel && ((ByteViewerModel)d.Model).TextEditMode != TextEditMode.Split))
            {
                var selectedTextEditModes = selection.Select(viewmodel => ((ByteViewerModel)viewmodel.Model).TextEditMode);
                var firstTextEditMode = selectedTextEditModes.FirstOrDefault();
                // The result is the mode the items share, or null when modes differ. An empty
                // selection yields the enum's default value.
                choiceParameter.Chosen = selectedTextEditModes.All(d => d == firstTextEditMode) ? firstTextEditMode : (TextEditMode?)null;
                return true;
            }

            // Unlike the group-size handler, this clears Chosen whenever the command is disabled,
            // so no stale choice stays shown.
            choiceParameter.Chosen = null;
            return false;
        }

        private static void SetTextEditMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            // The cast throws on a null Chosen. It relies on the choice being Insert or Overwrite.
            var insertMode = (TextEditMode)choiceParameter.Chosen;
            selection.GetSelectedModels<ByteViewerModel>().TransactOnElements("Change Text Insert Mode", byteModel => byteModel.TextEditMode = insertMode);
        }
    }
}
