using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's text block, the message text of 341's dialogs.
    // The tree's XAML (341's dialogs) places it and sets only the members WPF's TextBlock holds, so it adds none.

    /// <summary>
    /// The shell's text block.
    /// </summary>
    public class FuseShellTextBlock : TextBlock
    {
    }
}
