using EnvDTE;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's helper for the project that a wizard works on.
    /// </summary>
    public interface IMsProjectHelper
    {
        Project Project { get; }

        ProjectItem GetItem(string name);
    }
}
