using NationalInstruments.Controls.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a dummy command for the Symbol table control.
    /// </summary>
    public class SymbolTableDummyCommand : ShellRelayCommand
    {
        /// <summary>
        /// Constructs an instance of the <see cref="SymbolTableDummyCommand"/>.
        /// </summary>
        /// <param name="compilerSymbolTable">The <see cref="ICompilerSymbolTableViewModel"/>.</param>
        public SymbolTableDummyCommand(ICompilerSymbolTableViewModel compilerSymbolTable) :
            base((param, host, site) => { },
                (param, host, site) => true)
        {
            ViewModel = compilerSymbolTable;
            // The command does nothing when run. It only carries the view model to the control
            // factory. Callers may overwrite this default id.
            UniqueId = "NI.ComponentEditor:SymbolTableDummyCommand";
        }

        /// <summary>
        /// Gets the <see cref="ICompilerSymbolTableViewModel"/>.
        /// </summary>
        public ICompilerSymbolTableViewModel ViewModel { get; }

        /// <summary>
        /// Gets or sets the <see cref="SymbolTableControl"/> for the command.
        /// </summary>
        internal SymbolTableControl Control { get; set; }

    }
}
