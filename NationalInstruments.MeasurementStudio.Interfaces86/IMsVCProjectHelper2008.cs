using System.Collections;

namespace NationalInstruments.MeasurementStudio.Interfaces86
{
    /// <summary>
    /// The host's helper for a Visual C++ 2008 project.
    /// </summary>
    public interface IMsVCProjectHelper2008
    {
        /// <summary>
        /// Updates the project with the selected class libraries.
        /// </summary>
        void Update(IEnumerable classLibraries, bool autoSetMultiByteCharacterSupport);

        /// <summary>
        /// Updates the project with the selected class libraries, as the host's own settings say.
        /// </summary>
        void Update(IEnumerable classLibraries);
    }
}
