using System.Windows;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>The state a shell text box shows (a warning about its text).</summary>
    public partial class ShellTextBox
    {
        private string _state;

        /// <summary>Gets or sets the name of the visual state the text box shows (such as "Warning" while its text is
        /// questioned), or null for the normal one; the text box's template shows the state.</summary>
        public string State
        {
            get { return _state; }
            set
            {
                _state = value;
                VisualStateManager.GoToState(this, value ?? "Normal", true);
            }
        }
    }
}
