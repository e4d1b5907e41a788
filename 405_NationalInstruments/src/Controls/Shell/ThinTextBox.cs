using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A text input box with a thin border, for the editors' panes (the menu editor's item name and tag, the tab items'
    /// headers). The keys it doesn't handle itself go on to the commands and shortcuts around it.
    /// </summary>
    public class ThinTextBox : TextBox
    {
        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.CanProcessKeyEvent(e))
            {
                base.OnKeyDown(e);
            }
        }
    }
}
