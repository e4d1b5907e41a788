/*
 * Ribbon group that binds its seven XAML-declared buttons to the shared clipboard, select-all,
 * delete, undo and redo document commands.
 */
using System.Windows.Input;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Standard edit ribbon group.
    /// </summary>
    public partial class StandardEditRibbonBar : RibbonGroup
    {
        /// <summary> 
        /// Constructor.
        /// </summary>
        public StandardEditRibbonBar()
        {
            InitializeComponent();

            // These assignments must follow InitializeComponent, which creates the fields. Each
            // "as ICommand" cast leaves a button without a command, rather than throwing, when the
            // value is not an ICommand.
            _cut.Command = DocumentCommands.Cut as ICommand;
            _copy.Command = DocumentCommands.Copy as ICommand;
            _paste.Command = DocumentCommands.Paste as ICommand;
            _selectAll.Command = DocumentCommands.SelectAll as ICommand;
            _delete.Command = DocumentCommands.Delete as ICommand;
            _undo.Command = DocumentCommands.Undo as ICommand;
            _redo.Command = DocumentCommands.Redo as ICommand;
        }
    }
}
