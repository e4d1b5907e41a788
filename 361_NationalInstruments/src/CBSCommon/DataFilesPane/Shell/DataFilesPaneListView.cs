using System.Windows.Controls;

namespace NationalInstruments.CBSCommon.DataFilesPane.Shell
{
    /// <summary>
    /// A control for <see cref="Shell.DataFilesPaneControl"/> files container.
    /// </summary>
    public class DataFilesPaneListView : Control
    {
        /// <inheritdoc/>
        public DataFilesPaneListView()
        {
            // Makes the control pick up the style keyed on its own type from the theme.
            DefaultStyleKey = typeof(DataFilesPaneListView);
        } 
    }
}
