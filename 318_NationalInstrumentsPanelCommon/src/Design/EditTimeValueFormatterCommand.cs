/*
 * Defines a selection command for editing a time value formatter, which can run only when the base
 * check passes and exactly one item is selected.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Initiates the Time Value Formatter edit sequence.
    /// </summary>
    public class EditTimeValueFormatterCommand : ShellSelectionRelayCommand
    {
        /// <summary>
        /// Chains to the handler constructor with null, so the unique id is still assigned.
        /// </summary>
        public EditTimeValueFormatterCommand()
            : this(null)
        {
        }

        public EditTimeValueFormatterCommand(CanExecuteHandler canExecute)
            : base(null, canExecute)
        {
            // The id joins the editor view model's path, the separator and this class name.
            UniqueId = TimeValueFormatterEditorViewModel.FullPath + CommandIdSeparator + nameof(EditTimeValueFormatterCommand);
        }

        /// <summary>Indicates whether the <see cref="Command"/> can be executed.</summary>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // An empty selection or one with several items disables the command.
            return (base.CanExecute(parameter, selection, host, site) &&
                selection.HasExactly(1));
        }
    }
}
