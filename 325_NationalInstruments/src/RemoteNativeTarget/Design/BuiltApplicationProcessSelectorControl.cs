using NationalInstruments.Controls.Shell;

namespace NationalInstruments.RemoteNativeTarget.Design
{
    /// <summary>
    /// Control for selecting a built application to debug.
    /// </summary>
    internal class BuiltApplicationProcessSelectorControl : ShellComboBox
    {
    }
}
