using System.Collections;

namespace NationalInstruments.MeasurementStudio.Interfaces86
{
    /// <summary>
    /// The host's service that lists the class libraries for a Visual C++ 2008 project.
    /// </summary>
    public interface IMsVCClassLibraryLoader2008
    {
        void Load(IMsVCProjectHelper2008 projectHelper);

        IEnumerable AllClassLibraries { get; }
    }
}
