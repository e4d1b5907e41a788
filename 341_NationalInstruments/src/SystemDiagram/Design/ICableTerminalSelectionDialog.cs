using System.Collections.Generic;
using System.Windows;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the ability to select a single cable terminal from a set of options.
    /// </summary>
    internal interface ICableTerminalSelectionDialog
    {
        /// <summary>
        /// Initializes the list of options.
        /// </summary>
        void Initialize(IReadOnlyList<PotentialConnectionInfo> options);

        /// <summary>
        /// Sets the owner.
        /// </summary>
        Window Owner { set; }

        /// <summary>
        /// Gets the user-selected terminal.
        /// </summary>
        PotentialConnectionInfo Selection { get; }

        /// <summary>
        /// Shows the dialog modally.
        /// </summary>
        bool? ShowDialog();
    }
}
