using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A split button.  It is like a dropdownbutton, but with some extra features.
    /// </summary>
    public class RibbonSplitButton : RibbonButton
    {
        /// <summary>
        /// Creates the RibbonSplitButton.
        /// </summary>
        public RibbonSplitButton()
        {
            // Otherwise identical to RibbonButton; Click and command execution come from the base
            // class.
            IsSplit = true;
        }
    }
}
