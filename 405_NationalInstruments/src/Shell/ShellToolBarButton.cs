using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Written new (the tool bars of the shell's windows and the user feedback button derive from it or place it; no part
    /// holds it): the button of a tool bar, a shell button that tool bar styles key on.
    /// </summary>
    public class ShellToolBarButton : ShellButton
    {
    }
}
