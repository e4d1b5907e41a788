using System.Windows.Controls;
using NationalInstruments.Controls.Shell;


namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the members to be implemented by watch expressions control.
    /// </summary>
    public interface IWatchExpressionsControl
    {
        /// <summary>
        /// Gets the data grid.
        /// </summary>
        NationalInstruments.Controls.Shell.DataGrid DataGrid { get; }

        /// <summary>
        /// Gets the expander.
        /// </summary>
        Expander Expander { get; }

        /// <summary>
        /// Refreshes the data grid.
        /// </summary>
        void Refresh();
    }
}
