using System.Collections;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's dictionary that the tools share while it runs (wizards hand each other settings through it).
    /// </summary>
    public interface IMsGlobalDictionary : IDictionary
    {
    }
}
