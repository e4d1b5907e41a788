using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's password box, the password field of 341's add-hardware grid.
    // WPF's PasswordBox is sealed, so this one holds it as its child; the grid uses only its visibility and focus.

    /// <summary>
    /// The shell's password box.
    /// </summary>
    public class FuseShellPasswordBox : Decorator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FuseShellPasswordBox"/> class.
        /// </summary>
        public FuseShellPasswordBox()
        {
            Child = new PasswordBox();
            Focusable = true;
            GotKeyboardFocus += (sender, e) => Child.Focus();
        }
    }
}
