/*
 * Declares a ShellDataGrid subclass whose static constructor points WPF's default style lookup at
 * its own type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Shell
{
    #region FuseDataGrid Class

    /// <summary>
    /// Represents a ShellDataGridControl with the functionality of a Fuse control.
    /// </summary>
    public class FuseDataGrid : ShellDataGrid
    {
        static FuseDataGrid()
        {
            // Instances then take the theme style keyed by FuseDataGrid instead of the inherited
            // ShellDataGrid one.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(FuseDataGrid), new FrameworkPropertyMetadata(typeof(FuseDataGrid)));
        }
    }
    #endregion FuseDataGrid Class
}
