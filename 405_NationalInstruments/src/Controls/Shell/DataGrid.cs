namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A data grid for the shell's panes and dialogs.
    /// </summary>
    public partial class DataGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>Executed when a row is double-clicked: the pane that binds it highlights what the grid's current item
        /// stands for (223's C resources window jumps to the resource's source). Written new: declared in no part.</summary>
        public static readonly System.Windows.Input.RoutedCommand HighlightCommand = new System.Windows.Input.RoutedCommand(nameof(HighlightCommand), typeof(DataGrid));

        /// <inheritdoc />
        protected override void OnMouseDoubleClick(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!e.Handled && CurrentItem != null && HighlightCommand.CanExecute(null, this))
            {
                HighlightCommand.Execute(null, this);
            }
        }
    }
}
