using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.ShellControls;
using NationalInstruments.ShellControls.Ribbon;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// Ribbon bar to select the display mode for document editors.
    /// </summary>
    public partial class StandardDocumentEditorSelectorRibbonBar : RibbonGroup
    {
        /// <summary>
        /// Public constructor that defaults the UserControl to hidden.
        /// </summary>
        public StandardDocumentEditorSelectorRibbonBar()
        {
            InitializeComponent();
            // Starts collapsed. ItemsChanged shows the group once it holds two or more items and
            // hides it again at one or none.
            ItemContainerGenerator.ItemsChanged +=
                HandleItemContainerGeneratorItemsChanged;
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// This physically hides the user control if only one value exists.
        /// </summary>
        /// <param name="sender">object sending the event</param>
        /// <param name="e">event args</param>
        private void HandleItemContainerGeneratorItemsChanged(object sender, ItemsChangedEventArgs e)
        {
            // With one item the group stays Collapsed, and with two it becomes Visible.
            Visibility = Items.Count > 1
                             ? Visibility.Visible
                             : Visibility.Collapsed;
        }
    }
}
