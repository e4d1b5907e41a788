using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using NationalInstruments.Core;
 
namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Options overlay used in top left of grid panel for simple grid panel control
    /// </summary>
    public partial class SimpleControlOptionsOverlay : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleControlOptionsOverlay"/> class.
        /// </summary>
        public SimpleControlOptionsOverlay()
        {
            // Opacity starts at 0.4 from the XAML, so the overlay stays faint until the pointer
            // enters.
            InitializeComponent();
        }

        /// <summary>
        /// Called when the mouse enters the overlay.  Makes the overlay completely opaque.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void LayoutRoot_MouseEnter(object sender, MouseEventArgs e)
        {
            // Full opacity while hovered keeps the checkboxes readable over the grid beneath.
            LayoutRoot.Opacity = 1.0;
        }

        /// <summary>
        /// Called when the mouse leaves the overlay.  Makes the overlay largely transparent.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void LayoutRoot_MouseLeave(object sender, MouseEventArgs e)
        {
            // This must match the 0.4 opacity set on LayoutRoot in the XAML, or the overlay would
            // look different after the first hover than it did at load.
            LayoutRoot.Opacity = .4;
        }
    }
}
