using System.Windows.Forms;
using EnvDTE;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's shell service: the active project, the IDE's main window, and the wizards it launches.
    /// </summary>
    public interface IMsShell
    {
        Project ActiveProject { get; }

        IWin32Window VisualStudioWindow { get; }

        wizardResult LaunchWizard(string wizardFile, ref object[] contextParameters);
    }
}
