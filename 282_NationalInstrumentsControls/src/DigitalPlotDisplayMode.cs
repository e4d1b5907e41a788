// Written new: declared nowhere in the tree; the members are the ones the digital plot and 362 use.

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how a digital plot shows its group and signals.
    /// </summary>
    public enum DigitalPlotDisplayMode
    {
        Group,
        Signals,
        GroupAndSignals,
        GroupOrSignals,
        Overlapped,
        Discrete
    }
}
