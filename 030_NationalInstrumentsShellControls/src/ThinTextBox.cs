using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Represents a text input box with a thin border.
    /// </summary>
    public partial class ThinTextBox : TextBox
    {
        /// <summary>
        /// Constructor for <see cref="ThinTextBox"/> control.
        /// </summary>
        public ThinTextBox()
        {
            // Loads the markup, which adds no content of its own to the TextBox.
            InitializeComponent();
        }

        /// <summary>
        /// Raises the ShellControls.ThinTextBox.KeyDown event. 
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // CanProcessKeyEvent decides whether the key reaches the base TextBox; keys it rejects
            // get no default text handling.
            if (this.CanProcessKeyEvent(e))
            {
                base.OnKeyDown(e);
            }
        }     
    }
}
