/*
 * Declares an internal contract whose single method returns an LVPath when asked.
 */
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Launcher.View
{
    internal interface IStandaloneVIFilePathProvider
    {
        LVPath GetPath();
    }
}
