// Stand-in for the IVI Foundation's IVI.NET oscilloscope class (Ivi.Scope): the min/max waveform that the class's
// min/max fetches take and return. The TelveRex driver refuses those fetches, so it uses no member of it.
namespace Ivi.Scope
{
    /// <summary>A waveform of minimum and maximum sample pairs.</summary>
    public class MinMaxWaveform<T>
    {
    }
}
