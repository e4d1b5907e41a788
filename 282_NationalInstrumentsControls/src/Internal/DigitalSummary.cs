// Written new: declared nowhere in the tree. The values follow the digital renderers: they index a table of
// None, Low, Off and High in that order, mirror Low and High around Off (4 - value), and take the values above
// MixedGroup as the signal-only states.
namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The summary of the states of a digital sample or group, as the digital renderers draw it.
    /// </summary>
    internal enum DigitalSummary : byte
    {
        None = 0,
        Low = 1,
        Off = 2,
        High = 3,
        MixedGroup = 4,
        CompareUnknownSignal = 5,
        ForceOffSignal = 6
    }
}
