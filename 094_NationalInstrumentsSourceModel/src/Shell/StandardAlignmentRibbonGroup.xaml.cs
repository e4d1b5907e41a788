/*
 * Ribbon group whose four buttons, declared in the XAML, are bound to the shared snap and gridline
 * document commands.
 */
using System.Windows.Input;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// The standard alignment ribbon group.
    /// </summary>
    public partial class StandardAlignmentRibbonGroup : RibbonGroup
    {
        /// <summary> 
        /// Constructor
        /// </summary>
        public StandardAlignmentRibbonGroup()
        {
            InitializeComponent();

            // The button fields exist only after InitializeComponent runs. An "as" cast yields
            // null instead of throwing, so that button gets no command.
            _snapToGridButton.Command = DocumentCommands.SnapToGrid as ICommand;
            _snapToObjectsButton.Command = DocumentCommands.SnapToObjects as ICommand;
            _showGridlinesButton.Command = DocumentCommands.ShowGridlines as ICommand;
            _showSnaplinesButton.Command = DocumentCommands.ShowSnaplines as ICommand;
        }
    }
}
