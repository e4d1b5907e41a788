using EnvDTE;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's shell service: the active project, and the wizards it launches.
    /// </summary>
    public interface IMsShell
    {
        Project ActiveProject { get; }

        wizardResult LaunchWizard(string wizardFile, ref object[] contextParameters);
    }
}
