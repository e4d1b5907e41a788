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

        /// <summary>
        /// Sets the project to work on; <see cref="SpecificProjectHelper"/> is then the helper for its kind.
        /// </summary>
        void Initialize(Project project);

        object SpecificProjectHelper { get; }
    }
}
